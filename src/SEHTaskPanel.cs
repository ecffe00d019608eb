/*
 * Runs a task panel holding three SEHTaskMission rows and an all-clear reward button. On create
 * and on every show, InitTask copies the saved mission states into the rows and derives the
 * all-clear state pMission4 from them. Claiming all-clear once all three missions are received
 * grants 50 diamonds a single time. LeadingTask marks rows claimable from live totals, and the
 * guide hooks move the first row or the close button under a guide parent and later put them back.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHTaskPanel : UIBoxBase
{
    UIButton btnClose;
    SEHTaskMission btnMission1;
    SEHTaskMission btnMission2;
    SEHTaskMission btnMission3;
    UIButton btnAllClear;

    UIImage ClearGetImage;
    UIImage ClearDoneImage;

    UIImage TitleText;
    Transform missionPar;

    UIText textNumber;
    UIImage imageIcon;

    /// <summary>
    /// Thresholds used by LeadingTask; a value must exceed a threshold, not just equal it.
    /// </summary>
    int missionCoin = 9999;
    int missionPoint = 30000;
    int missionOpponent = 1;

    /// <summary>
    /// Holds the close button's own parent while the guide has moved it; ResetGuideUseObject
    /// restores entry 0.
    /// </summary>
    List<Transform> m_lstSaveParent = new List<Transform>();

    protected override void OnCreate()
    {
        base.OnCreate();
        btnClose = GetElement<UIButton>("Panel/Title/Close");
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);
        btnMission1 = GetElement<SEHTaskMission>("Panel/Mission one");
        btnMission2 = GetElement<SEHTaskMission>("Panel/Mission Two");
        btnMission3 = GetElement<SEHTaskMission>("Panel/Mission Three");
        btnAllClear = GetElement<UIButton>("Panel/Reward"); btnAllClear.OnBindEventClick(ButtonClick);

        ClearGetImage = GetElement<UIImage>("Panel/Reward/Get");
        ClearDoneImage = GetElement<UIImage>("Panel/Reward/Done");
        missionPar = transform.Find("Panel");
        TitleText = GetElement<UIImage>("Panel/Title/Text");

        textNumber =  GetElement<UIText>("Panel/Reward/Done/Text");
        imageIcon = GetElement<UIImage>("Panel/Reward/Done/Icon");
        SEHPlayerData TpData = SEHPlayerData.Instance;
        // Row goals and rewards are read from SEHPlayerData only at creation; OnShow does not
        // refresh them.
        btnMission1.SetMission(TpData.pMissionScore,  TpData.pScoreReward);
        btnMission2.SetMission(TpData.pMissionCoin,  TpData.pCoinReward);
        btnMission3.SetMission(TpData.pMissionNPCCount,  TpData.pNPCCountReward);
        InitTask();

        VersionChange();
    }
    void VersionChange() {

        string imagePath = "Image/SEHTaskPanel/";

        switch (SingletonNoMono<SystemCaller>.Instance.LanguageSelect())
        {
            case 1:
                TitleText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "rwjm_11_us"));
                ClearGetImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "rwjm_5_us"));
                ClearDoneImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "rwjm_4_us"));
                ClearDoneImage.image.SetNativeSize();
                textNumber.transform.localPosition += new Vector3(20, 0, 0);
                // This icon offset is zero, so only the number moves.
                imageIcon.transform.localPosition += new Vector3(0, 0, 0);
                break;
            default:
                break;
        }

    }
    protected override void OnShow()
    {
        base.OnShow();
        InitTask();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == btnClose.gameObject)
        {
            Hide();
        }
        else if (_obj == btnAllClear.gameObject)
        {
            // Claiming is allowed only when all three missions are in Receive.
            if (SEHPlayerData.Instance.pMission1 == MissionType.Receive && SEHPlayerData.Instance.pMission2 == MissionType.Receive && SEHPlayerData.Instance.pMission3 == MissionType.Receive)
            {

                ClearGetImage.gameObject.SetActive(true);
                ClearDoneImage.gameObject.SetActive(false);

                // pMission4 is set to Receive right after this, so the diamond grant happens once
                // and later clicks only reset the images.
                if (SEHPlayerData.Instance.pMission4 != MissionType.Receive)
                {
                    SEHGetPanel getPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGetPanel>();
                    
                    Dictionary<int, int> OutResource = new Dictionary<int, int>();
                    OutResource.Add((int)GoodType.Diamond, 50);
                    GetShopGoodInfo resourcesInfo = new GetShopGoodInfo(OutResource, "Image/SEHBeCurrent/", null);
                    getPanel.SetStateData(resourcesInfo);
                    getPanel.Show();
                }
                SEHPlayerData.Instance.pMission4 = MissionType.Receive;
                SEHPlayerData.Instance.Save();
            }
        }
    }

    /// <summary>
    /// Sets pMission4 to Finsh when all three missions are in Receive, unless it is already
    /// Receive; otherwise it becomes NoFinsh, overwriting any earlier value. InitTask does not save
    /// these changes itself.
    /// </summary>
    void InitTask() {
        btnMission1.InitMission(SEHPlayerData.Instance.pMission1);
        btnMission2.InitMission(SEHPlayerData.Instance.pMission2);
        btnMission3.InitMission(SEHPlayerData.Instance.pMission3);

        if (SEHPlayerData.Instance.pMission1 == MissionType.Receive && SEHPlayerData.Instance.pMission2 == MissionType.Receive && SEHPlayerData.Instance.pMission3 == MissionType.Receive)
        {
            if (SEHPlayerData.Instance.pMission4 != MissionType.Receive)
            SEHPlayerData.Instance.pMission4 = MissionType.Finsh;
            ClearGetImage.gameObject.SetActive(true);
            ClearDoneImage.gameObject.SetActive(false);
        }
        else
        {
            SEHPlayerData.Instance.pMission4 = MissionType.NoFinsh;
            ClearGetImage.gameObject.SetActive(false);
            ClearDoneImage.gameObject.SetActive(true);
        }
    }

    public void LeadingTask(int _point, int _coin, int _opponent)
    {
        // Comparisons are strict: an opponent count of 1 does not pass but 2 does, and points must
        // reach 30001. Only the row's look changes, not SEHPlayerData.
        if (_point > missionPoint)
        {
            btnMission1.SetMissionFinsh(true);
        }

        if (_coin > missionCoin)
        {
            btnMission2.SetMissionFinsh(true);
        }

        if (_opponent > missionOpponent)
        {
            btnMission3.SetMissionFinsh(true);
        }

    }

    /// <summary>
    /// TaskPanel moves the first row only when its mission is Finsh; TaskClose always moves the
    /// close button and remembers its parent.
    /// </summary>
    public void SetGuideUseObject(Transform _parent, UIButton.VoidDelegate _vd,GuidePanelType _guidePanelType)
    {
        switch (_guidePanelType)
        {
            case GuidePanelType.TaskPanel:
                if (SEHPlayerData.Instance.pMission1 == MissionType.Finsh)
                {
                    btnMission1.transform.parent = _parent;
                    btnMission1.SetGuideUseObject(_vd);
                }
                break;

            case GuidePanelType.TaskClose:
                m_lstSaveParent.Add(btnClose.transform.parent);
                btnClose.transform.parent = _parent;
                btnClose.onClick += _vd;
                break;
        }
    }


    public void ResetGuideUseObject(UIButton.VoidDelegate _vd, GuidePanelType _guidePanelType)
    {
        switch (_guidePanelType)
        {
            case GuidePanelType.TaskPanel:
                btnMission1.ResetGuideUseObject(_vd);
                // The row is put back under "Panel" even when SetGuideUseObject did not move it.
                btnMission1.transform.parent = missionPar;
                break;

            case GuidePanelType.TaskClose:
                // With no saved parent there is nothing to restore, and the handler stays
                // attached.
                if (m_lstSaveParent.Count == 0)
                {
                    return;
                }
                // If SetGuideUseObject ran more than once, entry 0 holds the button's own parent;
                // the list is cleared afterwards.
                btnClose.transform.parent = m_lstSaveParent[0];
                btnClose.onClick -= _vd;
                m_lstSaveParent.Clear();
                break;
        }

    }

}
