/// <summary>
/// 层（与物体的layer对应；13、18为可站立的地面层）
/// </summary>
public enum LayerType
{
    /// <summary>
    /// Cast to int to compare with a GameObject's layer index.
    /// </summary>
    Player = 9,
    Obstacle = 10,
    StrikeAI = 21,
    Road = 13,
    RoadTop = 18,
}
