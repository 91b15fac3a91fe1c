/// <summary>
/// The player's progress, changed by the gameplay and shown on the pause panel.
/// </summary>
public static class PlayerStats
{
    #region FIELDS

    /// <summary>
    /// The pause panel drops the fraction: 99.9 shows as 99.
    /// </summary>
    public static float Exp;
    public static int Level;
    public static int Money;
    public static int HiddenObjectsCollected;
    public static int EnemiesKilled;
    public static int CivilianKilled;
    public static int Status;   // Good from 50 up, else Evil

    #endregion
}
