public class GameCenter_UserDataBase : HttpDataBase
{
    public uint phone;
    public string userid;
    public uint imei;

}
