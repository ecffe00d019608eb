/// <summary>
/// Two HTTP payloads: one holds a user id with a preset default; the other holds a new-user value
/// and device fields.
/// </summary>
public class GetUserData:HttpDataBase
{
    public string uid = "<USER_ID>";
}


public class UserData : HttpDataBase
{
    //int 是否新增
    public int isGain;
    /// <summary>
    /// Field initializers run each time a UserData is constructed, so the device values are read
    /// from the ActivityOnlineCtl singleton at that moment.
    /// </summary>
    public string imsi = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_IMSI;
    public string imei = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_IMEI;
    public string channelld = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_channelid;
    public string versionCode = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_versionCode;
    public string model = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_model;
    public string system = MonoSingleton<ActivityOnlineCtl>.Instance.Phone_system;
}
