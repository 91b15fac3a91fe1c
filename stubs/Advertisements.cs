// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here; an ad "shown" is printed
// and ends as Finished, unless a test has set another result.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    /// <summary>How the next ad ends; only a test sets another.</summary>
    public static ShowResult NextResult = ShowResult.Finished;

    public static bool isSupported => true;
    static float? _initializedAt;

    /// <summary>Initialization completes in the frame after the call, as the network answers.</summary>
    public static bool isInitialized => Time.time > _initializedAt;

    public static void Initialize(string gameId, bool testMode) => _initializedAt = Time.time;

    public static bool IsReady(string placementId = null) => isInitialized;

    public static void Show(string placementId, ShowOptions options)
    {
        Console.WriteLine($"[unity ads] {placementId} shown: {NextResult}");
        // The callback runs at once here; Unity Ads calls it when the ad closes.
        options.resultCallback(NextResult);
    }

    internal static void Reset()
    {
        _initializedAt = null;
        NextResult = ShowResult.Finished;
    }
}
