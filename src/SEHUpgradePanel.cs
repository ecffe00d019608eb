/*
 * A Unity UI panel for browsing characters and upgrading four per-character item levels, told
 * apart by GoodType (Magnet, Super, DoublePoint, DoubleCoin). OnCreate finds child elements, adds
 * five SEHRole displays keyed by model name, binds every button to the single ButtonClick handler,
 * and swaps sprites for language 1. OnShow and left/right navigation refresh the view in a fixed
 * order: ChangeSelectBtn, ChangeRoleData, UpdateData, all reading the current model name from the
 * CJRoleManage passed to SetRoleManage. Upgrade spends the player's item count, raises that role's
 * level in SEHPlayerData and saves. Closing starts a per-frame move of the role model toward the
 * main panel's model point, and Update hides this panel when the model arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class SEHUpgradePanel : UIBoxBase
{
    /// <summary>
    /// Taken from this GameObject in OnCreate; the only use is firing the "Out" trigger when the
    /// close button is clicked.
    /// </summary>
    Animator mAnimator;

    #region 新写的
    /// <summary>
    ///  关闭按钮
    /// </summary>
    private UIButton btnClose;
    /// <summary>
    /// 角色展示
    /// </summary>
    SEHRole Role1;
    /// <summary>
    /// Role1 to Role5 are bound in OnCreate to model names 1101, 2101, 3101, 4101 and 5101, and
    /// ChangeRoleData picks one of them as selectRole by matching the same strings.
    /// </summary>
    SEHRole Role2;
    SEHRole Role3;
    SEHRole Role4;
    SEHRole Role5;


    /// <summary>
    /// 三个按钮
    /// </summary>
    private UIButton btnRight;
    private UIButton btnLeft;
    /// <summary>
    /// Shown by ChangeSelectBtn only when the current role is not flagged "1" or "2" and is not
    /// already the player's model; clicking it saves the current model name as the player's model.
    /// </summary>
    private UIButton btnSelect;
    /// <summary>
    /// 磁铁道具升级button
    /// </summary>
    private UIButton btnMagnet;

    /// <summary>
    /// 第二個按钮
    /// </summary>
    private UIButton btnSuper;

    /// <summary>
    /// 第三個按钮
    /// </summary>
    private UIButton btnDoublePoint;

    /// <summary>
    /// 第四個按钮
    /// </summary>
    private UIButton btnDoubleCoin;

    /// <summary>
    /// 第一个按钮最大
    /// </summary>
    private GameObject objMagnetBtnMax;
    /// <summary>
    /// 第二个按钮最大
    /// </summary>
    private GameObject objSuperBtnMax;
    /// <summary>
    /// 第三个按钮最大
    /// </summary>
    private GameObject objDoublePointBtnMax;
    /// <summary>
    /// 第四个按钮最大
    /// </summary>
    private GameObject objDoubleCoinBtnMax;


    /// <summary>
    /// 五个个说明按钮
    /// </summary>
    private UIButton btnMagnetPanel;
    /// <summary>
    /// Each of the first four opens its tip panel together with btnClosePanel, and btnClosePanel
    /// hides all four tips at once.
    /// </summary>
    private UIButton btnSuperPanel;
    private UIButton btnDoublePointPanel;
    private UIButton btnDoubleCoinPanel;
    private UIButton btnClosePanel;

    /// <summary>
    /// 四个panel
    /// </summary>
    private GameObject objMagnetPanel;
    private GameObject objSuperPanel;
    private GameObject objDoublePointPanel;
    private GameObject objDoubleCoinPanel;



    /// <summary>
    /// 四个个panel的图片
    /// </summary>
    private UIImage imageMagnetPanel;
    private UIImage imageSuperPanel;
    private UIImage imageDoublePointPanel;
    private UIImage imageDoubleCoinPanel;


    /// <summary>
    /// 四个按钮的text
    /// </summary>
    private UIText btnMagnetText;
    /// <summary>
    /// Show the item cost for the role's current level, read from pLstUpgrade in UpdateData.
    /// </summary>
    private UIText btnSuperText;
    private UIText btnDoublePointText;
    private UIText btnDoubleCoinText;


    /// <summary>
    /// 拥有的值的text
    /// </summary>
    private UIText haveMagnetText;
    /// <summary>
    /// Show how many of each item the player holds; these counts belong to the player as a whole,
    /// while the levels belong to each role.
    /// </summary>
    private UIText haveSuperText;
    private UIText haveDoublePointText;
    private UIText haveDoubleCoinText;

    /// <summary>
    /// 角色解锁图标
    /// </summary>
    private UIImage UnlockRoleImage;

    /// <summary>
    /// buttonChoice后面的图片
    /// </summary>
    private UIImage texYetSelectObj;

    /// <summary>
    /// 类似解锁
    /// </summary>
    private UIImage texUnlockObj;

    #endregion

    /// <summary>
    /// 角色管理
    /// </summary>
    private CJRoleManage m_RoleManage;

    /// <summary>
    /// 模型展示点
    /// </summary>
    Transform roleModelPoint;
    /// <summary>
    /// 当前角色
    /// </summary>
    SEHRole selectRole;

    /// <summary>
    /// 点击返回是否移动角色到主UI界面
    /// </summary>
    private bool m_bIsMoveRoleMain = false;

    /// <summary>
    /// 说明seh
    /// </summary>
    private UIImage imagePoint;

    /// <summary>
    /// Like imagePoint, only gets a new sprite when language 1 is selected.
    /// </summary>
    private UIImage imageBtnPoint;
    /// <summary>
    /// Read-only access to the "RoleModelPoint" child found in OnCreate.
    /// </summary>
    public Transform pRoleModelPoint
    {
        get { return roleModelPoint; }
    }

    /// <summary>
    /// Every element is found by a fixed path relative to this transform; transform.Find returns
    /// null for a missing child, so a renamed prefab child makes the following .gameObject access
    /// throw a NullReferenceException.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        mAnimator = GetComponent<Animator>();
        #region 新写的
        // SEHRole components are added at runtime and start hidden, so at most the one chosen by
        // ChangeRoleData is visible; each name passed to setName must match a case in
        // ChangeRoleData.
        Role1 = transform.Find("Up/Role1").gameObject.AddComponent<SEHRole>();
        Role1.setName("1101");
        Role1.InitRole();
        Role1.gameObject.SetActive(false);

        Role2 = transform.Find("Up/Role2").gameObject.AddComponent<SEHRole>();
        Role2.setName("2101");
        Role2.InitRole();
        Role2.gameObject.SetActive(false);

        Role3 = transform.Find("Up/Role3").gameObject.AddComponent<SEHRole>();
        Role3.setName("3101");
        Role3.InitRole();
        Role3.gameObject.SetActive(false);

        Role4 = transform.Find("Up/Role4").gameObject.AddComponent<SEHRole>();
        Role4.setName("4101");
        Role4.InitRole();
        Role4.gameObject.SetActive(false);

        Role5 = transform.Find("Up/Role5").gameObject.AddComponent<SEHRole>();
        Role5.setName("5101");
        Role5.InitRole();
        Role5.gameObject.SetActive(false);

        // Read by other code through pRoleModelPoint.
        roleModelPoint = transform.Find("RoleModelPoint");

        // All four upgrade buttons share ButtonClick, which identifies the button by comparing the
        // clicked GameObject.
        btnMagnet = GetElement<UIButton>("Up/Button");
        btnMagnet.OnBindEventClick(ButtonClick);
        btnSuper = GetElement<UIButton>("Up/Button2");
        btnSuper.OnBindEventClick(ButtonClick);
        btnDoublePoint = GetElement<UIButton>("Up/Button3");
        btnDoublePoint.OnBindEventClick(ButtonClick);
        btnDoubleCoin = GetElement<UIButton>("Up/Button4");
        btnDoubleCoin.OnBindEventClick(ButtonClick);

        // "Max" overlays are children of each upgrade button; ChangeSelectBtn turns all of them
        // off and back on by level, and Upgrade turns one on when a level reaches its maximum.
        objMagnetBtnMax = transform.Find("Up/Button/Max").gameObject;
        objSuperBtnMax = transform.Find("Up/Button2/Max").gameObject;
        objDoublePointBtnMax = transform.Find("Up/Button3/Max").gameObject;
        objDoubleCoinBtnMax = transform.Find("Up/Button4/Max").gameObject;


        btnMagnetText = GetElement<UIText>("Up/Button/Text");
        btnSuperText = GetElement<UIText>("Up/Button2/Text");
        btnDoublePointText = GetElement<UIText>("Up/Button3/Text");
        btnDoubleCoinText = GetElement<UIText>("Up/Button4/Text");

        haveMagnetText = GetElement<UIText>("Up/Button/Text2");
        haveSuperText = GetElement<UIText>("Up/Button2/Text2");
        haveDoublePointText = GetElement<UIText>("Up/Button3/Text2");
        haveDoubleCoinText = GetElement<UIText>("Up/Button4/Text2");

        btnClose = GetElement<UIButton>("Up/Close");
        // The close button plays a different UI sound from the other buttons.
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);
        btnRight = GetElement<UIButton>("Right");
        btnRight.OnBindEventClick(ButtonClick);
        btnLeft = GetElement<UIButton>("Left");
        btnLeft.OnBindEventClick(ButtonClick);
        btnSelect = GetElement<UIButton>("Choice");
        btnSelect.OnBindEventClick(ButtonClick);
        texYetSelectObj = GetElement<UIImage>("Selected");
        texUnlockObj = GetElement<UIImage>("Unlock");
        UnlockRoleImage = GetElement<UIImage>("RoleUnlock");

        btnMagnetPanel = GetElement<UIButton>("Up/PanelBtn1");
        btnMagnetPanel.OnBindEventClick(ButtonClick);
        btnSuperPanel = GetElement<UIButton>("Up/PanelBtn2");
        btnSuperPanel.OnBindEventClick(ButtonClick);
        btnDoublePointPanel = GetElement<UIButton>("Up/PanelBtn3");
        btnDoublePointPanel.OnBindEventClick(ButtonClick);
        btnDoubleCoinPanel = GetElement<UIButton>("Up/PanelBtn4");
        btnDoubleCoinPanel.OnBindEventClick(ButtonClick);
        btnClosePanel = GetElement<UIButton>("BtnClosePanel");
        btnClosePanel.OnBindEventClick(ButtonClick);

        // The close-tip button stays hidden until one of the four tip panels is opened.
        btnClosePanel.gameObject.SetActive(false);

        objMagnetPanel = transform.Find("MagnetTipPanel").gameObject;
        objSuperPanel = transform.Find("SuperTipPanel").gameObject;
        objDoublePointPanel = transform.Find("DoublePointTipPanel").gameObject;
        objDoubleCoinPanel = transform.Find("DoubleCoinTipPanel").gameObject;

        imageMagnetPanel = GetElement<UIImage>("MagnetTipPanel/GameObject");
        imageSuperPanel = GetElement<UIImage>("SuperTipPanel/GameObject");
        imageDoublePointPanel = GetElement<UIImage>("DoublePointTipPanel/GameObject");
        imageDoubleCoinPanel = GetElement<UIImage>("DoubleCoinTipPanel/GameObject");

        imagePoint = GetElement<UIImage>("Up/Strip/3/Integral");
        imageBtnPoint = GetElement<UIImage>("Up/Button3/GameObject");
        //设置语言
        VersionChange();
        #endregion
    }

    /// <summary>
    /// 语言的更改
    /// </summary>
    private void VersionChange()
    {
        // Only language value 1 changes anything here; for any other value the prefab's own
        // sprites, scales and positions stay as they are.
        string path = "Image/SEHUpgradePanel/";

        if (SystemCaller.Instance.LanguageSelect() == 1)
        {
            btnSelect.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_8a_us"));
            texYetSelectObj.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_9_us"));
            texUnlockObj.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_7_us"));

            imageMagnetPanel.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_20_us"));
            // Tip images for this language are drawn at 90% width and height.
            imageMagnetPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

            imageSuperPanel.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_21_us"));
            imageSuperPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

            imageDoublePointPanel.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_22_us"));
            imageDoublePointPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1f);


            imageDoubleCoinPanel.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jsxx_23_us"));
            imageDoubleCoinPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

            imagePoint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHBeCurrent/" + "xzgq_jf2_us"));
            // The shift is additive, but VersionChange is only called once from OnCreate, so the
            // 7-unit downward offset does not build up across shows.
            imagePoint.transform.localPosition += new Vector3(0f,-7f,0f);

            imageBtnPoint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHBeCurrent/sebc_4_us"));
        }

    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="_rm"></param>
    public void SetRoleManage(CJRoleManage _rm)
    {
        // Must be called before the panel is shown, because OnShow, Update, ButtonClick and
        // Upgrade all dereference m_RoleManage.
        m_RoleManage = _rm;
    }

    protected override void OnShow()
    {
        base.OnShow();
        // ChangeSelectBtn resets the Max overlays and selection images, ChangeRoleData sets
        // selectRole (which Upgrade later needs), and UpdateData writes costs and held counts.
        ChangeSelectBtn();
        ChangeRoleData();
        UpdateData();
    }
    
    protected override void OnHide()
    {
        base.OnHide();
    }

    void Update()
    {
        // Runs every frame, but acts only during the close move started in ButtonClick.
        if (m_bIsMoveRoleMain)
        {
            SEHMainPanel mp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>(null, null);

            // With t = deltaTime * 7, at 60 fps t is about 0.117, so each frame closes roughly
            // 11.7% of the remaining gap; this curve never lands exactly on the target, which is
            // why arrival is tested against a 0.02 distance.
            m_RoleManage.transform.position = Vector3.Lerp(m_RoleManage.transform.position, mp.pRoleModelPoint.position, Time.deltaTime * 7);


            if (Vector3.Distance(m_RoleManage.transform.position, mp.pRoleModelPoint.position) < 0.02f)
            {
                // The flag is cleared only after Hide, so ButtonClick ignores every click until
                // the move has finished.
                Hide();

                m_bIsMoveRoleMain = false;
            }
        }
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateData()
    {
        // Costs are looked up as pLstUpgrade[level - 1] because levels start at 1; for example
        // level 3 shows pLstUpgrade[2], and at maximum level the entry for the maximum is still
        // shown. Each level must stay between 1 and the list's count, or the index is out of
        // range.
        string curModelName = m_RoleManage.GetCurModelName();
        SEHPlayerData sehpd = SEHPlayerData.Instance;
        RoleCapacityLevelData roleLevelData = sehpd.GetRoleCapacityLevel(curModelName);
        // Only config entry 0 supplies the upgrade cost list.
        SEHUpgradeData set = ConfigDataT<SEHUpgradeData>.dataMap[0];
        btnMagnetText.SetText(set.pLstUpgrade[roleLevelData.pMagnetLevel - 1].ToString());
        btnSuperText.SetText(set.pLstUpgrade[roleLevelData.pSuperLevel - 1].ToString());
        btnDoublePointText.SetText(set.pLstUpgrade[roleLevelData.pDoublePointLevel - 1].ToString());
        btnDoubleCoinText.SetText(set.pLstUpgrade[roleLevelData.pDoubleCoinLevel - 1].ToString());

        //拥有多少个道具
        if (SystemCaller.Instance.LanguageSelect() == 1)
        {
             // English label for language 1; any other language value gets the Chinese label in
             // the else branch.
             haveMagnetText.SetText("Have " + sehpd.pMagnet.ToString());
             haveSuperText.SetText("Have " + sehpd.pSuper.ToString());
             haveDoublePointText.SetText("Have " + sehpd.pDoublePoint.ToString());
             haveDoubleCoinText.SetText("Have " + sehpd.pDoubleCoin.ToString());
        }
        else
        {
            haveMagnetText.SetText("你有" + sehpd.pMagnet.ToString());
            haveSuperText.SetText("你有" + sehpd.pSuper.ToString());
            haveDoublePointText.SetText("你有" + sehpd.pDoublePoint.ToString());
            haveDoubleCoinText.SetText("你有" + sehpd.pDoubleCoin.ToString());
        }
    }

    /// <summary>
    /// The early return blocks all buttons while the role model is being moved back to the main
    /// panel.
    /// </summary>
    void ButtonClick(GameObject _obj)
    {
        if (m_bIsMoveRoleMain)
        {
            return;
        }

        if (_obj == btnClose.gameObject)
        {
            // The main panel is fetched or created and shown before this panel starts its exit.
            SEHMainPanel mp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>(null, null);
            if (null != mp)
            {
                mp.Show();
            }
            Hide();
            // Hide followed by Show leaves this panel shown, so the "Out" trigger and the
            // Update-driven move run on it; the final Hide happens in Update once the model
            // arrives.
            Show();
            mAnimator.SetTrigger("Out");

            m_RoleManage.PlayerAnimIdle();

            // Set last; from here on clicks are ignored and Update starts moving m_RoleManage.
            m_bIsMoveRoleMain = true;
        }

        #region 新写的
        if (_obj == btnRight.gameObject)
        {
            // After moving to the neighbouring model, the same three refreshes as OnShow run in
            // the same order so that selectRole, overlays and costs match the new role.
            m_RoleManage.MoveRight();
            m_RoleManage.ShowCurModel();
            ChangeSelectBtn();
            ChangeRoleData();
            UpdateData();
        }
        else if (_obj == btnLeft.gameObject)
        {
            m_RoleManage.MoveLeft();
            m_RoleManage.ShowCurModel();
            ChangeSelectBtn();
            ChangeRoleData();
            UpdateData();
        }
        else if (_obj == btnSelect.gameObject)
        {
            // Selecting changes only the player's chosen model, so only ChangeSelectBtn needs
            // refreshing; levels and costs are unchanged.
            SEHPlayerData sehpd = SEHPlayerData.Instance;
            sehpd.pPlayerModelName = m_RoleManage.GetCurModelName();
            sehpd.Save();
            ChangeSelectBtn();
        }
        else if (_obj == btnMagnet.gameObject)
        {
            // Each upgrade branch passes the player's item count field and the matching level
            // field of this role's level data by ref, so Upgrade changes them in place and then
            // stores the level data back with SetRoleCapacityLevel.
            string curModelName = m_RoleManage.GetCurModelName();
            SEHPlayerData sehpd = SEHPlayerData.Instance;
            RoleCapacityLevelData roleCapacityLevel = sehpd.GetRoleCapacityLevel(curModelName);
            Upgrade(ref roleCapacityLevel, ref sehpd.pMagnet, ref roleCapacityLevel.pMagnetLevel, sehpd.GetRoleMaxLevel(curModelName).maxMagnetLevel,GoodType.Magnet);
        }
        else if (_obj == btnSuper.gameObject)
        {
            string curModelName = m_RoleManage.GetCurModelName();
            SEHPlayerData sehpd = SEHPlayerData.Instance;
            RoleCapacityLevelData roleCapacityLevel = sehpd.GetRoleCapacityLevel(curModelName);
            Upgrade(ref roleCapacityLevel, ref sehpd.pSuper, ref roleCapacityLevel.pSuperLevel, sehpd.GetRoleMaxLevel(curModelName).maxSuperLevel,GoodType.Super);
        }
        else if (_obj == btnDoublePoint.gameObject)
        {
            string curModelName = m_RoleManage.GetCurModelName();
            SEHPlayerData sehpd = SEHPlayerData.Instance;
            RoleCapacityLevelData roleCapacityLevel = sehpd.GetRoleCapacityLevel(curModelName);
            Upgrade(ref roleCapacityLevel, ref sehpd.pDoublePoint, ref roleCapacityLevel.pDoublePointLevel, sehpd.GetRoleMaxLevel(curModelName).maxDoublePointLevel,GoodType.DoublePoint);
        }
        else if (_obj == btnDoubleCoin.gameObject)
        {
            string curModelName = m_RoleManage.GetCurModelName();
            SEHPlayerData sehpd = SEHPlayerData.Instance;
            RoleCapacityLevelData roleCapacityLevel = sehpd.GetRoleCapacityLevel(curModelName);
            Upgrade(ref roleCapacityLevel, ref sehpd.pDoubleCoin, ref roleCapacityLevel.pDoubleCoinLevel, sehpd.GetRoleMaxLevel(curModelName).maxDoubleCoinLevel,GoodType.DoubleCoin);
        }
        else if (_obj == btnMagnetPanel.gameObject)
        {
            // Each tip button shows its own panel and the shared close-tip button.
            btnClosePanel.gameObject.SetActive(true);
            objMagnetPanel.SetActive(true);
        }
        else if (_obj == btnSuperPanel.gameObject)
        {
            btnClosePanel.gameObject.SetActive(true);
            objSuperPanel.SetActive(true);
        }
        else if (_obj == btnDoublePointPanel.gameObject)
        {
            btnClosePanel.gameObject.SetActive(true);
            objDoublePointPanel.SetActive(true);
        }
        else if (_obj == btnDoubleCoinPanel.gameObject)
        {
            btnClosePanel.gameObject.SetActive(true);
            objDoubleCoinPanel.SetActive(true);
        }
        else if (_obj == btnClosePanel.gameObject)
        {
            // Closes all four tips, whichever one was opened.
            btnClosePanel.gameObject.SetActive(false);
            objMagnetPanel.SetActive(false);
            objSuperPanel.SetActive(false);
            objDoublePointPanel.SetActive(false);
            objDoubleCoinPanel.SetActive(false);
        }
        #endregion
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="_rolec">对应角色的级别</param>
    /// <param name="_number">个数</param>
    /// <param name="_level">等级</param>
    /// <param name="_maxLevel">最高等级</param>
    void Upgrade(ref RoleCapacityLevelData _rolec, ref int _number, ref int _level, int _maxLevel, GoodType _goodType)
    {
        /*
        _level是从1开始的，1代表没有升级，直接展示prop[0]就可以了
        */
        string curModelName = m_RoleManage.GetCurModelName();
        // Upgrade needs enough items or an already-maxed level. Example: at level 2 with a maximum
        // of 5, the cost is pLstUpgrade[1]; if that is 6 and the player holds 10, the count drops
        // to 4 and the level rises to 3.
        SEHPlayerData sehpd = SEHPlayerData.Instance;
        // Same config entry 0 that UpdateData uses, so the cost checked here matches the cost
        // shown on the button.
        SEHUpgradeData set = ConfigDataT<SEHUpgradeData>.dataMap[0];
        //升级所需要的数量
        int levelPropNum = set.pLstUpgrade[_level - 1];
        //判断数量是否足够，或已满级
        if (_number >= levelPropNum || _level >= _maxLevel)
        {
            //可以升级
            if (_level < _maxLevel)
            {
                // Spends the cost and raises the level by exactly one per click.
                _number = _number - levelPropNum;
                _level += 1;
            }
            //当前已满级
            if (_level >= _maxLevel)
            {
                // Clamps the level to the maximum. When the button is clicked at maximum level
                // nothing is spent, but the Max overlay is shown, the data is saved and UpdateData
                // runs again.
                _level = _maxLevel;
                //更改按钮——变成满级按钮
                switch (_goodType)
                {
                    case GoodType.Magnet:
                        objMagnetBtnMax.SetActive(true);
                        break;
                    case GoodType.Super:
                        objSuperBtnMax.SetActive(true);
                        break;
                    case GoodType.DoubleCoin:
                        objDoubleCoinBtnMax.SetActive(true);
                        break;
                    case GoodType.DoublePoint:
                        objDoublePointBtnMax.SetActive(true);
                        break;
                }
            }
            // Relies on selectRole having been set by ChangeRoleData during OnShow or navigation.
            selectRole.SetRole(_goodType, _level);
            // Writes the changed level data back for this model before Save persists it.
            sehpd.SetRoleCapacityLevel(curModelName, _rolec);
         
            sehpd.Save();

            //数据更新
            UpdateData();
        }
        else
        {
            // Not enough items: when PublishMentGame returns 0 a NotEnough notice is shown for
            // this item type; otherwise a gift list opens with pack id 14 for DoubleCoin and pack
            // id 12 for every other type.
            if (SystemCaller.Instance.PublishMentGame() == 0)
            {
                ShowNoticePanel _Notice = new ShowNoticePanel();
                _Notice.Init(NoticeType.NotEnough, null, null, _goodType);
            }
            else
            {
                List<int> packIdList = new List<int>();
                if (_goodType == GoodType.DoubleCoin)
                {
                    packIdList.Add(14);
                    UIManager.Instance.GiftClickList(packIdList);
                }
                else
                {
                    packIdList.Add(12);
                    UIManager.Instance.GiftClickList(packIdList);
                }
            }
        }
    }

    /// <summary>
    /// Starts by hiding all three selection images and all four Max overlays, then turns back on
    /// only what the current role's state calls for, so no overlay from the previous role is left
    /// showing.
    /// </summary>
    void ChangeSelectBtn()
    {
        texYetSelectObj.gameObject.SetActive(false);
        texUnlockObj.gameObject.SetActive(false);
        btnSelect.gameObject.SetActive(false);


        objMagnetBtnMax.SetActive(false);
        objSuperBtnMax.SetActive(false);
        objDoublePointBtnMax.SetActive(false);
        objDoubleCoinBtnMax.SetActive(false);

        string curName = m_RoleManage.GetCurModelName();
        // Unlock flags are strings indexed by the role's id; "1" or "2" shows the Unlock image,
        // and any other value shows either the Selected image or the select button, so exactly one
        // of the three is visible.
        string isLock = SEHPlayerData.Instance.pLstPlayerUnLock[m_RoleManage.GetCurID(curName)];
        RoleCapacityLevelData rcld = SEHPlayerData.Instance.GetRoleCapacityLevel(curName);
        //显示满级按钮
        if (rcld.pMagnetLevel >= SEHPlayerData.Instance.GetRoleMaxLevel(curName).maxMagnetLevel)
        {
            objMagnetBtnMax.SetActive(true);
        }
        if (rcld.pSuperLevel >= SEHPlayerData.Instance.GetRoleMaxLevel(curName).maxSuperLevel)
        {
            objSuperBtnMax.SetActive(true);
        }
        if (rcld.pDoublePointLevel >= SEHPlayerData.Instance.GetRoleMaxLevel(curName).maxDoublePointLevel)
        {
            objDoublePointBtnMax.SetActive(true);
        }
        if (rcld.pDoubleCoinLevel >= SEHPlayerData.Instance.GetRoleMaxLevel(curName).maxDoubleCoinLevel)
        {
            objDoubleCoinBtnMax.SetActive(true);
        }
        if (isLock == "2" || isLock == "1")
        {
            texUnlockObj.gameObject.SetActive(true);
        }
        else
        {
            //如果是被选择的对象
            if (SEHPlayerData.Instance.pPlayerModelName == curName)
            {
                texYetSelectObj.gameObject.SetActive(true);
            }
            else
            {
                btnSelect.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the previously shown role before picking the new one, so only one SEHRole display is
    /// active.
    /// </summary>
    void ChangeRoleData()
    {
        if (null != selectRole)
        {
            selectRole.gameObject.SetActive(false);
        }

        // If the model name matches no case, selectRole keeps its previous value and that role is
        // shown again.
        switch (m_RoleManage.GetCurModelName())
        {
            case "1101":
                selectRole = Role1;
                break;
            case "2101":
                selectRole = Role2;
                break;
            case "3101":
                selectRole = Role3;
                break;
            case "4101":
                selectRole = Role4;
                break;
            case "5101":
                selectRole = Role5;
                break;


        }
        string curModelName = m_RoleManage.GetCurModelName();
        string unlock = SEHPlayerData.Instance.pLstPlayerUnLock[m_RoleManage.GetCurID(curModelName)];
        // Here only "0" hides UnlockRoleImage and any other value shows it, while ChangeSelectBtn
        // tests for "1" or "2" instead.
        if (unlock == "0")
        {
            UnlockRoleImage.gameObject.SetActive(false);
        }
        else
        {
            UnlockRoleImage.gameObject.SetActive(true);
        }

        selectRole.gameObject.SetActive(true);
    }

    /// <summary>
    /// The locals shadow the Role1 to Role5 fields and look for direct children named RoleN; the
    /// fields themselves are set in OnCreate from "Up/RoleN".
    /// </summary>
    void InitRole()
    {
        Transform Role1 = this.transform.Find("Role1");
        Transform Role2 = this.transform.Find("Role2");
        Transform Role3 = this.transform.Find("Role3");
        Transform Role4 = this.transform.Find("Role4");
        Transform Role5 = this.transform.Find("Role5");


       
    }
    /// <summary>
    /// 获取服装界面的新手引导
    /// </summary>
    public void SetGuideUseObject(Transform _parent, UIButton.VoidDelegate _vd, GuidePanelType _guidePanelType)
    {
        // Adds the guide callback to onClick alongside the ButtonClick binding made in OnCreate;
        // the update case also hides the double point tip button. Any other guide type does
        // nothing.
        switch (_guidePanelType)
        {
            case GuidePanelType.UpgradePanelUpdate:
                {
                    btnDoublePoint.onClick += _vd;

                    btnDoublePointPanel.gameObject.SetActive(false);

                    break;
                }
            case GuidePanelType.UpgradePanelClose:
                {
                    btnClose.onClick += _vd;

                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 取消新手引导给nowguideBtn起的事件
    /// </summary>
    public void ResetGuideUseObject(UIButton.VoidDelegate _vd, GuidePanelType _guidePanelType)
    {
        // Must be given the same delegate passed to SetGuideUseObject so that the removal matches;
        // the update case shows the double point tip button again.
        switch (_guidePanelType)
        {
            case GuidePanelType.UpgradePanelUpdate:
                {
                    btnDoublePoint.onClick -= _vd;

                    btnDoublePointPanel.gameObject.SetActive(true);

                    break;
                }
            case GuidePanelType.UpgradePanelClose:
                {
                    btnClose.onClick -= _vd;

                    break;
                }
            default:
                break;
        }
    }
}
