// Stand-in for the game's shadow renderer: there is no renderer here, so it draws nothing.
/// <summary>
/// 阴影渲染
/// </summary>
public class RenderShadow
{
    public void OnPostRender()
    {
    }
}
