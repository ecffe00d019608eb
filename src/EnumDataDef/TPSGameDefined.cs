/*
 * Declares the game's shared enums, callback interfaces and delegates: game states, character
 * motions, shop, gift and prop ids, guide steps and UI kinds. No type here holds state or runs
 * logic. The types are tied together only by numbers: PropType repeats GoodType's items at 20000
 * higher, and ShopGift reuses EIAPAction's numbers. Casting between these enums, or storing their
 * integers, therefore depends on the values staying put. Global enums sit beside several
 * EnumDataDef blocks, which the compiler merges into one namespace.
 */
using UnityEngine;

/// <summary>
/// None is declared last (6), so an unassigned field of this type reads Up, not None.
/// </summary>
public enum EAiPointDir
{
	Up,
	Down,
	Left,
	Right,
	Left2,
	Right2,
	None,
}

public enum EAudio_UIBtn
{
	None,
	Button,
	Button2
}

/// <summary>
/// Values follow position from None = 0 to GSTest = 14, so inserting a member mid-list renumbers
/// every later one and changes what any stored integer means.
/// </summary>
public enum EGameState
{
	None,
	GSMain,
    GSLoading,
    GSSelect,
	GSGame,
	GSG2B,
	GSBattleSpace,
	GSB2G,
    GSEndless,
    GSE2B,
    GSB2E,
    GSLottery,
    GSG2L,
    GSL2G,
    GSTest,
}

public enum EGameStateMessage
{
	None,
	Bomb,
}

public enum EGameBeginStatus
{
	Wait,
	RunAI,
	DestoryAI,
	RotPlayer,
	MoveCamera,
}

/// <summary>
/// The first member is 0, so an unassigned value reads as Excavateing rather than NoExcavate.
/// </summary>
public enum ExcavateType
{
	Excavateing,   //正在挖掘
	ExcavateFinsh,  //挖掘完成
	NoExcavate,  //未开启挖掘
}

public enum EPATHING_TYPE
{
	None,
	Climb,
}

/// <summary>
/// Numbered by position, None = 0 through Reborn = 20.
/// </summary>
public enum ECharacterMotion
{
	None,

	Born,
	Stand,
	Run,
	Ropeing,
	Jump,
	Drop,
	Jump2nd,
	Drop2nd,
	SwimmingDrop,
	SwimmingRise,
	ElasticWall,
	ElasticWallJump,
	ElasticBed,
	Slide,
	Climb,
	Die,
	Win,
	LeftWall,
	RightWall,
	Reborn,
}
/// <summary>
/// OnHPChange passes both the resulting HP and the change, so an implementer gets the delta without
/// keeping the previous value itself.
/// </summary>
public interface ICharacterMotion
{
	void OnMotionEnter( ECharacterMotion motion );
	void OnMotionLeave( ECharacterMotion motion );
	void OnHPChange( int currentHP, int increment );
	void Invincible( bool invincible );
	// 调用DropOnGround代表Character已经处于地图表面
	void OnDropOnGround();
	void OnChangeToFly( bool fly );
}

public interface IFSM
{
	void Enter();
	void Execute();
	void Exit();
}

/// <summary>
/// Success is 0, so an unassigned result reads as Success.
/// </summary>
public enum EHttpResultType
{
	Success,
	Fail,
	Retry,
}

public interface IHttpRequest
{
	/// <summary>
	/// Along with the outcome it receives the HttpRequest itself, which lets one implementer handle
	/// several requests through a single method.
	/// </summary>
	void OnHttpRequestDone( EHttpResultType type, HttpRequest request );
}

/// <summary>
/// Each of the three hooks receives the EInputKey concerned, so one implementer can serve every
/// key.
/// </summary>
public interface IInputControl
{
	void OnKeyDown( EInputKey key );
	void OnKeyPress( EInputKey key );
	void OnKeyUp( EInputKey key );
}

public interface IPause
{
    void OnAppGlobalPause( bool pause );
}

public interface IPurchase
{
    void onPurchaseSuccessed(int type); // 0 金币 1钻石
    void onPurchaseFailed();
}

public enum EDieType
{
	Stop,
	Fly,
}

