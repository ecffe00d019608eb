/// <summary>
/// 修路图标数据
/// </summary>
public class MSRoadData : ConfigDataT<MSRoadData>
{
    /// <summary>
    /// Relative path with no file extension, in the same MSXML folder as the role and task tables.
    /// Moving the XML file means changing this string.
    /// </summary>
    public static readonly string fileName = "Data/XML/MSXML/MSRoadData";
    public MSRoadData()
    {
    }
        /// <summary>
        /// 道路类型
        /// </summary>
        public int TypeRoad { get; set; }
        /// <summary>
        /// 父节点类型
        /// </summary>
        public int FatherRoad { get; set; }
        /// <summary>
        /// 最小随机范围
        /// </summary>
        public int RandomMin { get; set; }
        /// <summary>
        /// 最大随机范围
        /// </summary>
        public int RandomMax { get; set; }
        /// <summary>
        /// 刷车出车周期秒
        /// </summary>
        public int CycleTime { get; set; }
        /// <summary>
        /// 不刷车周期
        /// </summary>
        public int NoCarCreate { get; set; }
        /// <summary>
        /// 小车循环路线
        /// </summary>
        public int RoadPath { get; set; }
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
        /// 车辆出现的间隔
        /// </summary>
        public int CarSpace { get; set; }
        /// <summary>
        /// NormalCarCount through CarScoreAddition match the same fields in PassData by name and
        /// type, so rename or retype both together.
        /// </summary>
        public int CarScoreAddition { get; set; }
}
