/// <summary>
/// Describes one task config entry: an id, an int usability value, and two text strings.
/// </summary>
public class MSTaskData : ConfigDataT<MSTaskData>
{
    public static readonly string fileName = "Data/XML/MSXML/MSTaskData";
    public MSTaskData()
    {
    }
    public int id { get; set; }
    public int TaskCanUse { get; set; }
    public string TaskTip { get; set; }
    public string TaskDetail { get; set; }
}