public interface IUIShaker
{
	void DoShake( Vector3 shakeRange );
}
public interface IProp
{
    void PropDetailInfo(DLPropTotalInfo val);
}

public interface IRefreshPlayerData
{
    void Refresh();
}
public enum EBlowFlyStatue
{
    Jump,
    Fly,
}
public enum EFlySkyStatue
{
    None,
    Jump,
    Fly,
    Down,
}
/// <summary>
/// Coin through Role2 are 1 to 10 here and 20001 to 20010 in PropType, so for these items PropType
/// equals GoodType plus 20000 (Hoe: 8 and 20008).
/// </summary>
public enum GoodType
{
    Null = 0,
    Coin = 1,
    Diamond = 2,
    Magnet = 3,
    DoublePoint = 4,
    Super = 5,
    DoubleCoin = 6,
    re = 7,
    Hoe = 8,
    Role1 = 9,
    Role2 = 10

}

/// <summary>
/// No member is 0, so default(EIAPCODE_TYPE) is an unnamed value.
/// </summary>
public enum EIAPCODE_TYPE
{
    Regular = 1000, // 固定类型
    Regular_A = 1001, // 固定类型A
    Regular_B = 1002, // 固定类型B
    Regular_C = 1003, // 固定类型C
    Dynamic = 2000, // 动态类型
}

/// <summary>
/// Values 4 to 16 equal those of the parallel ShopGift members (CoinTinyPackage and CoinSmallGift
/// are both 4, NovicePackage and NoviceGift both 16), so an integer cast into either enum lands on
/// the matching name.
/// </summary>
public enum EIAPAction
{
    Nothing = 0,
    /* 固定模式 */
    ReBornPackage = 1,//锤子一元礼包     按钮购物的标号对应为ItemID
    ExcavatePackage = 2,//锄头三元礼包     按钮购物的标号对应为ItemID
    GetDoublePackage = 3,//双倍收益十元礼包 可产生双倍礼包的用户行为堆积  按钮购物的标号对应为ItemID
    CoinTinyPackage = 4,//小型金币礼包
    CoinHugePackage = 5,//大型金币礼包
    DiamondTinyPackage = 6,//小型钻石礼包
    DiamondHugePackage = 7,//大型钻石礼包
    LuxuryPackage = 8,//豪华装扮礼包 可产生豪华装扮礼包的用户行为堆积  按钮购物的标号对应为ItemID
    HonorablePackage = 9,//尊贵装扮礼包 可产生尊贵装扮礼包的用户行为堆积  按钮购物的标号对应为ItemID
    RothRogerPackage = 10,//罗杰装扮礼包
    EdwardPackage = 11,//爱德华装扮礼包
    FragmentPackage = 12,//残片礼包  按钮购物的标号对应为ItemID
    SEHWelfarePackage = 13,//巅峰模式武功震八方礼包
    RunningPackage = 14,//底裤礼包
    FirstRechargePackage = 15,//首冲礼包
    NovicePackage = 16,//新手礼包
}

// 购买物品的类型
public enum EPurchaseItemType
{
    None,       // 默认不支持
    Money,      // 支持钻石和金币购买
    Item,       // 支持道具购买，如锤子
    Level,      // 支持等级购买，如角色升级，等级开启
}
/// <summary>
/// Returns an IEnumerator, the type Unity's StartCoroutine accepts, and takes all its arguments
/// through one ParamTable.
/// </summary>
public delegate System.Collections.IEnumerator MonoCoroutine( ParamTable table );

public enum NoticeType
{
    Out,            // 退出
    NotEnough,      // 余额不足
    Purchase,       // 直接购买，永久购买
    SignedIn,       // 登陆
    Multiply,       // 倍数购买
    WeChatGetGift,          // 第一次拿微信礼包
    WeChatGetAgain,       // 第二次领
    Confirm,//点击确认
    ADT,//测试
}
/// <summary>
/// The two timer delegates share a signature but are distinct types, so an instance of one can't be
/// assigned to a variable of the other without wrapping it.
/// </summary>
public delegate void OnTimeFinishCallBack(ParamTable pt);
public delegate void OnTimeIntervalCallBack(ParamTable pt);

public enum EGameMode
{
    UI,             //界面
    NormalGame,     //全力冲刺模式
    EndlessGame,    //生死时速模式
}

