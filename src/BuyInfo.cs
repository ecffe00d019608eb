/// <summary>
/// 计费点（与PaymentData的id一致）
/// </summary>
public enum BuyInfo
{
    /// <summary>
    /// Values start at 1 and each following name is one more, so NUM_SIXTEEN is 16.
    /// </summary>
    NUM_ONE = 1,
    NUM_TWO,
    NUM_THREE,
    NUM_FOUR,
    NUM_FIVE,
    NUM_SIX,
    NUM_SEVEN,
    NUM_EIGHT,
    NUM_NINE,
    NUM_TEN,
    NUM_ELEVEN,
    NUM_TWELVE,
    NUM_THIRTEEN,
    NUM_FOURTEEN,
    NUM_FIFTEEN,
    NUM_SIXTEEN,
}
