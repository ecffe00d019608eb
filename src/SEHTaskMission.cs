/*
 * Drives one mission row of the task panel, which can look in progress, claimable or claimed.
 * InitMission sets the look from a saved MissionType, and SetMissionFinsh can switch a row to
 * claimable. Clicking a claimable row marks its mission as received in SEHPlayerData, opens a coin
 * reward popup and saves. The mission a row belongs to is read from its GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHTaskMission : UIElement
{
    UIButton btnMission;
    UIImage GetBG;
    UIImage Done;
    UIImage Get;
    UIImage Finish;
    UIImage RewardImage;

    UIText TestText;
    UIText Test;
    UIText TestText_us;
    UIText Test_us;
    UIText RewardText;
    Transform Reward;
    /// <summary>
    /// Coin amount given by SetMission; it is paid out instead of the stored reward while pIsGuide
    /// is set.
    /// </summary>
    int rewardNum;
    /// <summary>
    /// Set true for Receive and Finsh in InitMission; ButtonClick and SetMissionFinsh leave it
    /// unchanged.
    /// </summary>
    bool isMissionFinsh=false;
    UIImage TitleText;

    protected override void OnCreate()
    {
        base.OnCreate();
        btnMission = GetElement<UIButton>("Button"); btnMission.OnBindEventClick(ButtonClick);
        GetBG = GetElement<UIImage>("GetBG");
        Finish = GetElement<UIImage>("Finish");
        Done = GetElement<UIImage>("Done");
        Get = GetElement<UIImage>("Get");
        Reward = transform.Find("Reward");
        RewardImage = GetElement<UIImage>("RewardText");

        TestText = GetElement<UIText>("Test");
        Test = GetElement<UIText>("Test/Test (1)");
        TestText_us = GetElement<UIText>("Test_us");
        Test_us = GetElement<UIText>("Test_us/Test (1)");
        RewardText = GetElement<UIText>("Reward/Text");

        VersionChange();
    }

    /// <summary>
    /// For LanguageSelect() 1, swaps sprites to _us versions, resizes Get and shifts it 20 units
    /// right, and shows the _us description text in place of the default one.
    /// </summary>
    void VersionChange() {

        string imagePath = "Image/SEHTaskPanel/";

        switch (SingletonNoMono<SystemCaller>.Instance.LanguageSelect())
        {
            case 1:
                Get.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "rwjm_12_us"));
                Get.image.SetNativeSize();
                Get.transform.localPosition += new Vector3(20, 0, 0);
                RewardImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "rwjm_7_us"));
                TestText_us.gameObject.SetActive(true);
                TestText.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == btnMission.gameObject)
        {
            // GetBG is visible only in the claimable look, so this check blocks claims on
            // in-progress or already claimed rows and ignores a second click after a claim.
            if (GetBG.gameObject.activeSelf == false)
            {
                return;
            }
            // Switches to the claimed look, matching what InitMission shows for Receive.
            Done.gameObject.SetActive(true);
            Finish.gameObject.SetActive(false);
            GetBG.gameObject.SetActive(false);
            Get.gameObject.SetActive(true);
            Reward.gameObject.SetActive(false);

            ShowSEHGetPanel ShowGet = new ShowSEHGetPanel();
            Dictionary<int, int> OutResource = new Dictionary<int, int>();

            // The name must be exactly "Mission one", "Mission Two" or "Mission Three"; any other
            // name leaves OutResource empty and sets no mission state, but the popup still opens
            // and the data is still saved.
            if (gameObject.name == "Mission one")
            {
                SEHPlayerData.Instance.pMission1 = MissionType.Receive;
                if (SEHPlayerData.Instance.pIsGuide)
                {
                    OutResource.Add((int)GoodType.Coin, rewardNum);
                }
                else
                    OutResource.Add((int)GoodType.Coin, SEHPlayerData.Instance.pScoreReward);
            }
            else if (gameObject.name == "Mission Two")
            {
                SEHPlayerData.Instance.pMission2 = MissionType.Receive;
                if (SEHPlayerData.Instance.pIsGuide)
                {
                    OutResource.Add((int)GoodType.Coin, rewardNum);
                }
                else
                    OutResource.Add((int)GoodType.Coin, SEHPlayerData.Instance.pCoinReward);
            }
            else if (gameObject.name == "Mission Three")
            {
                SEHPlayerData.Instance.pMission3 = MissionType.Receive;
                if (SEHPlayerData.Instance.pIsGuide)
                {
                    OutResource.Add((int)GoodType.Coin, rewardNum);
                }
                else
                    OutResource.Add((int)GoodType.Coin, SEHPlayerData.Instance.pNPCCountReward);
            }
            // Multicast callback handed to the popup: OpenTaskClose runs first, then ShowGift.
            GetShopGoodInfo.GoodDelegate _del =  SEHGuideManage.Instance.OpenTaskClose;
            _del += ShowGift;
            ShowGet.Init(OutResource, "Image/SEHBeCurrent/", _del);
            SEHPlayerData.Instance.Save();
        }
    }

    public void ShowGift()
    {
        List<int> giftList = new List<int>();
        // Requests a gift list containing the single entry 8.
        giftList.Add(8);
        UIManager.Instance.GiftClickList(giftList, null, 0, true);
      
    }

    public bool IsMissionFinsh()
    {
        return isMissionFinsh;
    }

    /// <summary>
    /// Only true has an effect: it shows GetBG and hides Done so the row can be claimed, while
    /// false leaves the row as it is.
    /// </summary>
    public void SetMissionFinsh(bool _finsh)
    {
        if (_finsh)
        {
            Done.gameObject.SetActive(false);
            GetBG.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The same goal number goes into both description texts, so whichever text VersionChange
    /// leaves visible is already filled.
    /// </summary>
    public void SetMission(int _testNum,int _rewardNum)
    {
        rewardNum = _rewardNum;
        Test.SetText(_testNum.ToString());
        Test_us.SetText(_testNum.ToString());
        RewardText.SetText(_rewardNum.ToString());
    }

    public void InitMission(MissionType _type)
    {
        // Claimed look: Done and Get are shown and the reward is hidden.
        if (_type == MissionType.Receive)
        {
            Done.gameObject.SetActive(true);
            Finish.gameObject.SetActive(false);
            GetBG.gameObject.SetActive(false);
            Get.gameObject.SetActive(true);
            Reward.gameObject.SetActive(false);
            isMissionFinsh = true;
        }
        else if (_type == MissionType.Finsh)
        {
            Done.gameObject.SetActive(false);
            Finish.gameObject.SetActive(true);
            GetBG.gameObject.SetActive(true);
            Get.gameObject.SetActive(false);
            Reward.gameObject.SetActive(true);
            isMissionFinsh = true;
        }
        else
        {
            Done.gameObject.SetActive(true);
            Finish.gameObject.SetActive(false);
            GetBG.gameObject.SetActive(false);
            Get.gameObject.SetActive(false);
            Reward.gameObject.SetActive(true);
            isMissionFinsh = false;
        }
    }


    /// <summary>
    /// Adds a guide handler alongside ButtonClick; pass the same delegate to ResetGuideUseObject to
    /// remove it.
    /// </summary>
    public void SetGuideUseObject(UIButton.VoidDelegate _vd)
	{
        btnMission.onClick += _vd;
	}

    public void ResetGuideUseObject(UIButton.VoidDelegate _vd)
    {
        btnMission.onClick -= _vd;
    }

}