/// <summary>
/// Explicit values restart the numbering, so the order of declaration is not the numeric order.
/// None through LevelPanel run 0 to 13, the mining steps 18 to 23 and the upgrade steps 14 to 17,
/// and EndPanel is 24. Each value from 0 to 24 is used once. A member inserted after LevelPanel,
/// MineralClose or UpgradePanelClose would take 14, 24 or 18, numbers already in use, and C# allows
/// that without a warning.
/// </summary>
public enum GuidePanelType
{

    None,//无教程

    #region 新手教程
    FirstGame,       //新手教程引导
    SlideLeftGuide,    //左滑教学（新手）
    SlideRightGuide,    //右滑教學（新手）
    SlideUpGuide,    //上滑教學（新手）
    SlideDownGuide,    //下滑教學（新手）
    #endregion

    #region 全局强制引导
    RevivePanel,       //复活强制引导

    SettlementPanel,        // 结算界面提示
    GoonMainPanel,          // 点击翻出继续游戏主界面动画
    #endregion

    #region 功能界面上的强制引导   任务 升级 挖矿

    //任务强引导
    MainGuideTask,      //主界面任务强引导
    TaskPanel,          //任务说明界面强引导
    TaskClose,          //关闭任务界面强引导

    //升级强引导
    MainGuideLevel,     //主界面升级强引导
    LevelPanel,         //升级说明界面强引导

    //挖矿指引
    MainGuideMineral = 18,    //主界面挖矿引导
    MineralPanel,       //挖矿介绍 
    MineralWait,        //挖矿等待时间界面
    MineralGain,        //挖矿获得界面

    MineralGet,         //领取
    MineralClose,        //领完关闭挖矿界面强引导
    #endregion

    #region 升级界面引导
    //升级界面引导
    MainGuideUpgrade = 14,       //升级界面引导
    UpgradePanelTip,        //升级界面图标上面指引
    UpgradePanelUpdate,		//升级界面点击升级指引
    UpgradePanelClose,		//升级界面关闭按钮
    #endregion

    #region 结算界面引导
    ////结算界面引导
    EndPanel = 24,
    #endregion
}

/// <summary>
/// Receive is 0 and is the value of an unassigned field.
/// </summary>
public enum MissionType
{
    Receive,
    Finsh,
    NoFinsh,
}

/// <summary>
/// GetMore has no explicit value and follows MiningNow, so it is 20013.
/// </summary>
public enum PropType
{
    Coin = 20001,
    Diamond = 20002,
    Magnet = 20003,
    DoublePoint = 20004,
    Super = 20005,
    DoubleCoin = 20006,
    re = 20007,
    Hoe = 20008,
    Role1 = 20009,
    Role2 = 20010,
    reNow = 20011,
    MiningNow = 20012,
    GetMore
}

namespace EnumDataDef
{
    /// <summary>
    /// Declared inside EnumDataDef, so code outside that namespace needs the import or a qualified
    /// name, unlike the global enums in this file.
    /// </summary>
    public enum MSAnimState
    {
        None,
        Normal,
        TurnLeft,
        TurnRight,
        Idle,
        Drive,
        Crash,
        SprintStart,
        JumpStart,
        Die,
    }
}

/// <summary>
/// Shares many names with EPlayerAnimator but not their numbers. That enum starts Run at 0 and adds
/// LMove and RMove, so Jump is 2 here and 1 there, and Die1 is 5 here and 6 there. A conversion
/// between the two has to go by name, not by cast.
/// </summary>
public enum ESEHCharacterMotion
{
    None,

    Run = 1,
    Jump = 2,
    Roll = 3,
    RollDrop = 4,
    Die1 = 5,
    Die2 = 6,
    Die3 = 7,
    Die4 = 8,
    Drop = 9,
    Hurt = 10,
    Hurt1 = 11,
    HeadBack1 = 12,
    WaveHand=13,
    BlowFly=14, 

}

/// <summary>
/// Has no Die3, Die4 or BlowFly, so some ESEHCharacterMotion values have no counterpart here.
/// </summary>
public enum EPlayerAnimator
{
    Run = 0,
    Jump = 1,
    Roll = 2,
    RollDrop = 3,
    LMove = 4,
    RMove = 5,
    Die1 = 6,
    Die2 = 7,
    Drop = 8,
    Hurt = 9,
    Hurt1 = 10,
    HeadBack1 = 11,
    WaveHand = 12,
}

