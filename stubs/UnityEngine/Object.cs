// Stand-in for the Unity engine (no rendering): object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
[AttributeUsage(AttributeTargets.Field)]
public class TooltipAttribute : Attribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }

public class Object
{
    static int s_next;
    internal int id = ++s_next;
    // asset: loaded from a bundle or Resources, which Object.Destroy leaves in place
    internal bool destroyed, asset;
    string m_name = "";

    public Object() { Engine.all.Add(this); }

    // Components share their GameObject's name.
    Object Named => this is Component c && !ReferenceEquals(c.go, null) ? c.go : this;
    public string name { get => Named.m_name; set => Named.m_name = value; }
    public int GetInstanceID() => id;
    public override int GetHashCode() => id;
    public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
    public override string ToString() => name + " (" + GetType().FullName + ")";

    static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !Dead(o);

    public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
    public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
    public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
    public static void DontDestroyOnLoad(Object target)
    {
        var g = target as GameObject ?? (target as Component)?.go;
        if (g != null) g.transform.root.gameObject.dontDestroy = true;
    }

    public static Object Instantiate(Object original) => Clone(original, null);
    public static Object Instantiate(Object original, Transform parent) => Clone(original, parent);
    public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
    public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

    static Object Clone(Object o, Transform parent)
    {
        if (o == null) throw new ArgumentException("The Object you want to instantiate is null.");
        switch (o)
        {
            case GameObject g: return GameObject.CloneTree(g, parent, true);
            case Component c: return GameObject.CloneTree(c.go, parent, true).comps[c.go.comps.IndexOf(c)];
            case Material m: return new Material(m) { name = m.name + "(Clone)" };
            default:
                // Other objects are copied with MemberwiseClone, so reference fields such as lists
                // and arrays stay shared with the original; Unity's Instantiate copies their
                // serialized data into new instances instead.
                var a = (Object)o.MemberwiseClone();
                a.id = ++s_next;
                a.asset = false;
                a.name += "(Clone)";
                Engine.all.Add(a);
                return a;
        }
    }

