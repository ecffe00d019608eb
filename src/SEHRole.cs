/*
 * func:角色信息
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one role's four capacity bars: magnet, shield, integral and gold. Each bar has children
/// named "1", "2" and so on, and activating the first child of one marks that level as filled.
/// setName must run before InitRole, because InitRole reads the level data and chooses the English
/// name sprite by rolename.
/// </summary>
public class SEHRole : UIBase
{
    private string rolename;
    private Transform magnet;
    private Transform shield;
    private Transform integral;
    private Transform gold;
    private UIImage imageName;
    private UIImage magnetTip;
    private UIImage shieldTip;
    private UIImage integralTip;
    private UIImage goldTip;

    private List<string> lst;

    public SEHRole()
    {

    }

    public override void Back()
    {
    }
    /// <summary>
    /// Elements are looked up in InitRole, not here, so every UI field stays null until InitRole
    /// runs.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
    }

    /// <summary>
    /// 英文版修改
    /// </summary>
    private void VersionChange()
    {
        string tStrPath = "Image/SEHUpgradePanel/";
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            string tStrName = string.Empty;
            // Maps each role id string to its English name sprite.
            switch (rolename)
            {
                case "1101":
                    tStrName = "jsxx_5_us";
                    break;
                case "2101":
                    tStrName = "jsxx_4_us";
                    break;
                case "3101":
                    tStrName = "jsxx_5a_us";
                    break;
                case "4101":
                    tStrName = "jsxx_3_us";
                    break;
                case "5101":
                    tStrName = "jsxx_2_us";
                    break;
                default:
                    break;
            }
            imageName.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + tStrName));

            magnetTip.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "jsxx_17_us"));
            magnetTip.image.SetNativeSize();
            shieldTip.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "jsxx_16_us"));
            shieldTip.image.SetNativeSize();
            integralTip.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "jsxx_15_us"));
            integralTip.image.SetNativeSize();
            // After resizing, the English integral tip is moved 30 units to the right; the other
            // tips keep their positions.
            integralTip.transform.localPosition += new Vector3(30, 0, 0);
            goldTip.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "jsxx_14_us"));
            goldTip.image.SetNativeSize();
        }
    }

    public void setName(string _name)
    {
        rolename = _name;
    }
    public void InitRole()
    {
        imageName = GetElement<UIImage>("Name");
        magnetTip = GetElement<UIImage>("Magnet/GameObject");
        shieldTip = GetElement<UIImage>("Shield/GameObject");
        integralTip = GetElement<UIImage>("Integral/GameObject");
        goldTip = GetElement<UIImage>("Gold/GameObject");
        magnet = transform.Find("Magnet");
        shield = transform.Find("Shield");
        integral = transform.Find("Integral");
        gold = transform.Find("Gold");
        // Levels come from the player data for this role. A level of 3 lights children "1", "2"
        // and "3" of that bar and leaves the rest untouched, because the loops only switch
        // children on.
        RoleCapacityLevelData tData = SEHPlayerData.Instance.GetRoleCapacityLevel(rolename);
        // Each bar needs a child named for every level from 1 upward, and each of those needs at
        // least one child of its own.
        for (int _i = 1; _i <= tData.pMagnetLevel; _i++)
        {
            magnet.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
        }
        for (int _i = 1; _i <= tData.pSuperLevel; _i++)
        {
            shield.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
        }
        for (int _i = 1; _i <= tData.pDoublePointLevel; _i++)
        {
            integral.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
        }
        for (int _i = 1; _i <= tData.pDoubleCoinLevel; _i++)
        {
            gold.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
        }

        VersionChange();
    }
    /// <summary>
    /// Lights the first _number level markers of the bar for the given item type and never switches
    /// any off. Types without a bar only log an error.
    /// </summary>
    public void SetRole(GoodType _type, int _number)
    {
        switch (_type)
        {
            case GoodType.Magnet:
                for (int _i = 1; _i <= _number; _i++)
                {
                    magnet.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
                }
                break;
            case GoodType.Super:
                for (int _i = 1; _i <= _number; _i++)
                {
                    shield.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
                }
                break;
            case GoodType.DoublePoint:
                for (int _i = 1; _i <= _number; _i++)
                {
                    integral.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
                }
                break;
            case GoodType.DoubleCoin:
                for (int _i = 1; _i <= _number; _i++)
                {
                    gold.Find(_i.ToString()).GetChild(0).gameObject.SetActive(true);
                }
                break;
            default:
                Debug.LogError("SetRole the _type is error");
                break;
        }
    }
    protected override void OnShow()
    {
        base.OnShow();
    }
}