public enum SEHEffectType
{
    UI,
    Game,
}
public enum SEHGiftType
{
    Null,
    A,
    B,
    C,
    D,
    E,
    Free,
}

/// <summary>
/// Not in numeric order. RothRoger = 10 and Edward = 11 come after NoviceGift = 16, and
/// BronzeBigGift, GoldenBigGift and SuperEnergy continue from Support2 as 19, 20 and 21. Values 1
/// to 3 are unused.
/// </summary>
public enum ShopGift
{
    Null,
    CoinSmallGift = 4,
    CoinBigGift = 5,
    DiamondsSmallGift = 6,
    DiamondsBigGift = 7,
    LuxuryGift=8,
    HonorableGift=9,
    FragmentGift = 12,
    SEHWelfareGift=13,
    RunningGift=14,//只适用于关卡
    FirstRechargeGift=15,
    NoviceGift=16,//只适用于关卡

    RothRoger = 10,//罗杰zb
    Edward = 11,//爱德华zb


    Support1=17,//开发者支援---60块
    Support2=18,//开发者支援---30块 
    BronzeBigGift,
    GoldenBigGift,
    SuperEnergy,

}
public enum ShopItem
{
    Role,
    Gift,
    Gold,
}
/// <summary>
/// Starts at 1, so 0 is unnamed.
/// </summary>
public enum SigninItem
{
    Coin = 1,
    Diamonds = 2,
    MagentDebris = 3,
    PointDebris = 4,
    SuperDebris = 5,
    CoinDebris = 6,
}
public enum UIButtonDotMode
{
    Using = 1,  // 正在使用
    Get = 2,    // 获得道具
    Stronger = 3,
}
// 使用场景
public enum UseInScope
{
    /// <summary>
    /// The only member; being 1, it leaves an unassigned field at the unnamed value 0.
    /// </summary>
    UIScope = 1,    // 用于UI界面
}

namespace EnumDataDef
{
    /// <summary>
    /// Normol is 0 and is what an unassigned field holds.
    /// </summary>
    public enum GameSpaceStateInfo
    {
        Normol,
        BattleSpace,
        EndLessSpace
    }

    public enum DeadType
    {
        FrontColliderDead,//前方碰撞死
        OutOfRoadDead,//离开道路死
        HpLessDead,//血减少死
    }
    /// <summary>
    /// Numbered by position, Nagative = 0 through CharacterXiaodaidai = 25, so reordering or
    /// inserting changes stored values.
    /// </summary>
    public enum GiftState
    {
        Nagative,
        PassSelectUIGfit1,//选择界面关卡礼包1
        PassSelectUIGfit2,//选择界面关卡礼包2
        PassWinBronzeGift,//通关得铜趴熊
        PassWinSilverGift,//通关得银趴熊
        PassWinGoldGift,//通关得金趴熊
        PassWinUnFreeGift,//通关得不免费趴熊
        DailySignGift,//签到趴熊
        CharacterUIFirstOpenGfit,//角色界面第一次打开的趴熊
        PetUIFirstOpenGift,//宠物界面第一次打开的趴熊
        FirstPassPropGift,//通过第一关时候，第一个道具购买礼包
        FirstPassPropSecondGift,//通过第一关时候，第二个道具购买礼包
        SecondPassPropGift,//通过第二关时候，第一个道具购买礼包
        SecondPassPropSecondGift,//通过第二关时候，第二个道具购买礼包
        ThirdPassPropGift,//通过第三关时候，第一个道具购买礼包
        ThirdPassSecondPropGift,//通过第三关时候，第二个道具购买礼包
        FourthPassPropGift,//通过第四关时候，第一个道具购买礼包
        FourthPassPropSecondGift,//通过第四关时候，第二个道具购买礼包
        DiamondAndGiftUnEnough,//钻石礼包都不足礼包
        ThirdPassFirstWinGift,//第三关，第一次获得胜利礼包
        EnterSecondPassGift,//进入第二关礼包
        MaxLevelUpGift,//第五等及过五等后升级礼包
        CharaterFeiFei,//通过第五关后，第一次选择菲菲礼包
        CharaterChaorenqiang,//通过第五关后，第一次选择超人枪礼包
        CharacterBobi,//通过第五关后，第一次选择趴噼礼包
        CharacterXiaodaidai,//通过第五关后，第一次选择小呆呆礼包
    }
}

