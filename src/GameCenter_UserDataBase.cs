/// <summary>
/// HTTP data that identifies a user by phone, user id and IMEI strings.
/// </summary>
public class GameCenter_UserDataBase : HttpDataBase
{
    public string phone;
    public string userid;
    public string imei;

}
