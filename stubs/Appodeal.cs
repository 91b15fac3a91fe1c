// Stand-in for the Appodeal SDK (AppodealAds.Unity.Api): no ad network here; the ad types
// initialized count as loaded, and an ad shown is printed.
using System;

namespace AppodealAds.Unity.Api;

public static class Appodeal
{
    static int _loaded;

    public static void initialize(string appKey, int adTypes) => _loaded = adTypes;

    public static bool isLoaded(int adType) => (_loaded & adType) != 0;

    public static void show(int adType) => Console.WriteLine($"[appodeal] ad type {adType} shown");
}