    // Active objects in the scene; Behaviours must also be enabled.
    public static T[] FindObjectsOfType<T>() where T : Object
    {
        var r = new List<T>();
        foreach (var g in Engine.scene.ToArray())
        {
            if (!g.activeInHierarchy) continue;
            if (g is T tg) r.Add(tg);
            foreach (var c in g.comps) if (c is T t && (!(c is Behaviour b) || b.enabled)) r.Add(t);
        }
        return r.ToArray();
    }
    public static T FindObjectOfType<T>() where T : Object { var a = FindObjectsOfType<T>(); return a.Length > 0 ? a[0] : null; }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new List<Component>();
    internal bool active = true, inScene, dontDestroy;
    Transform m_t;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name) : this(name, true) { }
    public GameObject(string name, params Type[] components) : this(name, true) { foreach (var t in components) AddComponent(t); }
    // live = false makes an asset (prefab template): not in any scene, never gets messages.
    internal GameObject(string name, bool live)
    {
        this.name = name;
        inScene = live;
        comps.Add(m_t = (Transform)Component.Create(typeof(Transform), this));
        if (live) Engine.scene.Add(this);
    }

    public Transform transform => m_t;
    public bool activeSelf => active;
    internal bool ActiveChain => active && (m_t.m_parent == null || m_t.m_parent.go.ActiveChain);
    public bool activeInHierarchy => inScene && !destroyed && ActiveChain;
    public void SetActive(bool value)
    {
        if (active == value) return;
        active = value;
        Engine.RefreshTree(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type t)
    {
        // UI components live on a RectTransform, as Unity's RequireComponent gives them.
        if (t == typeof(RectTransform) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(t) || typeof(Canvas).IsAssignableFrom(t))
            if (!(m_t is RectTransform)) ReplaceTransform();
        if (typeof(Transform).IsAssignableFrom(t)) return m_t;
        if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) throw new ArgumentException("Cannot add component of type " + t);
        var c = Component.Create(t, this);
        comps.Add(c);
        if (c is Behaviour b) b.Refresh();
        return c;
    }

    void ReplaceTransform()
    {
        var old = m_t;
        var rt = (RectTransform)Component.Create(typeof(RectTransform), this);
        rt.TakeOver(old);
        comps[0] = m_t = rt;
        old.destroyed = true;
        Engine.all.Remove(old);
    }

    public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
    public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
    public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in comps) if (c is T t) r.Add(t); return r.ToArray(); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var r = new List<T>();
        foreach (var g in Tree()) if (includeInactive || g.ActiveChain) foreach (var c in g.comps) if (c is T t) r.Add(t);
        return r.ToArray();
    }
    public T GetComponentInParent<T>()
    {
        // Inactive GameObjects are searched too, unlike Unity, which by default returns only
        // components on active GameObjects.
        for (var t = m_t; t != null; t = t.m_parent) if (t.go.GetComponent<T>() is T c) return c;
        return default;
    }

    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            Debug.LogError("SendMessage " + methodName + " has no receiver!");
    }
    public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
    public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        bool any = false;
        foreach (var g in Tree()) if (g == this || g.activeInHierarchy) any |= Engine.Send(g, methodName, value);
        if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
    }
    public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

    // Active scene objects by name; "a/b" finds b under an object named a ("/a/b": a is a root).
    public static GameObject Find(string name)
    {
        string path = name.TrimStart('/');
        int cut = path.IndexOf('/');
        string first = cut < 0 ? path : path.Substring(0, cut);
        foreach (var g in Engine.scene.ToArray())
        {
            if (g.name != first || !g.activeInHierarchy || (name.StartsWith("/") && g.m_t.m_parent != null)) continue;
            if (cut < 0) return g;
            var t = g.m_t.Find(path.Substring(cut + 1));
            if (t != null && t.go.activeInHierarchy) return t.go;
        }
        return null;
    }

    // This object and its descendants, depth first.
    internal List<GameObject> Tree() { var r = new List<GameObject>(); Walk(r); return r; }
    void Walk(List<GameObject> r) { r.Add(this); foreach (var c in m_t.children) c.go.Walk(r); }

    // Copies a hierarchy: components' serialized fields are copied, references into the copied
    // hierarchy point at the copies, collections become new collections.
    internal static GameObject CloneTree(GameObject src, Transform parent, bool live)
    {
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        var pairs = new List<(Component, Component)>();
        GameObject Make(GameObject s, Transform p)
        {
            var g = new GameObject(s.name, live) { active = s.active };
            map[s] = g;
            if (s.m_t is RectTransform) g.ReplaceTransform();
            g.m_t.CopyPose(s.m_t);
            if (p != null) g.m_t.Attach(p);
            map[s.m_t] = g.m_t;
            pairs.Add((s.m_t, g.m_t));
            for (int i = 1; i < s.comps.Count; i++)
            {
                var c = Component.Create(s.comps[i].GetType(), g);
                g.comps.Add(c);
                map[s.comps[i]] = c;
                pairs.Add((s.comps[i], c));
            }
            foreach (var ch in s.m_t.children.ToArray()) Make(ch.go, g.m_t);
            return g;
        }
        var root = Make(src, parent);
        root.name = src.name + "(Clone)";
        if (parent == null && src.m_t.m_parent != null) { root.m_t.lp = src.m_t.position; root.m_t.localRotation = src.m_t.rotation; }
        foreach (var (a, b) in pairs) CopyFields(a, b, map);
        if (live) Engine.RefreshTree(root);
        return root;
    }

    static void CopyFields(Component a, Component b, Dictionary<object, object> map)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = a.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
        {
            // Engine types copy all their state; game types copy what Unity serializes.
            bool own = t.Assembly == typeof(Object).Assembly;
            foreach (var f in t.GetFields(all))
                if (own || (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))))
                    f.SetValue(b, Remap(f.GetValue(a), map));
        }
        if (a is Behaviour ba) ((Behaviour)b).m_enabled = ba.m_enabled;
    }

    static object Remap(object v, Dictionary<object, object> map)
    {
        switch (v)
        {
            case null: return null;
            case Object o: return map.TryGetValue(o, out var n) ? n : o;
            // The copy gets a fresh, empty event, so listeners set up in the inspector are lost;
            // Unity's Instantiate copies an event's persistent listeners.
            case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType(), true);
            case Array a when a.Rank == 1:
                var r = (Array)a.Clone();
                for (int i = 0; i < r.Length; i++) r.SetValue(Remap(r.GetValue(i), map), i);
                return r;
            // Dictionaries are rebuilt with remapped entries here, though Unity does not serialize
            // dictionary fields, so its copy keeps whatever the new component's own initializer
            // gives them.
            case IDictionary d:
                var nd = (IDictionary)Activator.CreateInstance(d.GetType());
                foreach (DictionaryEntry e in d) nd[Remap(e.Key, map)] = Remap(e.Value, map);
                return nd;
            case IList l when v.GetType().IsGenericType:
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) nl.Add(Remap(x, map));
                return nl;
            default: return v;
        }
    }
}

public class Component : Object
{
    static GameObject s_pending;
    internal GameObject go;

    public Component() { go = s_pending; }
    // The owner is known before the constructor runs, so constructors may use gameObject/transform.
    internal static Component Create(Type t, GameObject g)
    {
        var was = s_pending;
        s_pending = g;
        try { var c = (Component)Activator.CreateInstance(t, true); c.go = g; return c; }
        finally { s_pending = was; }
    }

    public GameObject gameObject => go;
    public Transform transform => go?.transform;
    public T GetComponent<T>() => go.GetComponent<T>();
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T[] GetComponents<T>() => go.GetComponents<T>();
    public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
    public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);
    public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(methodName, value, options);
}

public class Behaviour : Component
{
    internal bool m_enabled = true, awoken, live, started;

    public bool enabled { get => m_enabled; set { if (m_enabled == value) return; m_enabled = value; Refresh(); } }
    public bool isActiveAndEnabled => m_enabled && go != null && go.activeInHierarchy;

    // Brings the messages up to date with the object's state: Awake once when first active,
    // OnEnable/OnDisable on changes; coroutines stop while the object is inactive.
    internal void Refresh()
    {
        if (destroyed || go == null) return;
        bool act = go.activeInHierarchy;
        if (act && !awoken) { awoken = true; Engine.Message(this, "Awake"); }
        bool want = act && m_enabled && !destroyed;
        if (want && !live) { live = true; Engine.Message(this, "OnEnable"); }
        else if (!want && live) { live = false; Engine.Message(this, "OnDisable"); }
        if (!act && this is MonoBehaviour mb) Engine.StopCoroutines(mb);
    }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(routine);
    public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(this, routine);
    public void StopAllCoroutines() => Engine.StopCoroutines(this);
    public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
    public void CancelInvoke() => Engine.CancelInvoke(this, null);
    public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
    public bool IsInvoking() => Engine.IsInvoking(this, null);
    public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
}
