/// <summary>
/// 创建时间: 2022-11-15 09:47:57
/// 代码作用: 奖励内容
/// </summary>
public class GoodsStruct : AbstractStruct
{
    /// <summary>
    /// Explicit parameterless constructor; id and num stay 0 until set.
    /// </summary>
    public GoodsStruct() { }

    /// <summary>
    /// 物品ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    public int num { get; set; }
}
