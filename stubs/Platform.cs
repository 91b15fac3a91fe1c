// Stand-in for the parts of the Unity engine (UnityEngine) around the objects: values and maths,
// time, the platform, input, cursor and the immediate-mode GUI.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z);

public record struct Quaternion(float x, float y, float z, float w);

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new(1, 1, 1, 1);
}

public record struct Rect(float x, float y, float width, float height);

public static class Mathf
{
    public static float Clamp01(float value) => System.Math.Clamp(value, 0, 1);
    public static float Abs(float value) => System.Math.Abs(value);
    public static float Pow(float value, float power) => (float)System.Math.Pow(value, power);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public enum SystemLanguage { English, Russian }

public static class Application
{
    /// <summary>
    /// Settable here so tests can switch it; in Unity it is read-only.
    /// </summary>
    public static SystemLanguage systemLanguage =
        CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
    public static bool isEditor => false;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1280 here, while Unity gives the real screen width.
    /// </summary>
    public static int width => 1280;
}

public static class Input
{
    internal static readonly HashSet<string> Pressed = new();

    /// <summary>The host's side: a key ("escape") or mouse button ("mouse 0") goes down in the next frame.</summary>
    public static void Press(string key) => Pressed.Add(key);
    public static bool GetMouseButtonDown(int button) => Pressed.Contains("mouse " + button);
    public static bool GetKeyDown(string name) => Pressed.Contains(name);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public enum TextAnchor { MiddleCenter }

public class GUIStyleState
{
    public Color textColor;
}

public class GUIStyle
{
    public TextAnchor alignment;
    public int fontSize;
    public bool wordWrap;
    public GUIStyleState normal = new();
}

public static class GUI
{
    /// <summary>What the last label of this frame drew, for the host's side to read.</summary>
    public static string LastText;
    public static Color LastColor;

    public static void Label(Rect position, string text, GUIStyle style)
    {
        LastText = text;
        LastColor = style.normal.textColor;
    }
}
