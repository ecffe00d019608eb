using System.Collections.Generic;

/// <summary>
/// 关卡数据
/// </summary>
public class PassData : ConfigDataT<PassData>
{
    /// <summary>
    /// 配置文件路径
    /// </summary>
    const string CONFIG_PATH = "Data/XML/DLXML/DLPassData";
    /// <summary>
    /// CONFIG_PATH is private by default, so this public static readonly field is the only way the
    /// path is exposed outside the class.
    /// </summary>
    public static readonly string fileName = CONFIG_PATH;
    /// <summary>
    /// No list or dictionary property has an initializer and this constructor sets nothing, so any
    /// collection the data leaves unset stays null and needs a check before use.
    /// </summary>
    public PassData()
    {
    }
    public int BattleSpaceId { get; set; }
    public int MapId { get; set; }
    /// <summary>
    /// 困难模式挂机伤害
    /// </summary>
    public int HangHarm { get; set; }
    /// <summary>
    /// 活动获胜奖励
    /// </summary>
    public int passRewards { get; set; }
    /// <summary>
    /// 医院疾走速度
    /// </summary>
    public int RunRate { get; set; }
    /// <summary>
    /// 多个模式飞行位置
    /// </summary>
    public Dictionary<int, int> gameMode { get; set; }
    /// <summary>
    /// 死亡后飞行为
    /// </summary>
    public Dictionary<int, int> dieFly { get; set; }
    /// <summary>
    /// 过关2星条件描述
    /// </summary>
    public string star2Content { get; set; }
    /// <summary>
    /// 过关3星条件描述
    /// </summary>
    public string star3Content { get; set; }
    /// <summary>
    /// 关卡背景音乐
    /// </summary>
    public string BGMusic { get; set; }
    /// <summary>
    /// 是否判断2星条件
    /// </summary>
    public int twoStar { get; set; }
    /// <summary>
    /// 达成2星条件的具体值
    /// </summary>
    public int twoStarValue { get; set; }
    /// <summary>
    /// 是否判断3星条件
    /// </summary>
    public int threeStar { get; set; }
    /// <summary>
    /// 达成3星条件的具体值
    /// </summary>
    public int threeStarValue { get; set; }
    /// <summary>
    /// 主要奖励   
    /// </summary>
    public List<int> mainAward { get; set; }
    /// <summary>
    /// 主要奖励  ---可选奖励
    /// </summary>
    public List<int> selectAward { get; set; }
    /// <summary>
    /// 挑战失败奖励
    /// </summary>
    public List<int> failureAward { get; set; }
    /// <summary>
    /// 跳楼获得奖励
    /// </summary>
    public List<int> fallAward { get; set; }
    /// <summary>
    /// 开启条件
    /// </summary>
    public List<int> beforePass { get; set; }
    /// <summary>
    /// 暂时无用
    /// </summary>
    public List<int> starAward { get; set; }
    /// <summary>
    /// 首次挑战奖励
    /// </summary>
    public List<int> free1Award { get; set; }
    public List<int> free2Award { get; set; }
    /// <summary>
    /// 关卡位置
    /// </summary>
    public int PositionX { get; set; }
    /// <summary>
    /// 关卡位置
    /// </summary>
    public int PositionY { get; set; }
    /// <summary>
    /// 主城上环境资源ID
    /// </summary>
    public int AppEnv { get; set; }
    /// <summary>
    /// 小车出车数量
    /// </summary>
    public int NormalCarCount { get; set; }
    /// <summary>
    /// 冲刺车出车数量
    /// </summary>
    public int SprintCarCount { get; set; }
    /// <summary>
    /// 小车速度
    /// </summary>
    public float NormalCarDelta { get; set; }
    /// <summary>
    /// 冲刺车速度
    /// </summary>
    public float SprintCarDelta { get; set; }
    /// <summary>
    /// 冲刺车持续时间
    /// </summary>
    public float SprintTime { get; set; }
    /// <summary>
    /// 车辆出行距离
    /// </summary>
    public float CarForwordDistance { get; set; }
    /// <summary>
    /// 车辆出现的间隔  时间
    /// </summary>
    public int CarSpace { get; set; }
    /// <summary>
    /// The car fields from NormalCarCount to here repeat MSRoadData by name and type. Keep both in
    /// step when one changes.
    /// </summary>
    public int CarScoreAddition { get; set; }
    /// <summary>
    /// 随机禁用任务
    /// </summary>
    public List<int> DisableTaskID { get; set; }
    /// <summary>
    /// 随机可用任务
    /// </summary>
    public List<int> UseTaskID { get; set; }
    /// <summary>
    /// 活动目标   库id  值
    /// </summary>
    public Dictionary<int, int> TaskData { get; set; }
    /// <summary>
    /// 活动目标掉落物  10006
    /// </summary>
    public Dictionary<int, int> TaskDataMax { get; set; }
    /// <summary>
    /// 活动目标掉落物  掉落的比例
    /// </summary>
    public Dictionary<int, int> TaskDataRatio { get; set; }
}
