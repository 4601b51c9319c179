// Stand-in for the Unity engine (no rendering): frame loop, messages, coroutines, Time, Debug, Application, Screen, Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine;

// The host's entry: Step runs one frame, Reset forgets everything (between tests).
public static class Engine
{
    internal static readonly HashSet<Object> all = new HashSet<Object>(ReferenceEqualityComparer.Instance);
    internal static readonly List<GameObject> scene = new List<GameObject>();
    static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
    static readonly List<Invocation> s_invokes = new List<Invocation>();
    static readonly List<Object> s_doomed = new List<Object>();
    static readonly List<(Object o, float at)> s_delayed = new List<(Object, float)>();
    internal static readonly List<string> loads = new List<string>();
    static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

    sealed class Invocation { public MonoBehaviour owner; public string name; public float at, rate; }

    public static void Step(float seconds)
    {
        Time.Advance(seconds);
        AudioSource.Advance(seconds);
        var bs = Behaviours();
        foreach (var b in bs)
            if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Message(b, "Start"); }
        // Only Start, Update and LateUpdate reach the behaviours each frame; FixedUpdate is never
        // called here, unlike Unity, which calls it on every physics step.
        foreach (var b in bs) if (b.started && b.isActiveAndEnabled && !b.destroyed) Message(b, "Update");
        RunCoroutines();
        RunInvokes();
        foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Message(b, "LateUpdate");
        for (int i = 0; i < s_delayed.Count; i++)
            if (Time.time >= s_delayed[i].at) { s_doomed.Add(s_delayed[i].o); s_delayed.RemoveAt(i--); }
        while (s_doomed.Count > 0) { var o = s_doomed[0]; s_doomed.RemoveAt(0); DestroyNow(o); }
        foreach (var name in loads.ToArray())
        {
            loads.Remove(name);
            SceneManagement.SceneManager.Loaded(name);
            foreach (var g in scene.ToArray()) if (g.transform.m_parent == null && !g.dontDestroy) DestroyNow(g);
        }
        Input.EndFrame();
    }

    public static void Reset()
    {
        foreach (var o in all) o.destroyed = true;
        all.Clear(); scene.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_doomed.Clear(); s_delayed.Clear(); loads.Clear();
        Time.Reset();
        Input.Reset();
        AudioListener.volume = 1;
        AudioListener.pause = false;
        AudioSource.playing.Clear();
        Shader.globals.Clear();
        Shader.found.Clear();
        Screen.width = 1280;
        Screen.height = 720;
        AssetBundle.open.Clear();
        Resources.folders.Clear();
        Gizmos.drawn.Clear();
        Gizmos.color = Color.white;
        SceneManagement.SceneManager.Reset();
        EventSystems.EventSystem.current = null;
    }

    static List<MonoBehaviour> Behaviours()
    {
        var r = new List<MonoBehaviour>();
        foreach (var g in scene.ToArray()) foreach (var c in g.comps) if (c is MonoBehaviour b) r.Add(b);
        return r;
    }

    // A method by name and parameter count, whatever its access, in the class or its bases.
    internal static MethodInfo Method(Type type, string name, int argc)
    {
        if (s_methods.TryGetValue((type, name, argc), out var m)) return m;
        for (var t = type; t != null && m == null; t = t.BaseType)
            foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc) { m = x; break; }
        return s_methods[(type, name, argc)] = m;
    }

    // Exceptions thrown by game code are logged, as Unity does, and the frame goes on.
    static object Call(MethodInfo m, object target, object[] args)
    {
        try { return m.Invoke(target, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
    }

    internal static void Message(Component c, string name)
    {
        var m = Method(c.GetType(), name, 0);
        if (m != null && Call(m, c, null) is IEnumerator e && name == "Start" && c is MonoBehaviour mb) mb.StartCoroutine(e);
    }

    internal static bool Send(GameObject g, string name, object value)
    {
        bool found = false;
        foreach (var c in g.comps.ToArray())
        {
            if (!(c is MonoBehaviour) || c.destroyed) continue;
            int n = value == null ? 0 : 1;
            var m = Method(c.GetType(), name, n) ?? Method(c.GetType(), name, n = 1 - n);
            if (m == null) continue;
            found = true;
            Call(m, c, n == 0 ? null : new[] { value });
        }
        return found;
    }

    internal static void RefreshTree(GameObject g)
    {
        foreach (var x in g.Tree()) foreach (var c in x.comps.ToArray()) if (c is Behaviour b) b.Refresh();
    }

    internal static void Destroy(Object o, float t)
    {
        if (o == null) return;
        // As in Unity, an asset (a prefab template is one, with its parts) is not destroyed this way.
        var g = o as GameObject ?? (o as Component)?.go;
        if (g != null ? !g.inScene : o.asset)
        {
            Debug.LogError("Destroying assets is not permitted to avoid data loss: " + o.name);
            return;
        }
        if (t > 0) s_delayed.Add((o, Time.time + t));
        else if (!s_doomed.Contains(o)) s_doomed.Add(o);
    }

    internal static void DestroyNow(Object o)
    {
        if (ReferenceEquals(o, null) || o.destroyed) return;
        switch (o)
        {
            case GameObject g:
                var tree = g.Tree();
                foreach (var x in tree) foreach (var c in x.comps.ToArray())
                    if (c is Behaviour d && d.live && !d.destroyed) { d.live = false; Message(d, "OnDisable"); }
                foreach (var x in tree) foreach (var c in x.comps.ToArray())
                    if (c is Behaviour d && d.awoken && !d.destroyed) Message(d, "OnDestroy");
                g.transform.m_parent?.children.Remove(g.transform);
                g.transform.m_parent = null;
                foreach (var x in tree)
                {
                    scene.Remove(x);
                    foreach (var c in x.comps) Kill(c);
                    Kill(x);
                }
                break;
            case Transform _:
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                break;
            case Component c:
                if (c is Behaviour b)
                {
                    if (b.live) { b.live = false; Message(b, "OnDisable"); }
                    if (b.awoken) Message(b, "OnDestroy");
                }
                c.go.comps.Remove(c);
                Kill(c);
                break;
            default: Kill(o); break;
        }
    }

    static void Kill(Object o)
    {
        o.destroyed = true;
        all.Remove(o);
        if (o is MonoBehaviour mb) { StopCoroutines(mb); s_invokes.RemoveAll(v => ReferenceEquals(v.owner, mb)); }
    }

    // Coroutines: run at once up to the first yield, then resumed in the frame loop.
    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine == null) throw new NullReferenceException("routine is null");
        if (!owner.gameObject.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
            return null;
        }
        var co = new Coroutine { owner = owner, first = routine };
        co.stack.Push(routine);
        s_coroutines.Add(co);
        Advance(co);
        return co;
    }

    static void Advance(Coroutine co)
    {
        while (!co.done)
        {
            if (co.stack.Count == 0) { Stop(co); return; }
            var top = co.stack.Peek();
            bool more;
            try { more = top.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); Stop(co); return; }
            if (!more) { co.stack.Pop(); continue; }
            if (top.Current is IEnumerator inner) { co.stack.Push(inner); continue; }
            co.wait = top.Current;
            co.frame = Time.frameCount;
            if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
            return;
        }
    }

    static void RunCoroutines()
    {
        foreach (var co in s_coroutines.ToArray())
        {
            if (co.done) continue;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Stop(co); continue; }
            if (Time.frameCount <= co.frame) continue;
            bool ready = co.wait switch
            {
                WaitForSeconds _ => Time.time >= co.until,
                AsyncOperation a => a.isDone,
                Coroutine k => k.done,
                _ => true,
            };
            if (ready) Advance(co);
        }
    }

    static void Stop(Coroutine co) { co.done = true; s_coroutines.Remove(co); }
    internal static void StopCoroutine(Coroutine co) { if (co != null) Stop(co); }
    internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        foreach (var co in s_coroutines.ToArray()) if (ReferenceEquals(co.owner, owner) && co.first == routine) Stop(co);
    }
    internal static void StopCoroutines(MonoBehaviour owner)
    {
        foreach (var co in s_coroutines.ToArray()) if (ReferenceEquals(co.owner, owner)) Stop(co);
    }

    // Invoke timers count scaled time; a late frame catches up on missed repeats.
    internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        => s_invokes.Add(new Invocation { owner = owner, name = name, at = Time.time + time, rate = rate });
    internal static void CancelInvoke(MonoBehaviour owner, string name)
        => s_invokes.RemoveAll(v => ReferenceEquals(v.owner, owner) && (name == null || v.name == name));
    internal static bool IsInvoking(MonoBehaviour owner, string name)
        => s_invokes.Exists(v => ReferenceEquals(v.owner, owner) && (name == null || v.name == name));

    static void RunInvokes()
    {
        foreach (var v in s_invokes.ToArray())
        {
            for (int n = 0; n < 1000 && s_invokes.Contains(v) && Time.time >= v.at; n++)
            {
                if (v.rate < 0) s_invokes.Remove(v);
                else v.at = v.rate > 0 ? v.at + v.rate : Time.time + 1e-6f;
                var m = Method(v.owner.GetType(), v.name, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + v.owner.GetType().Name + "." + v.name + " couldn't be called.");
                    s_invokes.Remove(v);
                }
                else Call(m, v.owner, null);
            }
        }
    }

    // A type of any loaded assembly; on the first miss, the assemblies next to the program are loaded too.
    static bool s_scanned;
    internal static Type FindType(Func<Type, bool> match)
    {
        var r = Search(match);
        if (r != null || s_scanned) return r;
        LoadAssemblies();
        return Search(match);
    }
    // As in Unity, where every assembly of the game is loaded at start.
    internal static void LoadAssemblies()
    {
        if (s_scanned) return;
        s_scanned = true;
        foreach (var f in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            try { System.Reflection.Assembly.Load(new AssemblyName(Path.GetFileNameWithoutExtension(f))); } catch { }
    }
    static Type Search(Func<Type, bool> match)
    {
        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type[] ts;
            try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
            foreach (var t in ts) if (t != null && match(t)) return t;
        }
        return null;
    }

    internal static void Rethrow(TargetInvocationException e) => ExceptionDispatchInfo.Throw(e.InnerException ?? e);
}

