/// <summary>
/// Two small HTTP payloads: one holds an integer result, the other an image URL.
/// </summary>
public class OfficialData:HttpDataBase
{
    public int Result;
}

public class CodeData:HttpDataBase
{
    public string imgUrl;
}