/// <summary>
/// After the explicit None = 0 the keys count on as Left 1, Right 2, Jump 3 and Stop 4.
/// </summary>
public enum EInputKey
{
	None = 0,

	Left,
	Right,
	Jump,
	Stop,
}
namespace EnumDataDef
{
    /// <summary>
    /// Only Shield, Magnet and Sprint have small values (1 to 3); the rest are five-digit ids with
    /// gaps, and no member is 0.
    /// </summary>
    public enum MSPropName
    {
        Shield = 1,
        Magnet = 2,
        Sprint = 3,
        ARPoint = 20023,
        Coin = 20026,
        Energy = 20111,
        Finish = 20115,
        Start = 20116,
        StartBoss = 20117,
        FinishBoss = 20118,
        GasStation = 20119,
        CalRoadStart = 20120,
        CalRoadStop = 20121,
        CalRoadRestart = 20122,
    }
    /// <summary>
    /// CycleRole = 2 is explicit and the later members count on from it, so UseForCycle is 3 and
    /// ProgramRoadRandom is 11.
    /// </summary>
    public enum MSRoadType
    {
        None = 0,
        Normal = 1,
        CycleRole = 2,
        UseForCycle,
        ForeverCycle,
        StartBreakCycle,
        InGameBreakCycle,
        SuperA,
        SuperB,
        GASRoad,
        ProgramRoad,
        ProgramRoadRandom, 
    }

    /// <summary>
    /// MSShopPage, XCShopPage and DLShopPage all use 1 for gifts and 2 for roles, but differ from 3
    /// up (props here, money in XCShopPage), so a page number is meaningful only with its enum.
    /// </summary>
    public enum MSShopPage
    {
        GiftPage = 1,           // 礼包
        RolePage = 2,           // 角色
        PropPage = 3,           // 道具
        PowerPage = 4,          // 体力
    }
    public enum PackageJumpState
    {
        Normal,
        GameOver,

    }
    public enum ReBornState
    {
        NoFree,
        Free,
    }
    /// <summary>
    /// Values are grouped by tens (51–54, 61–68, 71–74, 81–86, 91–93, 101–104); no member is 0.
    /// </summary>
    public enum ShopDetailNumType
    {
        FiveReborn = 51,//五月礼包  复活
        FiveShield = 52,//五月礼包  护盾
        FiveFood = 53,//五月礼包  体力
        FiveLevel = 54,//五月礼包  闹钟

        SixSuperDiamond = 61,//六月礼包  钻石礼包  达到点数钻石可以领奖
        SixGGPackage = 62,//六月礼包  GG礼包  达到点数GG可以领奖
        SixMonkeyPackage = 63,//六月礼包  猴子礼包  达到点数猴子可以领奖
        SixPetPackage = 64,//六月礼包  宠物礼包  达到点数宠物可以领奖
        SixSuperManPackage = 65,//六月礼包  超人礼包  达到点数超人可以领奖
        SixFeiFeiPackage = 66,//六月礼包  FeiFei礼包  达到点数FeiFei可以领奖
        SixStupidPackage = 67,//六月礼包  小呆呆礼包  达到点数小呆呆可以领奖
        SixTeacherPackage = 68,//六月礼包  教授礼包  达到点数教授可以领奖

        SevenTeacherPackage = 71,//七月礼包  教授礼包  进入黄金段位可以领奖
        SevenGGPackage = 72,//七月礼包  GG礼包  进入铂金段位可以领奖
        SevenSuperManPackage = 73,//七月礼包  超人礼包  进入钻石段位可以领奖
        SevenMonkeyPackage = 74,//七月礼包   猴子段位礼包  进入大师段位可以领奖