public class YieldInstruction { }
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal IEnumerator first;
    internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    internal object wait;
    internal int frame;
    internal float until;
    internal bool done;
}
public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
// Completes at the next frame.
public class AsyncOperation : YieldInstruction
{
    internal int doneFrame = Time.frameCount + 1;
    public bool isDone => Time.frameCount >= doneFrame;
    /// <summary>
    /// Only 0 or 1 here, whereas Unity reports values in between while the operation runs.
    /// </summary>
    public float progress => isDone ? 1 : 0;
}

public class Time
{
    static double s_stepped;
    static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();
    public static float time { get; private set; }
    public static float deltaTime { get; private set; }
    public static float unscaledTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static int frameCount { get; private set; }
    public static float timeScale { get; set; } = 1;
    // Real clock plus every stepped second, so stepping advances it at least as far as the steps.
    public static float realtimeSinceStartup => (float)(s_stepped + s_clock.Elapsed.TotalSeconds);

    internal static void Advance(float s)
    {
        frameCount++;
        unscaledDeltaTime = s;
        // deltaTime is not capped here, unlike Unity, which limits it to Time.maximumDeltaTime; a
        // 2-second step at timeScale 1 adds the full 2 seconds to time.
        deltaTime = s * timeScale;
        time += deltaTime;
        unscaledTime += s;
        s_stepped += s;
    }
    internal static void Reset()
    {
        time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
        frameCount = 0;
        timeScale = 1;
        s_stepped = 0;
        s_clock.Restart();
    }
}

