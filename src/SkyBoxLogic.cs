// Stand-in for the sky box renderer: there is no renderer here, so setting the sky's material draws nothing.
/// <summary>
/// 天空盒
/// </summary>
public class SkyBoxLogic
{
    public void SetSkyMaterial()
    {
    }
}
