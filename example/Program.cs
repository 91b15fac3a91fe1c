// The start: does Unity's part for one scene holding every script of src/: loads it, runs frames,
// delivers a player's input and prints what the screen shows after each step.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Item = LocalizationManager.TextItems;

// Host adds every new GameObject to its scene as it is built. A null parent leaves
// transform.parent null, which makes a root object.
GameObject Obj(string name, GameObject parent = null)
{
    var go = new GameObject(name);
    go.transform.parent = parent?.transform;
    return go;
}

// Show prints the Text's text, so what appears for a label is whatever the TextLocalization with
// this item writes there.
Text Label(string name, Item item, GameObject parent = null)
{
    var text = Obj(name, parent).AddComponent<Text>();
    text.gameObject.AddComponent<TextLocalization>().TextItem = item;
    return text;
}

// The caption is the localized Text on the button's own object. Host.Press fires onClick on that
// object, and ButtonScript sits beside the Button there.
Button NewButton(string name, Item item, GameObject parent = null)
{
    var button = Label(name, item, parent).gameObject.AddComponent<Button>();
    button.gameObject.AddComponent<ButtonScript>();
    return button;
}

// Frames of 0.05 s, 20 per second. The count is rounded because 0.75 × 20 in floating point need
// not be exactly 15, so Run(0.75f) gives 15 frames and Run(0.05f) gives 1.
void Run(float seconds)
{
    for (int i = 0; i < Math.Round(seconds * 20); i++) Host.Frame(0.05f);
}

// The scene.
var camera = Obj("Main Camera");
// Camera.main finds the camera by this tag.
camera.tag = "MainCamera";
camera.AddComponent<Camera>();
camera.transform.rotation = new Quaternion(0, 0.383f, 0, 0.924f);

var managers = Obj("Managers");
var ads = managers.AddComponent<AdsManager>();
ads.AppKey = "appodeal-app-key";
ads.UnityId = "unity-game-id";
var sound = managers.AddComponent<SoundManager>();
// Host.Set fills private serialized fields as loading a scene would. _sounds follows the order of
// SoundName, so index 0 is the Click clip.
Host.Set(sound, "_soundSource", managers.AddComponent<AudioSource>());
Host.Set(sound, "_musicSource", Obj("Music").AddComponent<AudioSource>());
Host.Set(sound, "_sounds", new[] { new AudioClip { name = "click" } });
managers.AddComponent<AnalyticManager>();
var bar = Obj("LoadingBar");
var barImage = bar.AddComponent<Image>();
// The CustomSlider shares an object with barImage, so the loading progress MenuManager shows is
// read back as barImage.fillAmount.
Host.Set(managers.AddComponent<MenuManager>(), "_loadingBar", bar.AddComponent<CustomSlider>());

var loading = Label("Loading", Item.Loading);
var overlay = Label("TapToBegin", Item.TapToBegin);
overlay.gameObject.AddComponent<TapToHide>();
var layers = new MenuBack[4];
layers[0] = Obj("MenuBack0").AddComponent<HeadMenuBack>();
// MenuBack0 is the head layer. MenuBack1 to MenuBack3 are its children with _layerIndex 1 to 3,
// and Show prints the x of all four.
for (int i = 1; i < 4; i++) Host.Set(layers[i] = Obj("MenuBack" + i, layers[0].gameObject).AddComponent<MenuBack>(), "_layerIndex", i);

var settings = Obj("SettingsPanel").AddComponent<SettingsPanel>();
settings.SoundButton = NewButton("SoundButton", Item.Sound, settings.gameObject);
settings.MusicButton = NewButton("MusicButton", Item.Music, settings.gameObject);
settings.SoundSlider = Obj("SoundSlider", settings.gameObject).AddComponent<Slider>();
settings.MusicSlider = Obj("MusicSlider", settings.gameObject).AddComponent<Slider>();
settings.SoundGroup = Obj("SoundGroup", settings.gameObject).AddComponent<CanvasGroup>();
settings.MusicGroup = Obj("MusicGroup", settings.gameObject).AddComponent<CanvasGroup>();

var panel = Obj("RewardedAdPanel").AddComponent<RewardedAdPanelScript>();
var offer = Label("ArmorPanelText", Item.ArmorPanelText, panel.gameObject);
var watch = NewButton("WatchButton", Item.WatchButton, panel.gameObject);
// The listener hands the panel to AdsManager. On a reward, the panel's OnVideoFinished hides it
// and activates the notice held in _armorNotice.
watch.onClick.AddListener(() => AdsManager.Instance.ShowRewardedVideo(panel));
var notice = Label("ArmorNotice", Item.ArmorBonusNotice);
notice.gameObject.AddComponent<TapToHide>();
notice.gameObject.SetActive(false);
Host.Set(panel, "_armorNotice", notice.gameObject);

