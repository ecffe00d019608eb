/// <summary>
/// Adds the coin cost to the UserID inherited from HD_UserDataBase.
/// </summary>
public class HD_RequestRoulette : HD_UserDataBase
{
    /// <summary>
    /// 消费那么多金币来请求包
    /// </summary>
    public int CostCoin;
}
