/*
 * Routes ad requests to two providers and tracks when Unity Ads is ready. Awake keeps one
 * persistent instance. Start initializes Appodeal and, where supported, Unity Ads, then runs a
 * coroutine that reports loading progress to MenuManager until an ad is ready or 15 seconds pass,
 * after which AdsReady turns true. ShowRewardedVideo stores the requesting panel so
 * HandleShowResult can call it back when Unity Ads reports a result. When Unity Ads has no
 * rewarded video, or the video fails, a loaded Appodeal interstitial is shown and the panel is
 * rewarded at once. ShowInterstitial does nothing when BillingManager.NoAds is set.
 */
using AppodealAds.Unity.Api;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Manages the advertisements system.
/// There are two ad providers: Unity Ads and Appodeal.
/// </summary>
public class AdsManager : MonoBehaviour
{
    #region PUBLIC METHODS

    /// <summary>
    /// Requests a rewarded video from Unity Ads with call to appropriate
	/// panel. If there is no video ready - requests for Appodeal fullscreen
	/// video. Ignores Appodeal, if there is no video ready.
    /// </summary>
    public void ShowRewardedVideo(RewardedAdPanelScript requester)
	{
        // Stored because HandleShowResult runs later, from the Unity Ads callback, and needs this
        // panel to reward; a second request before the first completes replaces it.
        _lastRequester = requester;
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
			if (AnalyticManager.Instance)
				AnalyticManager.Instance.RewardNotReady();

            // On this path the requester is rewarded as soon as show is called, not when the
            // Appodeal video ends; if nothing is loaded, the panel gets no callback at all.
            if (Appodeal.isLoaded(AppodealInterstitial))
            {
                Appodeal.show(AppodealInterstitial);
				_lastRequester.OnVideoFinished ();
            }
        }
    }

    /// <summary>
    /// Requests an interstitial video from Appodeal, if there is any.
    /// Ignores this method, if player has any ads disabled.
    /// </summary>
    public void ShowInterstitial()
	{
        if (BillingManager.NoAds)
            return;

		if (Appodeal.isLoaded(AppodealInterstitial))
		{
			Appodeal.show (AppodealInterstitial);
		}
    }

    #endregion PUBLIC METHODS

    #region BEHAVIOUR METHODS

    #region UNITY_METHODS

    void Awake()
	{
		// A second AdsManager, such as one in a scene loaded later, destroys its own object, so
		// Instance stays the first one that woke.
		if (!Instance)
		{
			Instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else if (Instance != this)
			Destroy (gameObject);
	}

    void Start()
	{
        Appodeal.initialize (AppKey, AppodealInterstitial);

		if (Advertisement.isSupported)
		{
            // Inside the editor, test mode is forced on whatever the inspector value is.
            if (Application.isEditor)
                UnityTestMode = true;

            Advertisement.Initialize(UnityId, UnityTestMode);
            StartCoroutine(WaitForUnityReady());
		}
		else
		{
			// Without Unity Ads support the loading bar is set to full at once, and AdsReady stays
			// false because the coroutine never runs.
			MenuManager.Instance.SetLoadingProgress (1.0f);
		}
	}

    #endregion

    #endregion

    #region PRIVATE METHODS

    private void HandleShowResult(ShowResult result)
	{
        switch (result)
        {
            case ShowResult.Finished:
                _lastRequester.OnVideoFinished();
                if (AnalyticManager.Instance)
                    AnalyticManager.Instance.RewardFinished();
                break;

            // A skipped video gives no reward and no analytics call.
            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                if (Appodeal.isLoaded(AppodealInterstitial))
                {
                    Appodeal.show(AppodealInterstitial);
                    _lastRequester.OnVideoFinished();
                }
                break;
        }
    }

	private IEnumerator WaitForUnityReady()
	{
		_adsTimer = AdsReadyTimeout;

		// IsReady() with no argument checks the default placement, not the rewardedVideo placement
		// used when showing.
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
            _adsTimer -= Time.deltaTime;
            // Progress is the elapsed fraction of the timeout: with 9 seconds left of 15, the bar
            // is at (15 - 9) / 15 = 0.4.
            MenuManager.Instance.SetLoadingProgress((AdsReadyTimeout - _adsTimer) / AdsReadyTimeout);

			if (_adsTimer <= 0f)
			{
				// On timeout AdsReady becomes true anyway and the reported init time is the full
				// 15 seconds; the last progress value sent is already 1 or more.
				_adsReady = true;
				if (AnalyticManager.Instance)
					AnalyticManager.Instance.UnityInitTime (AdsReadyTimeout);
				yield break;
			}

			yield return new WaitForEndOfFrame();
		}

		_adsReady = true;
		if (AnalyticManager.Instance)
			AnalyticManager.Instance.UnityInitTime (AdsReadyTimeout - _adsTimer);
		MenuManager.Instance.SetLoadingProgress (1.0f);
	}

    #endregion

    #region FIELDS

    private const float AdsReadyTimeout = 15.0f;
    /// <summary>
    /// Appodeal ad type passed to initialize, isLoaded and show.
    /// </summary>
    private const int AppodealInterstitial = 1;

    public static AdsManager Instance;

    public string AppKey;
    public string UnityId = "UNITY_GAME_ID";
    public bool UnityTestMode;

	private RewardedAdPanelScript _lastRequester;

	private float _adsTimer;
	private bool _adsReady;

    #endregion

    #region PROPERTIES

    public bool AdsReady { get { return _adsReady; } }

    #endregion
}
