namespace ObmeMex.TinyPNG
{
    /// <summary>
    /// 图片压缩线程（仅作参数类型）
    /// </summary>
    public class TinyPngThread
    {
    }
}
