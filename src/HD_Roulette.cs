/// <summary>
/// 转盘客户端收到的包
/// </summary>
public class HD_Roulette : HD_ClientBaseHead
{
    /// <summary>
    /// GoldCnt, TicketCnt and ResultCode come from HD_ClientBaseHead.
    /// </summary>
    public int GotTicketCnt;             //获取的奖券总数
    public int UserType;                //用户类型
}
