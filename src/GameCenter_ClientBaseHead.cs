/// <summary>
/// HTTP data with integer ticket, coin and collection counts and a new-user value.
/// </summary>
public class GameCenter_ClientBaseHead : HttpDataBase
{
    public int ticket;
    public int coin;
    public int collection;
    public int newuser;
}
