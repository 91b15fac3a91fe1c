using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's custom events to Unity Analytics.
/// </summary>
public class AnalyticManager : MonoBehaviour
{
    #region BEHAVIOUR_METHODS

    void Awake()
    {
        // The last AnalyticManager to wake becomes Instance. Unlike SoundManager, nothing removes
        // a second one.
        Instance = this;
    }

    #endregion

    #region PUBLIC_METHODS

    public void RewardNotReady()
    {
        Analytics.CustomEvent("RewardNotReady", new Dictionary<string, object>());
    }

    public void RewardFinished()
    {
        Analytics.CustomEvent("RewardFinished", new Dictionary<string, object>());
    }

    /// <summary>
    /// Sends how many seconds Unity Ads took to get ready.
    /// </summary>
    public void UnityInitTime(float seconds)
    {
        Analytics.CustomEvent("UnityInitTime", new Dictionary<string, object> { { "seconds", seconds } });
    }

    #endregion

    #region FIELDS

    /// <summary>
    /// Set in Awake, so it stays null until an AnalyticManager has woken.
    /// </summary>
    public static AnalyticManager Instance;

    #endregion
}
