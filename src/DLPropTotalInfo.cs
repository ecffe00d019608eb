/// <summary>
/// 道具总信息（仅作参数类型）
/// </summary>
public class DLPropTotalInfo
{
}
