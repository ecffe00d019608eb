/// <summary>
/// 界面间传递的数据基类
/// </summary>
public class AbstractStruct
{
}
