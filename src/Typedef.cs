/// <summary>
/// 定义文件名
/// </summary>
public class AudioNameDef
{
    /// <summary>
    /// Constant names need not match their string values: Coin is item_get0, while item_get is a
    /// separate constant.
    /// </summary>
    public const string Coin = "item_get0";
    /// <summary>
    /// CharacterDrop and luodi hold the same string, so both name one clip.
    /// </summary>
    public const string CharacterDrop = "luodi";
    public const string CharacterBeHit = "hurt";
    public const string ElasticBed = "tanchuang";
    public const string SceneGiftPack = "changjinglibao";
    public const string item_bouns = "item_bouns";
    public const string item_get = "item_get";
    /// <summary>
    /// Shield and Magent hold Continued and Continued2, values unrelated to their constant names.
    /// </summary>
    public const string Shield = "Continued";
    public const string Magent = "Continued2";
    public const string jump = "jump";
    public const string luodi = "luodi";
    public const string xiahua = "xiahua";
    public const string jisuan = "jisuan";
    public const string UIlose = "lose";
    public const string wakuangbeijing = "wakuangbeijing";
    public const string jiesuanbeijing = "jiesuanbeijing";
    /// <summary>
    /// Background through Background5 differ only by a numeric suffix; the first has none.
    /// </summary>
    public const string Background = "background";
    public const string Background2 = "background2";
    public const string Background3 = "background3";
    public const string Background4 = "background4";
    public const string Background5 = "background5";
    public const string AwaitPanel = "gameOpenning";
}

public class EffectNameDef
{
    /// <summary>
    /// Values are numeric strings except GetHoe, which carries a prefix; they are strings, so
    /// numeric use needs parsing.
    /// </summary>
    public const string Faint = "10009";
    public const string Shield = "20003";
    public const string EatCoin = "20005";
    public const string DoubleCoin = "20004";
    public const string Fog = "10012";
    public const string GetHoe = "UI_20007";
}
