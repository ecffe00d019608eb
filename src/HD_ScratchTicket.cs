/*
 * Defines a common response header with gold and ticket counts and a result code, and the
 * scratch-ticket response that extends it. The four award and position lists start as empty lists
 * rather than null, so they can be iterated at once.
 */
using System.Collections.Generic;

public class HD_ClientBaseHead : HttpDataBase
{
    public int GoldCnt;
    public int TicketCnt;
    public int ResultCode;
}

/// <summary>
/// 刮刮乐服客户端收到的包
/// </summary>
public class HD_ScratchTicket : HD_ClientBaseHead
{
    public int CurrentTicketState;      // 刮刮乐状态    
    public int GotTicketCnt;             //获取的奖券总数
    public int CollectionState;         // 收藏状态
    public int collection;              //收藏次数
    public int UserType;                //用户类型
    public List<int> LeftAwardList = new List<int>();  // 左边奖池
    public List<int> TopAwardList = new List<int>();  // 顶部奖池
    public List<int> TickList = new List<int>();  // 终点位
    public List<int> LuckyDuckList = new List<int>();  // 幸运鸭位
}