public static class Debug
{
    // Level ("Log", "Warning", "Error", "Exception") and message of every line logged.
    public static event Action<string, string> logged;
    public static void Log(object message) => Write("Log", message);
    public static void LogWarning(object message) => Write("Warning", message);
    public static void LogError(object message) => Write("Error", message);
    public static void LogException(Exception exception) => Write("Exception", exception);
    static void Write(string level, object message)
    {
        string s = message?.ToString() ?? "Null";
        Console.Out.WriteLine(level == "Log" ? s : level + ": " + s);
        logged?.Invoke(level, s);
    }
}

public class Application
{
    static string s_streaming, s_persistent;
    /// <summary>
    /// Settable here, unlike Unity, where dataPath, streamingAssetsPath, persistentDataPath and
    /// identifier are read-only.
    /// </summary>
    public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
    public static string streamingAssetsPath { get => s_streaming ?? Path.Combine(dataPath, "StreamingAssets"); set => s_streaming = value; }
    // exists, as on a device
    public static string persistentDataPath { get => Directory.CreateDirectory(s_persistent ?? Path.Combine(Path.GetTempPath(), "persistentData")).FullName; set => s_persistent = value; }
    public static string identifier { get; set; } = "com.example.game";
}

public class Screen
{
    /// <summary>
    /// Settable here, unlike Unity, where Screen.width and Screen.height are read-only and change
    /// only through Screen.SetResolution.
    /// </summary>
    public static int width { get; set; } = 1280;
    public static int height { get; set; } = 720;
}

/// <summary>
/// Holds only mouse-button releases; Unity's other Input queries (keys, axes, touches, positions)
/// do not exist here.
/// </summary>
public class Input
{
    static readonly Dictionary<int, int> s_up = new Dictionary<int, int>();
    // True from the release until the end of the next Engine.Step.
    public static bool GetMouseButtonUp(int button) => s_up.TryGetValue(button, out var f) && Time.frameCount <= f + 1;
    /// <summary>
    /// Not part of Unity's Input: it records a release at the current frame count, and
    /// GetMouseButtonUp reports it until EndFrame drops it.
    /// </summary>
    public static void ReleaseMouseButton(int button) => s_up[button] = Time.frameCount;
    internal static void EndFrame() { foreach (var k in new List<int>(s_up.Keys)) if (Time.frameCount >= s_up[k] + 1) s_up.Remove(k); }
    internal static void Reset() => s_up.Clear();
}