var pause = Obj("PausePanel");
// Deactivated before PausePanel is added, so the panel is neither awoken nor enabled until the
// pause step activates it.
pause.SetActive(false);
var pausePanel = pause.AddComponent<PausePanel>();
// Makes a child Text for each private field of PausePanel and stores it in that field. statTexts
// keeps the same order for printing.
var statTexts = typeof(PausePanel).GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
    .Select(field => { var text = Obj(field.Name, pause).AddComponent<Text>(); field.SetValue(pausePanel, text); return text; }).ToArray();
(PlayerStats.Exp, PlayerStats.Level, PlayerStats.Money, PlayerStats.HiddenObjectsCollected) = (1520.7f, 4, 350, 7);
(PlayerStats.EnemiesKilled, PlayerStats.CivilianKilled, PlayerStats.Status) = (23, 2, 64);

var player = Obj("Player");
player.tag = "Player";
var body = player.AddComponent<Collider>();
var tutorial = Obj("ControlsTutorial").AddComponent<ControlsTutorial>();
var hint = Obj("Hint", tutorial.gameObject).AddComponent<HintManagement>();
hint.message = "Move with WASD, jump with SPACE";
var damage = Obj("DamageText");
damage.AddComponent<UIUpper>().damageText = damage.AddComponent<Text>();
damage.GetComponent<Text>().text = "-25";
damage.AddComponent<UITurner>();
var arrow = Obj("Arrow").AddComponent<ArrowIndicator>();
// With _minY -40 and _maxY 60, the final arrow.SetValue(0.75f) gives y = -40 + 0.75 × 100 = 35.
Host.Set(arrow, "_minY", -40f);
Host.Set(arrow, "_maxY", 60f);

void Show(string step)
{
    Console.WriteLine($"== {step}");
    Console.WriteLine($"   \"{loading.text}\" bar {barImage.fillAmount:0.00}, ads ready {ads.AdsReady}; \"{overlay.text}\" shown {overlay.gameObject.activeSelf}; layers x {string.Join(", ", layers.Select(l => l.transform.localPosition.x.ToString("0.0")))}");
    Console.WriteLine($"   sound {settings.SoundSlider.value} alpha {settings.SoundGroup.alpha}, music {settings.MusicSlider.value} alpha {settings.MusicGroup.alpha}; armor panel shown {panel.gameObject.activeSelf} \"{offer.text}\" [{watch.GetComponent<Text>().text}]; notice shown {notice.gameObject.activeSelf} \"{notice.text}\"");
    Console.WriteLine($"   pause shown {pause.activeSelf}: {string.Join(" | ", statTexts.Select(t => t.text))}; tutorial \"{GUI.LastText}\" alpha {GUI.LastColor.a:0.00}; cursor {Cursor.lockState}, visible {Cursor.visible}");
    // Object's conversion to bool is false once Host has destroyed the object, which makes this
    // print "gone".
    Console.WriteLine($"   damage text {(damage ? $"y {damage.transform.localPosition.y:0.00}, turned {damage.transform.rotation}" : "gone")}; arrow y {arrow.transform.localPosition.y}");
}

// The run.
Run(0.05f);
Console.WriteLine($"== first frame: loading bar {barImage.fillAmount:0.0000}");
Run(0.75f);
Show("0.8 seconds of frames");
// Host.Press calls the object's pointer-down handlers, here TapToHide, and then any Button's
// onClick.
Host.Press(overlay.gameObject);
Show("tap on the overlay");
Host.Press(watch.gameObject);
Run(0.1f);
Show("press on WATCH");
Host.Press(settings.SoundButton.gameObject);
// Setting a new value calls the slider's listeners, as a drag would. Setting the same value would
// call nothing.
settings.MusicSlider.value = 0;
Show("press on Sound, Music slider dragged to 0");
// Activating runs Awake once and then OnEnable on the panel's scripts.
pause.SetActive(true);
Show("pause");
// Delivers the trigger as physics would, passing the player's collider to the hint's scripts.
hint.gameObject.SendMessage("OnTriggerEnter", body);
Run(1);
Show("the player walks into the hint");
hint.gameObject.SendMessage("OnTriggerExit", body);
Run(1);
Show("the player walks out of the hint");
// A press counts only in the next frame: Frame clears Input.Pressed at its end, so a single 0.05 s
// run handles it.
Input.Press("mouse 0");
Run(0.05f);
Show("mouse click");
Input.Press("escape");
Run(0.05f);
arrow.SetValue(0.75f);
Show("Escape, arrow set to 0.75");