        EightFire1 = 81,//八月礼包 1火 礼包   每日前十名可获得 数量为8
        EightFire2 = 82,//八月礼包 2火 礼包   每日前十名可获得
        EightFire3 = 83,//八月礼包 3火 礼包   每日前十名可获得
        EightFire4 = 84,//八月礼包 4火 礼包   每日前十名可获得
        EightFire5 = 85,//八月礼包 5火 礼包   每日前十名可获得
        EightFire6 = 86,//八月礼包 6火 礼包   每日前十名可获得

        NnineCopperStarAward=91,//九月礼包    铜3端     领取张数为3
        NineSilverStarAward=92,//九月礼包    银2端
        NineGoldStarAward=93,//九月礼包    金2段


        TenFireFree = 101,//十月礼包   免费
        FireFreeTwo = 102,//十月礼包   免费2
        FireFreeThree = 103,//十月礼包   免费3
        PinkDogFireFree=104,//娃娃收集    免费
    }

    /// <summary>
    /// Physic = 1 starts the count, so Gold, Diamond and Gift are 2, 3 and 4.
    /// </summary>
    public enum ShopPage
    {
        Physic = 1,             // 体力界面
        Gold,                   // 金币界面
        Diamond,                // 钻石界面
        Gift,                   // 礼包界面
    }
    /// <summary>
    /// Normal is 0 and is the kind an unassigned field holds.
    /// </summary>
    public enum EUI_TYPE
    {

        Normal,  // 普通UI窗口       
        Modal,   // 框
        Tips,   // 弹出的提示信息 比如  “钻石不足,花坑爹是不是”，    通过5个最新消息的队列显示最新的消息
    }
    /// <summary>
    /// None is last (14), so an unassigned TipType reads Confirm, not None.
    /// </summary>
    public enum TipType
    {
        Confirm,    // 确认
        Cancle,     // 取消
        ConfirmCancle,  // 确认取消
        Quit,   // 退出
        LockRole,   // 角色没有解锁
        EndlessMode,  // 生死时速模式
        UnAwake,
        Stupid,     // 小呆呆体验
        DailyHad,//每日充值
        Congratulation,  //  祝贺
        HadGet,//已领取
        Activity, //领取活动物品
        GameInsideBackQuit,    // 游戏过程中，物理退出
        BuyCancel,//提示取消购买
        None,
    }
    public enum XCShopPage
    {
        GiftPage = 1,           //礼包
        RolePage = 2,           // 角色
        MoneyPage = 3,          //商城 金币钻石
        PowerPage = 4,          //体力
        ItemPage = 5,           //商品
    }
}

