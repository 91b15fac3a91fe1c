// Stand-in for the Unity engine (UnityEngine): objects, components and the frame loop that sends
// Awake, OnEnable, Start, Update and OnGUI and steps coroutines. Host is the player's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;
    internal bool Destroyed;
    internal float DestroyAt = float.MaxValue;

    public static implicit operator bool(Object o) => o != null && !o.Destroyed;

    public static void Destroy(Object o, float seconds = 0) =>
        o.DestroyAt = Math.Min(o.DestroyAt, Time.time + seconds);

    /// <summary>
    /// Empty body: in Unity, DontDestroyOnLoad keeps the object when another scene loads. This stub
    /// loads no scenes.
    /// </summary>
    public static void DontDestroyOnLoad(Object o) { }
}

public class GameObject : Object
{
    internal readonly List<Component> Components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        Host.Scene.Add(this);
        // Unity gives a new GameObject a plain Transform, while this stub gives each one a
        // RectTransform.
        transform = AddComponent<RectTransform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        Components.Add(c);
        if (activeSelf) Host.Enable(c);
        return c;
    }

    public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Unlike Unity, deactivating sends no OnDisable, and objects parented to this one are not
    /// affected.
    /// </summary>
    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        if (value) Components.ToList().ForEach(Host.Enable);
    }

    /// <summary>
    /// By default Unity's SendMessage logs an error when no component has the method. This stub
    /// does nothing.
    /// </summary>
    public void SendMessage(string method, object value)
    {
        if (this && activeSelf) Components.ToList().ForEach(c => Host.Send(c, method, value));
    }

    public static GameObject FindGameObjectWithTag(string tag) => Host.Scene.FirstOrDefault(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
    internal bool Awoken, Started;
    internal readonly List<IEnumerator> Routines = new(), NewRoutines = new();

    /// <summary>Runs the routine up to its first yield, then a step each frame from the next one.</summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) NewRoutines.Add(routine);
    }
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion rotation;
    public Transform parent;
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}

public class Collider : Component { }

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public float volume = 1;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[audio] {clip.name} at volume {volume}");
}

public class WaitForEndOfFrame { }

/// <summary>What Unity's player does: loads objects, runs frames, delivers presses.</summary>
public static class Host
{
    public static readonly List<GameObject> Scene = new();
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>Empties the scene and the services' state, as a new start of the game.</summary>
    public static void NewScene()
    {
        Scene.ForEach(g => Object.Destroy(g));
        Sweep();
        Time.time = 0;
        Input.Pressed.Clear();
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        Advertisement.Reset();
        AppodealAds.Unity.Api.Appodeal.initialize(null, 0);
    }

    /// <summary>One frame of the given length: Start, Update, coroutines, OnGUI, then the destroyed go.</summary>
    public static void Frame(float deltaTime)
    {
        Sweep();
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        GUI.LastText = null;
        foreach (var b in Live().Where(b => !b.Started)) { b.Started = true; Send(b, "Start"); }
        foreach (var b in Live()) Send(b, "Update");
        foreach (var b in Live())
        {
            b.Routines.RemoveAll(r => !r.MoveNext());
            b.Routines.AddRange(b.NewRoutines);
            b.NewRoutines.Clear();
        }
        foreach (var b in Live()) Send(b, "OnGUI");
        Input.Pressed.Clear();
        Sweep();
    }

    /// <summary>A finger or the mouse pressed on the object: OnPointerDown, then its button's click.</summary>
    public static void Press(GameObject target)
    {
        if (!target || !target.activeSelf) return;
        foreach (var h in target.Components.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(new PointerEventData());
        target.GetComponent<Button>()?.onClick.Invoke();
    }

    /// <summary>Sets a field as the scene's loading does, private [SerializeField] ones included.</summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, Any & ~BindingFlags.DeclaredOnly).SetValue(target, value);

    internal static void Enable(Component c)
    {
        if (c is not MonoBehaviour b) return;
        if (!b.Awoken) { b.Awoken = true; Send(b, "Awake"); }
        Send(b, "OnEnable");
    }

    internal static void Send(Component c, string method, params object[] args)
    {
        if (!c.gameObject || !c.gameObject.activeSelf) return;
        for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            if (t.GetMethod(method, Any) is MethodInfo m) { m.Invoke(c, args); return; }
    }

    static IEnumerable<MonoBehaviour> Live() =>
        Scene.ToList().SelectMany(g => g.Components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeSelf && b);

    static void Sweep()
    {
        foreach (var g in Scene.Where(g => g.DestroyAt <= Time.time).ToList())
        {
            g.Destroyed = true;
            g.Components.ForEach(c => c.Destroyed = true);
            Scene.Remove(g);
        }
    }
}
