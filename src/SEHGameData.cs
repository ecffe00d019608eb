/// <summary>
/// 一局的数据：分数、金币、撞飞的对手数
/// </summary>
public class SEHGameData
{
    private static SEHGameData mInstance;

    public static SEHGameData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SEHGameData();
            }
            return mInstance;
        }
    }

    public float pScore;
    public int pCoin;
    public int pSurpassNPCCount;

    /// <summary>
    /// Swaps in a fresh instance with score, coins and count at zero. References taken earlier keep
    /// the old values.
    /// </summary>
    public static void Reset()
    {
        mInstance = new SEHGameData();
    }
}
