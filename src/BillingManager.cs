/// <summary>
/// Keeps what the player has bought in the store. The store itself is not part
/// of this code, so nothing here buys: the player has not paid.
/// </summary>
public static class BillingManager
{
    #region FIELDS

    /// <summary>
    /// True only once the player has bought the removal of ads.
    /// </summary>
    public static bool NoAds;

    #endregion
}
