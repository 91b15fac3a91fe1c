/*
 * Checks each script's behaviour in a fresh scene per test, driving frames through Host and
 * reading back component state, the cursor, the last GUI label and the lines that the ad,
 * analytics and audio classes print to the console. The constructor resets every static that a
 * test changes, and each test then builds only the objects it needs. Frames last 0.25 s, so Run(4)
 * is one second of game time. Parallel runs are off for the assembly because Host.Scene, Time,
 * Input, PlayerStats, BillingManager and Console.Out are shared statics that tests running at once
 * would overwrite.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the scripts do, then the branches they rest on, in frames of a quarter second.
public class ScriptTests
{
    /// <summary>
    /// Collects everything printed while the test runs, because Contains checks on ads, analytics
    /// and audio read their results from this text.
    /// </summary>
    readonly StringWriter _printed = new();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test: it empties the
    /// scene and the ad state, clears NoAds and the language, and sets the invariant culture so
    /// that floats print as 0.25 rather than 0,25.
    /// </summary>
    public ScriptTests()
    {
        Host.NewScene();
        BillingManager.NoAds = false;
        Application.systemLanguage = SystemLanguage.English;
        Console.SetOut(_printed);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Names the object after the component type, e.g. "Image", so one call gives a one-component
    /// object.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Frame(0.25f);
    }

    /// <summary>
    /// Puts AdsManager, AnalyticManager and MenuManager on one object, as the example scene does,
    /// with the loading bar's CustomSlider on a separate Image whose fillAmount the tests read.
    /// </summary>
    static (AdsManager, Image) Managers()
    {
        var managers = new GameObject("managers");
        var ads = managers.AddComponent<AdsManager>();
        managers.AddComponent<AnalyticManager>();
        var bar = Add<Image>();
        Host.Set(managers.AddComponent<MenuManager>(), "_loadingBar", bar.gameObject.AddComponent<CustomSlider>());
        return (ads, bar);
    }

    /// <summary>
    /// The notice starts inactive, so its activeSelf turning true shows that OnVideoFinished ran.
    /// </summary>
    static RewardedAdPanelScript Panel(out GameObject notice)
    {
        notice = new GameObject("notice");
        notice.SetActive(false);
        var panel = Add<RewardedAdPanelScript>();
        Host.Set(panel, "_armorNotice", notice);
        return panel;
    }

    static SoundManager Sound()
    {
        var sound = Add<SoundManager>();
        Host.Set(sound, "_soundSource", sound.gameObject.AddComponent<AudioSource>());
        Host.Set(sound, "_musicSource", Add<AudioSource>());
        Host.Set(sound, "_sounds", new[] { new AudioClip { name = "click" } });
        return sound;
    }

    /// <summary>
    /// A second AdsManager is added to check that only one survives. Advertisement counts as
    /// initialized only once Time.time is past the moment Initialize was called, so ads are not
    /// ready after frame one but are after frame two. The expected 0.25 s init time is one frame's
    /// length.
    /// </summary>
    [Fact]
    public void Loading_KeepsOneAdsManager_FillsTheBarToOne_ThenAdsReady_AndSendsTheInitTime()
    {
        var (ads, bar) = Managers();
        var second = Add<AdsManager>();
        Run(1);
        Assert.False(second.gameObject);
        Assert.InRange(bar.fillAmount, 0.01f, 0.02f);
        Assert.False(ads.AdsReady);
        Run(1);
        Assert.Equal(1f, bar.fillAmount);
        Assert.True(ads.AdsReady);
        Assert.Contains("[analytics] UnityInitTime seconds=0.25", _printed.ToString());
    }

    /// <summary>
    /// Row by row: Finished rewards and sends RewardFinished; Skipped gives no reward and only the
    /// "rewardedVideo shown" line; Failed still rewards, and Appodeal's ad type 1 is shown. Run(2)
    /// first, so that Unity Ads is ready.
    /// </summary>
    [Theory]
    [InlineData(ShowResult.Finished, true, "RewardFinished")]
    [InlineData(ShowResult.Skipped, false, "rewardedVideo shown")]
    [InlineData(ShowResult.Failed, true, "[appodeal] ad type 1 shown")]
    public void RewardedVideo_FromTheWatchButton_RewardsWhenFinishedOrFailed(ShowResult result, bool rewarded, string printed)
    {
        var panel = Panel(out var notice);
        var watch = Add<Button>();
        watch.onClick.AddListener(() => AdsManager.Instance.ShowRewardedVideo(panel));
        Managers();
        Run(2);
        Advertisement.NextResult = result;
        Host.Press(watch.gameObject);
        Assert.Equal(!rewarded, panel.gameObject.activeSelf);
        Assert.Equal(rewarded, notice.activeSelf);
        Assert.Contains(printed, _printed.ToString());
    }

    /// <summary>
    /// No frame runs, so Unity Ads is never initialized and the not-ready branch is taken.
    /// Appodeal.initialize marks the given type bits as loaded: with 1 the Appodeal fallback
    /// rewards, and with 0 nothing is shown.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void RewardedVideo_NotReady_SendsRewardNotReady_AndFallsBackToAppodealWhenLoaded(int appodealTypes, bool rewarded)
    {
        var panel = Panel(out var notice);
        Managers();
        Appodeal.initialize("key", appodealTypes);
        AdsManager.Instance.ShowRewardedVideo(panel);
        Assert.Contains("[analytics] RewardNotReady", _printed.ToString());
        Assert.Equal(rewarded, notice.activeSelf);
    }

    [Fact]
    public void Interstitial_IsShown_UnlessAdsAreBoughtOff()
    {
        var (ads, _) = Managers();
        Run(1);
        ads.ShowInterstitial();
        Assert.Contains("[appodeal] ad type 1 shown", _printed.ToString());
        // Empties the captured text so that the next check sees only what the second call prints.
        _printed.GetStringBuilder().Clear();
        BillingManager.NoAds = true;
        ads.ShowInterstitial();
        Assert.DoesNotContain("[appodeal]", _printed.ToString());
    }

    /// <summary>
    /// The first label keeps "Loading..." after the language switches to Russian, so the test
    /// relies on each label's text being set once in the first frame after it is added, not on
    /// every frame.
    /// </summary>
    [Fact]
    public void TextLocalization_IsEnglish_OrRussianOnARussianSystem()
    {
        var english = Add<Text>();
        english.gameObject.AddComponent<TextLocalization>().TextItem = LocalizationManager.TextItems.Loading;
        Run(1);
        Application.systemLanguage = SystemLanguage.Russian;
        var russian = Add<Text>();
        russian.gameObject.AddComponent<TextLocalization>().TextItem = LocalizationManager.TextItems.Loading;
        Run(1);
        Assert.Equal("Loading...", english.text);
        Assert.Equal("Загрузка...", russian.text);
    }

    /// <summary>
    /// One press sets a volume to 0 with its group alpha at 0.5, and a second press brings it back
    /// to 1 with alpha 1. Dragging the music slider to 0.4 gives volume 0.4 and alpha 1, while a
    /// sound slider at 0 gives alpha 0.5.
    /// </summary>
    [Fact]
    public void Settings_ButtonsTurnVolumesOffAndOn_SlidersSetThem()
    {
        var sound = Sound();
        var settings = Add<SettingsPanel>();
        (settings.SoundButton, settings.MusicButton) = (Add<Button>(), Add<Button>());
        (settings.SoundSlider, settings.MusicSlider) = (Add<Slider>(), Add<Slider>());
        (settings.SoundGroup, settings.MusicGroup) = (Add<CanvasGroup>(), Add<CanvasGroup>());
        Run(1);
        Host.Press(settings.SoundButton.gameObject);
        Host.Press(settings.MusicButton.gameObject);
        Assert.Equal((0f, 0.5f, 0f, 0.5f), (sound.SoundVolume, settings.SoundGroup.alpha, sound.MusicVolume, settings.MusicGroup.alpha));
        Host.Press(settings.SoundButton.gameObject);
        settings.MusicSlider.value = 0.4f;
        Assert.Equal((1f, 1f, 0.4f, 1f), (sound.SoundVolume, settings.SoundGroup.alpha, sound.MusicVolume, settings.MusicGroup.alpha));
        settings.SoundSlider.value = 0;
        Assert.Equal((0f, 0.5f), (sound.SoundVolume, settings.SoundGroup.alpha));
    }

    /// <summary>
    /// The first SoundManager is set to volume 0.5 before the second is added. The second is
    /// destroyed, and the click is printed at 0.5, which shows that it played through the first.
    /// </summary>
    [Fact]
    public void ButtonScript_PlaysClickAtTheSoundVolume_OfTheOneSoundManager()
    {
        Sound().SetSoundVolume(0.5f);
        var second = Sound();
        Run(1);
        Assert.False(second.gameObject);
        var button = Add<Button>();
        button.gameObject.AddComponent<ButtonScript>();
        Host.Press(button.gameObject);
        Assert.Contains("[audio] click at volume 0.5", _printed.ToString());
    }

    [Fact]
    public void PausePanel_ShowsPlayerStats_GoodFrom50_ElseEvil()
    {
        (PlayerStats.Exp, PlayerStats.Level, PlayerStats.Money, PlayerStats.HiddenObjectsCollected) = (99.9f, 3, 120, 5);
        (PlayerStats.EnemiesKilled, PlayerStats.CivilianKilled, PlayerStats.Status) = (12, 1, 50);
        // The panel is added while inactive and then activated, so its texts are filled when it is
        // shown.
        var pause = new GameObject("pause");
        pause.SetActive(false);
        var panel = pause.AddComponent<PausePanel>();
        // One Text for each private field of PausePanel, in the order reflection returns them;
        // texts[7] is the eighth, the Good or Evil status.
        var texts = Array.ConvertAll(typeof(PausePanel).GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            field => { var text = Add<Text>(); field.SetValue(panel, text); return text; });
        pause.SetActive(true);
        // Exp 99.9 shows as 99, and Status 50 shows Good.
        Assert.Equal("99 3 120  5/20 12 1 Good", string.Join(" ", Array.ConvertAll(texts, t => t.text)));
        PlayerStats.Status = 49;
        // Deactivating and activating again is what makes the panel write its texts anew, here
        // with Status 49 giving Evil.
        pause.SetActive(false);
        pause.SetActive(true);
        Assert.Equal("Evil", texts[7].text);
    }

    [Fact]
    public void MenuBack_LayersMoveAtTheirSpeed_AndTurnAtBothEnds()
    {
        var head = Add<HeadMenuBack>();
        var layer = Add<MenuBack>();
        Host.Set(layer, "_layerIndex", 4);
        // Expected x after each 0.25 s frame. The head moves 100 a frame, stops at 210 and turns
        // back, then turns again at 0. The layer with index 4 moves 25 a frame and turns at 50 and
        // at -25.
        float[] headX = { 100, 200, 210, 110, 10, 0, 100 }, layerX = { 25, 50, 25, 0, -25, 0, 25 };
        for (int i = 0; i < headX.Length; i++)
        {
            Run(1);
            Assert.Equal((headX[i], layerX[i]), (head.transform.localPosition.x, layer.transform.localPosition.x));
        }
    }

    [Fact]
    public void Tutorial_HintShowsOnEntering_FadesAndGoesOnLeaving_ClickHidesTheCursor_EscapeShowsIt()
    {
        var player = Add<Collider>();
        player.gameObject.tag = "Player";
        var tutorial = Add<ControlsTutorial>();
        var hint = new GameObject("hint");
        hint.transform.parent = tutorial.transform;
        hint.AddComponent<HintManagement>().message = "Jump!";
        // SendMessage with the player's collider stands for walking into the trigger; two frames
        // later the label shows "Jump!" at alpha 0.25.
        hint.SendMessage("OnTriggerEnter", player);
        Run(2);
        Assert.Equal(("Jump!", 0.25f), (GUI.LastText, GUI.LastColor.a));
        hint.SendMessage("OnTriggerExit", player);
        // Four frames, one second, after leaving: the hint object is destroyed and the last label
        // drawn has alpha 0.
        Run(4);
        Assert.False(hint);
        Assert.Equal(0f, GUI.LastColor.a);
        hint.SendMessage("OnTriggerEnter", player);
        // A click, on mouse button 1 here, locks and hides the cursor, and the hint entered again
        // is not shown. Escape makes the cursor visible again.
        Input.Press("mouse 1");
        Run(1);
        Assert.Equal((0f, CursorLockMode.Locked, false), (GUI.LastColor.a, Cursor.lockState, Cursor.visible));
        Input.Press("escape");
        Run(1);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void Indicators_ArrowMovesBetweenMinAndMaxClamped_SliderSetsTheFill()
    {
        var arrow = Add<ArrowIndicator>();
        Host.Set(arrow, "_minY", -40f);
        Host.Set(arrow, "_maxY", 60f);
        // The arrow maps 0..1 onto _minY.._maxY: 0.5 gives -40 + 0.5 × 100 = 10, and 2 is clamped
        // to 1, which gives 60.
        arrow.SetValue(0.5f);
        Assert.Equal(10f, arrow.transform.localPosition.y);
        arrow.SetValue(2f);
        Assert.Equal(60f, arrow.transform.localPosition.y);
        var image = Add<Image>();
        image.gameObject.AddComponent<CustomSlider>().SetValue(0.3f);
        Assert.Equal(0.3f, image.fillAmount);
    }

    [Fact]
    public void TapToHide_HidesItsObjectOnATap()
    {
        var overlay = Add<TapToHide>();
        Host.Press(overlay.gameObject);
        Assert.False(overlay.gameObject.activeSelf);
    }

    [Fact]
    public void WorldUI_TurnsAsTheCamera_DamageTextRisesAndIsGoneAfterASecond()
    {
        var camera = Add<Camera>();
        camera.gameObject.tag = "MainCamera";
        camera.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
        var damage = Add<UIUpper>();
        damage.gameObject.AddComponent<UITurner>();
        // Four frames, one second: the damage text has risen to y 1, copied the camera's rotation,
        // and still exists. It is gone after the fifth frame.
        Run(4);
        Assert.Equal((1f, camera.transform.rotation), (damage.transform.localPosition.y, damage.transform.rotation));
        Assert.True(damage.gameObject);
        Run(1);
        Assert.False(damage.gameObject);
    }
}
