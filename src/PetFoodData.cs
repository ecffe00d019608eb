/// <summary>
///PetFoodData_
/// </summary>
public class PetFoodData : ConfigDataT<PetFoodData>
{
    private const string CONFIG_PATH = "Data/XML/PetFoodData";
    public static readonly string fileName;

    /// <summary>
    /// Runs once per type, before fileName is first read or a PetFoodData is first created. Code
    /// reading fileName therefore gets CONFIG_PATH, not null.
    /// </summary>
    static PetFoodData()
    {
        fileName = CONFIG_PATH;
    }

    public PetFoodData()
    {
    }

    #region 属性

    public int id { get; set; }
    public string name { get; set; }
    public string tips { get; set; }
    public int upOneGrade { get; set; }
    public int expAdd { get; set; }
    public int costID { get; set; }
    public int costValue { get; set; }

    #endregion
}
