/// <summary>
///PetSkillData_
/// </summary>
public class PetSkillData : ConfigDataT<PetSkillData>
{
    private const string CONFIG_PATH = "Data/XML/PetSkillData";
    public static readonly string fileName;

    /// <summary>
    /// Sets fileName once, before its first read. Because the field is readonly, no later code can
    /// point the table at another path.
    /// </summary>
    static PetSkillData()
    {
        fileName = CONFIG_PATH;
    }

    public PetSkillData()
    {
    }

    #region 属性

    public int id { get; set; }
    public string tips { get; set; }

    #endregion
}
