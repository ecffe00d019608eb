/// <summary>
/// 网络请求时挡住点击的遮罩
/// </summary>
public class UipBlock : UIBoxBase
{
}
