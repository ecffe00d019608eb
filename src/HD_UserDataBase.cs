/// <summary>
/// Base for request payloads; it adds only the user id string to HttpDataBase.
/// </summary>
public class HD_UserDataBase : HttpDataBase
{
    public string UserID; 
}
