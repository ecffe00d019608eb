/*
 * Runs a step-by-step guide overlay on top of other UI pages. OpenGuidePanel takes a
 * GuidePanelType, clears the finger and both shades, then shows that step's hint child, shade and
 * finger. It hands this transform and ButtonClick to the target page through SetGuideUseObject.
 * ButtonClick is reached from the three buttons bound in OnCreate or through that handed-over
 * callback. It hides the panel, removes the page hook with ResetGuideUseObject, moves
 * SEHPlayerData.pGuideID forward, and either reopens this panel at a later step or passes control
 * to SEHGuideManage. m_GuidePanelType is the state shared between the two methods, and every click
 * ends with SEHPlayerData.Save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHGuidePanel : UIBoxBase
{
    private GameObject m_fingerObj;
    /// <summary>
    /// Cached RectTransform of the finger, so ShowFingerObj can set its localPosition in this
    /// panel's UI space.
    /// </summary>
    private RectTransform m_fingerRectTrans;
    private GameObject m_shadeObj;
    /// <summary>
    /// Second shade variant; in the shown steps OpenGuidePanel turns on either this or m_shadeObj,
    /// never both in one step.
    /// </summary>
    private GameObject m_shadeAlphaObj;
    /// <summary>
    /// Step now shown. Only OpenGuidePanel and ResetGuidePanelType write it, and ButtonClick reads
    /// it to decide what a click means.
    /// </summary>
    private GuidePanelType m_GuidePanelType;
    /// <summary>
    /// The four slide hints are turned on by OpenGuidePanel and turned off only by CloseSlideGuide,
    /// because ButtonClick does nothing for slide steps.
    /// </summary>
    private GameObject guideSlideLeftPanel;
    private GameObject guideSlideRightPanel;
    private GameObject guideSlideUpPanel;
    private GameObject guideSlideDownPanel;
    private GameObject guideFirstGamePanel;
    private GameObject guideRevivePanel;
    private GameObject guideSettlementPanel;
    private GameObject guideGoonMainPanel;
    private GameObject guideTaskPanel;
    private GameObject guideLevelPanel;
    private GameObject guideMineralPanel1;
    private GameObject guideMineralPanel2;
    private GameObject guideUpgradePanel1;
    private GameObject guideUpgradePanel2;
    private GameObject guideUpgradePanel3;
    private GameObject guideEndPanel;
    /// <summary>
    /// Only these three buttons are bound in OnCreate; other steps get ButtonClick only through
    /// SetGuideUseObject on the page they target.
    /// </summary>
    private UIButton btnGoonMainPanel;
    private UIButton btnEndPanel;
    private UIButton btnUpgradePanelTip;
    private UIText textFirstGame;
    private UIText textSlideLeft;
    private UIText textSlideRight;
    private UIText textSlideUp;
    private UIText textSlideDown;
    private UIText textRevive;
    private UIText textGoonMain;
    private UIText textTask;
    private UIText textLevel;
    private UIText textMineral;
    private UIText textMineral2;
    private UIText textUpgrade;
    private UIText textUpgrade2;
    private UIText textEnd;
    /// <summary>
    /// Box images behind some hint texts; VersionChange hides all five when LanguageSelect returns
    /// 1.
    /// </summary>
    private UIImage imageCaseLeft;
    private UIImage imageCaseRight;
    private UIImage imageCaseUp;
    private UIImage imageCaseDown;
    private UIImage imageCaseMineral;
    /// <summary>
    /// Read-only view of the current step; None after ResetGuidePanelType.
    /// </summary>
    public GuidePanelType pGuidePanelType
    {
        get
        {
            return m_GuidePanelType;
        }
    }

    /// <summary>
    /// Resolves every child by a fixed path, so it must run before OpenGuidePanel or ButtonClick,
    /// which use these fields without null checks. A missing child makes transform.Find return
    /// null, and the .gameObject access then throws. The finger and both shades start hidden, while
    /// the hint children keep whatever active state the prefab gives them.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        m_fingerObj = transform.Find("Finger").gameObject;
        m_fingerObj.SetActive(false);
        m_fingerRectTrans = m_fingerObj.GetComponent<RectTransform>();

        m_shadeObj = transform.Find("ShadeImage").gameObject;
        m_shadeObj.SetActive(false);
        m_shadeAlphaObj = transform.Find("ShadeImageAlpha").gameObject;
        m_shadeAlphaObj.SetActive(false);

        guideFirstGamePanel = transform.Find("kaishi").gameObject;
        guideRevivePanel = transform.Find("fuhuo").gameObject;
        guideSettlementPanel = transform.Find("jiesuan").gameObject;
        guideGoonMainPanel = transform.Find("zhujiemian").gameObject;
        guideTaskPanel = transform.Find("renwu").gameObject;
        guideLevelPanel = transform.Find("duanwei").gameObject;
        guideMineralPanel1 = transform.Find("wakuang1").gameObject;
        guideMineralPanel2 = transform.Find("wakuang2").gameObject;
        guideUpgradePanel1 = transform.Find("juese1").gameObject;
        guideUpgradePanel2 = transform.Find("juese2").gameObject;
        guideUpgradePanel3 = transform.Find("juese3").gameObject;
        guideEndPanel = transform.Find("jieshuyu").gameObject;
        guideSlideLeftPanel = transform.Find("xiangzuo").gameObject;
        guideSlideRightPanel = transform.Find("xiangyou").gameObject;
        guideSlideUpPanel = transform.Find("xiangshang").gameObject;
        guideSlideDownPanel = transform.Find("xiangxia").gameObject;

        btnGoonMainPanel = GetElement<UIButton>("zhujiemian/Btn");
        // All three buttons share ButtonClick, which tells them apart by m_GuidePanelType; only
        // the GoonMainPanel step also compares the sender.
        btnGoonMainPanel.OnBindEventClick(ButtonClick);
        btnEndPanel = GetElement<UIButton>("jieshuyu/Btn");
        btnEndPanel.OnBindEventClick(ButtonClick);
        btnUpgradePanelTip = GetElement<UIButton>("juese2/Btn");
        btnUpgradePanelTip.OnBindEventClick(ButtonClick);

        textFirstGame = GetElement<UIText>("kaishi/Text");
        textSlideLeft = GetElement<UIText>("xiangzuo/TextCase/Text");
        textSlideRight = GetElement<UIText>("xiangyou/TextCase/Text");
        textSlideUp = GetElement<UIText>("xiangshang/TextCase/Text");
        textSlideDown = GetElement<UIText>("xiangxia/TextCase/Text");
        textRevive = GetElement<UIText>("fuhuo/Text");
        textGoonMain = GetElement<UIText>("zhujiemian/Text");
        textTask = GetElement<UIText>("renwu/Text");
        textLevel = GetElement<UIText>("duanwei/Text");
        textMineral = GetElement<UIText>("wakuang1/Text");
        textMineral2 = GetElement<UIText>("wakuang2/Text");
        textUpgrade = GetElement<UIText>("juese1/Text");
        textUpgrade2 = GetElement<UIText>("juese2/Text");
        textEnd = GetElement<UIText>("jieshuyu/Text");

        imageCaseLeft = GetElement<UIImage>("xiangzuo/TextCase");
        imageCaseRight = GetElement<UIImage>("xiangyou/TextCase");
        imageCaseUp = GetElement<UIImage>("xiangshang/TextCase");
        imageCaseDown = GetElement<UIImage>("xiangxia/TextCase");
        imageCaseMineral = GetElement<UIImage>("wakuang1/TextCase");

        // Called last so every text and image field it touches is already resolved.
        VersionChange();
    }

    private void VersionChange()
    {
        // When LanguageSelect returns 1, every hint text is replaced with the fixed strings below;
        // any other value leaves the prefab texts in place.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            textFirstGame.SetText("Welcome to Running SEER! Please click Play Game.");
            textSlideLeft.SetText("Slide to the left  to avoid obstacles.");
            textSlideRight.SetText("Slide to the right to avoid obstacles.");
            textSlideUp.SetText("There is an obstacle ahead,  you can jump over it when you  upward slide. Let's try it!");
            textSlideDown.SetText("Oh, there's an obstacle ahead. Let's slide down and cross it.  Come on!");
            textRevive.SetText("That's great! Now enjoy yourself.");
            textGoonMain.SetText("Did you have a good time? Is there  have anything else interesting?  Follow me, please.");
            textTask.SetText("Click here to see the tasks of the day. There are three tasks to do every day. There are plenty of rewards waiting for you!");
            textLevel.SetText("Click here to see the current level of detail for the characters.");
            textMineral.SetText("What's this? Let's have a look.");
            textMineral2.SetText("If you have a pickaxe, you can be used for mining.");
            textUpgrade.SetText("Click on the character.");
            textUpgrade2.SetText("Here, you can see the number of props fragments that the  current role has. Props upgrade requires props fragmentation, and they may appear on the runway and in the treasure box.");
            textEnd.SetText("Have you learned? Finally, I wish you a good time.");
            // textMineral is hidden right after being set, so under this setting only textMineral2
            // of the two mineral texts can show.
            textMineral.gameObject.SetActive(false);
            imageCaseMineral.gameObject.SetActive(false);
            imageCaseLeft.gameObject.SetActive(false);
            imageCaseRight.gameObject.SetActive(false);
            imageCaseUp.gameObject.SetActive(false);
            imageCaseDown.gameObject.SetActive(false);
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    private void Update()
    {
       
    }

    private void ShowOtherGift(bool isbool)
    {

    }

    /// <summary>
    /// Shows the UI for one step. Hint children turned on here are not turned off at the start of
    /// the next call. ButtonClick clears each one for its own step, and CloseSlideGuide clears the
    /// slide hints. Pages come from CreateAndGetUIPage on the current game state and receive this
    /// transform plus ButtonClick as the callback.
    /// </summary>
    public void OpenGuidePanel(GuidePanelType _guideType)
    {
        // Clears the shared overlays so each step shows only the shade and finger it asks for,
        // even when ButtonClick calls this straight after another step.
        m_fingerObj.SetActive(false);
        m_shadeObj.SetActive(false);
        m_shadeAlphaObj.SetActive(false);

        SEHMainPanel panel = null;
        SEHUpgradePanel upgradePanel = null;
        SEHExcavateMine minePanel = null;
        SEHTaskPanel taskPanel = null;

        // Stored before the switch so the next ButtonClick is routed to this step.
        m_GuidePanelType = _guideType;

        switch (_guideType)
        {
            case GuidePanelType.SlideLeftGuide:
                guideSlideLeftPanel.SetActive(true);
                break;
            case GuidePanelType.SlideRightGuide:
                guideSlideRightPanel.SetActive(true);
                break;
            case GuidePanelType.SlideUpGuide:
                guideSlideUpPanel.SetActive(true);
                break;
            case GuidePanelType.SlideDownGuide:
                guideSlideDownPanel.SetActive(true);
                break;
            case GuidePanelType.FirstGame:
                // Reports a "useract"/"guide" event with value "1"; the EndPanel click reports the
                // same event with "2".
                SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "1");
                // When DropC_Function returns 1, gift 14 is opened through UIManager before the
                // guide shows.
                if(SingletonNoMono<SystemCaller>.Instance.DropC_Function() == 1)
                {
                    UIManager.Instance.GiftClick(14, null, 0);
                }
                m_shadeObj.SetActive(true);
                guideFirstGamePanel.SetActive(true);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.SetGuideUseObject(transform, ButtonClick, _guideType);
                // Finger coordinates are local to this panel; ShowFingerObj rescales only y, and
                // only on 2160-pixel-high screens.
                ShowFingerObj(new Vector3(268f, -586f, 0f));
                break;
            case GuidePanelType.RevivePanel:
                // With LanguageSelect 1 the revive hint stays off and only the finger points, but
                // the page hook is still installed.
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    guideRevivePanel.SetActive(false);
                }
                else
                {
                    guideRevivePanel.SetActive(true);
                }
                   
                SEHRevivePanel revivePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRevivePanel>();
                revivePanel.SetGuideUseObject(transform, ButtonClick);
                ShowFingerObj(new Vector3(97f, -127f, 0f));
                break;
            case GuidePanelType.SettlementPanel:
                guideSettlementPanel.SetActive(true);
                SEHSettlementPanel settlementPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSettlementPanel>();
                settlementPanel.SetGuideUseObject(transform, ButtonClick);
                ShowFingerObj(new Vector3(323f, 205f, 0f));
                // Starts the delayed official-account check; this is the only step that runs
                // OfficialPanel2.
                StartCoroutine(OfficialPanel2());
                break;
            // No page hook and no finger here; ButtonClick advances this step only when the sender
            // is btnGoonMainPanel.
            case GuidePanelType.GoonMainPanel:
                m_shadeObj.SetActive(true);
                guideGoonMainPanel.SetActive(true);
                break;
            case GuidePanelType.MainGuideTask:
                m_shadeObj.SetActive(true);
                guideTaskPanel.SetActive(true);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(-195f, 264f, 0f));
                break;
            // No hint text for this step, only the shade and finger; the task page also receives
            // the step type.
            case GuidePanelType.TaskPanel:
                m_shadeObj.SetActive(true);
                taskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel>();
                taskPanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(282f, 207f, 0f));
                break;
            case GuidePanelType.TaskClose:
                m_shadeObj.SetActive(true);
                taskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel>();
                taskPanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(313f, 445f, 0f));
                break;
            case GuidePanelType.MainGuideLevel:
                m_shadeObj.SetActive(true);
                guideLevelPanel.SetActive(true);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(-204f, 90f, 0f));
                break;
            // Unlike MainGuideLevel, which chains into this step, no shade is shown here.
            case GuidePanelType.LevelPanel:
                SEHStagePanel stagePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStagePanel>();
                stagePanel.SetGuideUseObject(transform, ButtonClick);
                ShowFingerObj(new Vector3(338f, 493f, 0f));
                break;
            // Uses the alpha shade instead of the opaque one.
            case GuidePanelType.MainGuideUpgrade:
                guideUpgradePanel1.SetActive(true);
                m_shadeAlphaObj.SetActive(true);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(108f, -230f, 0f));
                break;
            // Shows only a hint box. The step ends through btnUpgradePanelTip, the juese2/Btn
            // child bound in OnCreate.
            case GuidePanelType.UpgradePanelTip:
                m_shadeObj.SetActive(true);
                guideUpgradePanel2.SetActive(true);
                break;
            // ShowFingerObj is not called, so the finger stays hidden from the reset at the top.
            case GuidePanelType.UpgradePanelUpdate:
                guideUpgradePanel3.SetActive(true);
                upgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>();
                upgradePanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                break;
            case GuidePanelType.UpgradePanelClose:
                // The true argument turns the finger 180 degrees around Y, mirroring it.
                ShowFingerObj(new Vector3(283f, 533f, 0f), true);
                upgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>();
                upgradePanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                break;
            case GuidePanelType.EndPanel:
                m_shadeObj.SetActive(true);
                guideEndPanel.SetActive(true);
                break;
            case GuidePanelType.MainGuideMineral:
                m_shadeObj.SetActive(true);
                guideMineralPanel1.SetActive(true);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(-138f, -593f, 0f));
                break;
            case GuidePanelType.MineralPanel:
                guideMineralPanel2.SetActive(true);
                m_shadeAlphaObj.SetActive(true);
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(200f, -570f, 0f));
                break;
            case GuidePanelType.MineralGain:
                m_shadeAlphaObj.SetActive(true);
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(200f, -570f, 0f));
                break;
            // MineralWait and MineralGet only raise the alpha shade. ButtonClick has no case for
            // them, so a click during these steps just hides the panel and saves.
            case GuidePanelType.MineralWait:
                m_shadeAlphaObj.SetActive(true);
                break;
            case GuidePanelType.MineralGet:
                m_shadeAlphaObj.SetActive(true);
                break;
            case GuidePanelType.MineralClose:
                m_shadeAlphaObj.SetActive(true);
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.SetGuideUseObject(transform, ButtonClick, _guideType);
                ShowFingerObj(new Vector3(266f, 512f, 0f), true);
                break;
        }
    }

    /// <summary>
    /// Positions and shows the finger for a step. Setting the parent makes the finger the last
    /// child of this transform, so in Unity UI it draws above the hint children and shades added
    /// before it.
    /// </summary>
    private void ShowFingerObj(Vector3 _localPos, bool _isRotation = false)
    {
        //先恢复父类，后设置指引从属
        m_fingerObj.transform.parent = null;
        m_fingerObj.transform.parent = transform;
        // The finger is made visible only when FingerCtl_Function returns 1; its rotation and
        // position are set either way.
        if (SingletonNoMono<SystemCaller>.Instance.FingerCtl_Function() == 1)
        {
            m_fingerObj.SetActive(true);
        }
        if (_isRotation)
        {
            m_fingerObj.transform.localRotation = Quaternion.AngleAxis(180f, Vector3.up);
        }
        else
        {
            m_fingerObj.transform.localRotation = Quaternion.AngleAxis(0f, new Vector3(0f, 0f, 0f));
        }

        //设置位置
        float temp = 1f;
        // Only an exact height of 2160 stretches y. For example, FirstGame's y of -586 becomes
        // -586 × 1.15 = -673.9, while x is never scaled.
        if (Screen.height == 2160)
        {
            temp = 1.15f;
        }
        _localPos.y *= temp;
        m_fingerRectTrans.localPosition = _localPos;
    }

    /// <summary>
    /// Handles the end of the current step. Hide runs first, so steps that continue here call Show
    /// before OpenGuidePanel to bring the panel back. pGuideID moves by 1, 3 or 4 depending on the
    /// step, and some chained steps do not change it at all.
    /// </summary>
    private void ButtonClick(GameObject _obj)
    {
        Hide();
        SEHMainPanel panel = null;
        SEHUpgradePanel upgradePanel = null;
        SEHExcavateMine minePanel = null;
        SEHTaskPanel taskPanel = null;
        switch (m_GuidePanelType)
        {
            // Removes the main-page hook installed by OpenGuidePanel, passing the same step type.
            case GuidePanelType.FirstGame:
                guideFirstGamePanel.SetActive(false);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                SEHPlayerData.Instance.pGuideID += 1;
                break;
            // The slide steps do nothing beyond Hide and Save; their hints stay on until
            // CloseSlideGuide.
            case GuidePanelType.SlideLeftGuide:
                break;
            case GuidePanelType.SlideRightGuide:
                break;
            case GuidePanelType.SlideUpGuide:
                break;
            case GuidePanelType.SlideDownGuide:
                break;
            case GuidePanelType.RevivePanel:
                guideRevivePanel.SetActive(false);
                SEHRevivePanel revivePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRevivePanel>();
                revivePanel.ResetGuideUseObject(ButtonClick);
                SEHPlayerData.Instance.pGuideID += 1;
                break;
            case GuidePanelType.SettlementPanel:
                guideSettlementPanel.SetActive(false);
                SEHSettlementPanel settlementPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSettlementPanel>();
                settlementPanel.ResetGuideUseObject(ButtonClick);
                // SettlementPanel adds 4 to pGuideID when LanguageSelect returns 1 and adds 1
                // otherwise.
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    SEHPlayerData.Instance.pGuideID += 4;
                }
                else
                {
                    SEHPlayerData.Instance.pGuideID += 1;
                }
                break;
            case GuidePanelType.GoonMainPanel:
                // Only a click on btnGoonMainPanel itself advances; any other sender just hides
                // the panel and saves.
                if (btnGoonMainPanel.gameObject == _obj)
                {
                    guideGoonMainPanel.SetActive(false);
                    // Moves pGuideID forward by 3, then hands off to SEHGuideManage for the
                    // mineral step.
                    SEHPlayerData.Instance.pGuideID += 3;
                    SEHGuideManage.Instance.OpenMainGuideMineral();
                }
                break;
            // MainGuideTask chains straight into TaskPanel without changing pGuideID; the
            // TaskPanel click then adds 1.
            case GuidePanelType.MainGuideTask:
                guideTaskPanel.SetActive(false);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.TaskPanel);
                break;
            case GuidePanelType.TaskPanel:
                taskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel>();
                taskPanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                SEHPlayerData.Instance.pGuideID += 1;
                break;
            // TaskClose hands off to SEHGuideManage.OpenMainGuideLevel with no pGuideID change
            // here.
            case GuidePanelType.TaskClose:
                taskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel>();
                taskPanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                SEHGuideManage.Instance.OpenMainGuideLevel();
                break;
            case GuidePanelType.MainGuideLevel:
                guideLevelPanel.SetActive(false);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.LevelPanel);
                break;
            // Adds 1 and goes directly to the mineral step, the same target GoonMainPanel reaches.
            case GuidePanelType.LevelPanel:
                SEHStagePanel stagePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStagePanel>();
                stagePanel.ResetGuideUseObject(ButtonClick);
                SEHPlayerData.Instance.pGuideID += 1;
                SEHGuideManage.Instance.OpenMainGuideMineral();
                break;
            case GuidePanelType.MainGuideUpgrade:
                guideUpgradePanel1.SetActive(false);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                // With LanguageSelect 1 the UpgradePanelTip hint is skipped and UpgradePanelUpdate
                // opens directly.
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    OpenGuidePanel(GuidePanelType.UpgradePanelUpdate);
                }
                else
                {
                    OpenGuidePanel(GuidePanelType.UpgradePanelTip);
                }
                break;
            case GuidePanelType.UpgradePanelTip:
                guideUpgradePanel2.SetActive(false);
                Show();
                OpenGuidePanel(GuidePanelType.UpgradePanelUpdate);
                break;
            case GuidePanelType.UpgradePanelUpdate:
                guideUpgradePanel3.SetActive(false);
                upgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>();
                upgradePanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.UpgradePanelClose);
                break;
            case GuidePanelType.UpgradePanelClose:
                // Adds 1 before the page unhook, then chains into EndPanel.
                SEHPlayerData.Instance.pGuideID += 1;
                upgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>();
                upgradePanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.EndPanel);
                break;
            // Finishes the guide: clears pIsGuide, saves, opens the end gift list and reports "2".
            // Save runs again after the switch.
            case GuidePanelType.EndPanel:
                SEHPlayerData.Instance.pIsGuide = false;
                SEHPlayerData.Instance.Save();
                ShowEndGift(true);
                SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "2");
                break;
            case GuidePanelType.MainGuideMineral:
                guideMineralPanel1.SetActive(false);
                panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
                panel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.MineralPanel);
                break;
            // MineralPanel chains into MineralWait, which only shows the alpha shade.
            case GuidePanelType.MineralPanel:
                guideMineralPanel2.SetActive(false);
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.MineralWait);
                break;
            // MineralGain chains into MineralGet; neither step changes pGuideID.
            case GuidePanelType.MineralGain:
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                OpenGuidePanel(GuidePanelType.MineralGet);
                break;
            // Adds 1, shows the panel again, then hands control to
            // SEHGuideManage.OpenMainGuideUpgrade.
            case GuidePanelType.MineralClose:
                SEHPlayerData.Instance.pGuideID += 1;
                minePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>();
                minePanel.ResetGuideUseObject(ButtonClick, m_GuidePanelType);
                Show();
                SEHGuideManage.Instance.OpenMainGuideUpgrade();
                break;
        }
        // Persists player data after every click, including clicks that change nothing.
        SEHPlayerData.Instance.Save();
    }

    //显示道具礼包
    private void ShowEndGift(bool isbool)
    {
        // Wraps the single gift id 15 in a list for GiftClickList.
        List<int> giftList = new List<int>();
        giftList.Add(15);
        UIManager.Instance.GiftClickList(giftList, null, 0, true);
    }

    /// <summary>
    /// None matches no case in ButtonClick, so a click after this only hides the panel and saves.
    /// </summary>
    public void ResetGuidePanelType()
    {
        m_GuidePanelType = GuidePanelType.None;
    }

    /// <summary>
    /// Hides all four slide hints at once; no other code here turns them off.
    /// </summary>
    public void CloseSlideGuide()
    {
        guideSlideLeftPanel.SetActive(false);
        guideSlideRightPanel.SetActive(false);
        guideSlideUpPanel.SetActive(false);
        guideSlideDownPanel.SetActive(false);
    }

    IEnumerator OfficialPanel()
    {
        yield return new WaitForSeconds(0.3f);
        // Same check as OfficialPanel2, but on the lowest bit: a control value of 3 gives 3 & 1 =
        // 1 and passes, and 2 gives 0 and fails.
        int temp = SingletonNoMono<SystemCaller>.Instance.OfficialAccount_Control() & 1;
        Debug.Log(temp);
        // Both the bit and a WeChatGift value of 0 are required before the page is shown.
        if ((temp == 1 ) && DataCenter.Instance.PlayerData.WeChatGift == 0)
        {
            Debug.Log(temp);
            XCOfficialPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<XCOfficialPanel>();
            if (panel != null)
            {
                panel.Show();
            }
        }
    }

    /// <summary>
    /// 公众号打开
    /// </summary>
    IEnumerator OfficialPanel2()
    {
        // Waits 0.3 seconds after the SettlementPanel step opens before checking.
        yield return new WaitForSeconds(0.3f);
        // Tests the bit with value 2. For example, a control value of 3 gives 3 & 2 = 2 and
        // passes, while 1 gives 0 and fails.
        int temp = SingletonNoMono<SystemCaller>.Instance.OfficialAccount_Control() & 2;
        Debug.Log(temp);
        if ((temp == 2 ) && DataCenter.Instance.PlayerData.WeChatGift == 0)
        {
            Debug.Log(temp);
            // The page is shown only when CreateAndGetUIPage returns a non-null panel.
            XCOfficialPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<XCOfficialPanel>();
            if (panel != null)
            {
                panel.Show();
            }
        }
    }
}