/// <summary>
/// forest is 0, the style an unassigned field holds.
/// </summary>
public enum ESceneStyle
{
    forest,
    universe,
    desert
}
namespace EnumDataDef
{
    /// <summary>
    /// One is 0 and Seven is 6, so a day count starting at 1 is one above these values; Cycle and
    /// Flag are 7 and 8.
    /// </summary>
    public enum Daily
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Cycle,
        Flag
    }
    /// <summary>
    /// Runs 20001 to 20030 without gaps, then jumps to 20105–20107. Its numbers overlap PropType's
    /// (20001 is ownshield here and Coin there), so a bare integer doesn't show which enum it came
    /// from.
    /// </summary>
    public enum DLPropDataName
    {
        ownshield = 20001,
        ownmagnet = 20002,
        ownsprint = 20003,
        owngold = 20004,
        owndiamond = 20005,
        ownenergy = 20006,
        ownboxstar = 20007,//开箱子的物品
        sdkPayment = 20008,//sdk充值 加的物品 钻石
        ownTotem = 20009,
        u = 20010,
        ownfreereborn = 20011,
        ownAward = 20012,
        ownPhoneBill = 20013,
        q = 20014,
        ownEgg = 20015,
        phone10Bill = 20016,
        phone30Bill = 20017,
        phone50Bill = 20018,
        phone100Bill = 20019,
        ownDoll = 20020,
        jingdong300Bill = 20021,
        jingdong1000Bill = 20022,
        h = 20023,
        g = 20024,
        f = 20025,
        e = 20026,
        d = 20027,
        c = 20028,
        b = 20029,
        a = 20030,

        prop_YellowStar = 20105,
        prop_OrangeStar = 20106,
        prop_BlueStar = 20107,
    }
    /// <summary>
    /// Starts at 1, so 0 is unnamed.
    /// </summary>
    public enum DLActivityPage
    {
        Activity01 = 1,//免费领取
        Activity02 = 2,//兑换
        Activity03 = 3,//赠送B
        Activity04 = 4,//赠送V
        Activity05 = 5,//集齐
    }
    /// <summary>
    /// Ids run 1 to 14 with no 0 member.
    /// </summary>
    public enum EndlessTaskType
    {
        MonsterKill = 1,           // 破坏怨灵数量
        Jump = 2,                         // 跳跃次数
        DoubleJump = 3,             // 二段跳跃次数
        MagnetCnt = 4,               // 磁铁使用次数
        GrowBigCnt = 5,             // 变大道具使用次数
        SprintCnt = 6,               // 加速道具使用次数
        ObDestroy = 7,               // 敲破石头次数
        Bouns = 8,                       // 通过boss箱子次数
        BalloonGain = 9,           // 获得气球的数量
        Distance = 10,                 // 跑酷距离
        GoldenStar = 11,             // 获得金色星光的数量
        SilverStar = 12,             // 获得银色星光的数量
        CopperStar = 13,             // 获得铜色星光的数量
        Score = 14,                       // 比分
    }

    public enum GameBattleSpaceInfo
    {
        CommonMonster = 0,
        ChallengeBoss = 1,
    }

    /// <summary>
    /// Explicit ids with gaps, roughly grouped by number (3002–3110, 3120–3126, 3201–3215); no
    /// member is 0.
    /// </summary>
    public enum GameOtherInfo
    {
        KillMaster = 3002,//杀死陨石后显示的文字
        LessBlood = 3011,//血减少
        RoleDeath = 3021,//角色死亡
        PropUpdate = 3031,//是否更新为一个新的道具
        RunDistance = 3040,//跑的距离条
        RoleAppear = 3041,           // 角色出现
        BounsGroup = 3081,//箱子箭头的显示移除
        BossAppear = 3090,//是否创建boss
        BossHd = 3100,//boss血减少
        BossDead = 3101,//boss死亡
        TaskAppear = 3110,//成就出现

        ModeBarInfo = 3120,         // 游戏模式(比如全力冲刺模式条对应信息)
        BarInfo = 3121,         //加载条
        TaskInfo = 3122,
        PropInfo = 3123,
        FirstBarInfo = 3125,//第一个条的信息
        SecondBarInfo = 3126,//第二个条的信息


        ScoreOb = 3201,
        SilverStarOb = 3202,
        GoldStarOb = 3203,
        KillMasterOb = 3204,
        DestroyOb = 3208,
        GoldCoinOb = 3213,
        BalloonOb = 3214,
        SilverCoinOb = 3215,

    }
}

namespace ObmeMex.TinyPNG
{
    public delegate void TinyPNGCallback();

    /// <summary>
    /// Unlike TinyPNGCallback, which takes nothing, this passes the TinyPngThread instance to the
    /// callee.
    /// </summary>
    public delegate void TinyPNGThreadCallback( TinyPngThread thread );

}

namespace UGUI.Tween
{
    /// <summary>
    /// Reverse and Forward are -1 and 1 around Toggle = 0, so the sign tells the two directions
    /// apart; Stop = 2 lies outside that range.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
        Stop = 2
    }
}
/// <summary>
/// UnityEngine also defines an AudioType. A type declared in the global namespace is found before
/// one imported by a file-level using directive, so a plain AudioType in such files names this
/// enum.
/// </summary>
public enum AudioType
{
    BgMusic,
    Sound,
}
namespace EnumDataDef
{
    

    /// <summary>
    /// NULL is 0 and is what an unassigned field holds.
    /// </summary>
    public enum GoodItemType
    {
        NULL,
        Prop,
        Role,
        Gold,
        Diamond,
        Key,
        Material,
    }

    public enum DLShopPage
    {
        GiftPage = 1,           // 礼包
        RolePage = 2,           // 角色
        PropPage = 3,           // 道具
        EnergyPage = 4,          // 体力
        /// <summary>
        /// Has no explicit value, so it follows EnergyPage as 5.
        /// </summary>
        WeiXinPage,//微信支付
    }
    
   

}
