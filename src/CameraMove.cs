/// <summary>
/// 死亡时镜头的移动方式
/// </summary>
public enum CameraMove
{
    FlySky,
    ColItem,
    ColCar,
}
