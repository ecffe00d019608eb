/// <summary>
/// 日志
/// </summary>
public static class Logger
{
    /// <summary>
    /// Both methods pass the message unchanged to Unity's Debug log.
    /// </summary>
    public static void Log(string msg)
    {
        UnityEngine.Debug.Log(msg);
    }

    public static void Error(string msg)
    {
        UnityEngine.Debug.LogError(msg);
    }
}
