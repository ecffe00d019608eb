/// <summary>
/// Scratch-ticket request that adds a collection count, a coin cost and a collection state to the
/// user id.
/// </summary>
public class HD_RequestScratchTicket : HD_UserDataBase
{
    public int collection;
    public int CostCoin;
    public int CollectionState;
}
