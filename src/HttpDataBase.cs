/// <summary>
/// 网络数据包基类
/// </summary>
public class HttpDataBase
{
}
