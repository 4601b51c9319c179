// Stand-in for the Unity engine (no rendering): camera projection, renderers, materials, textures, sprites, box colliders, gizmos, canvas.
using System;
using System.Collections.Generic;

namespace UnityEngine;

// Looks along its transform's forward (+Z unrotated); the screen is Screen.width x Screen.height.
public class Camera : Behaviour
{
    public float fieldOfView { get; set; } = 60;
    public float nearClipPlane { get; set; } = 0.3f;
    public float farClipPlane { get; set; } = 1000;
    public bool orthographic { get; set; }
    public float orthographicSize { get; set; } = 5;
    /// <summary>
    /// The full screen size is always returned here, whatever viewport rect the camera has; in
    /// Unity these follow the camera's own pixel rect.
    /// </summary>
    public int pixelWidth => Screen.width;
    public int pixelHeight => Screen.height;
    public float aspect => (float)pixelWidth / pixelHeight;

    // The first enabled camera on an active object.
    public static Camera main
    {
        get
        {
            // No tag is checked here: the first enabled camera in scene order is returned, while
            // Unity returns the first enabled camera tagged MainCamera.
            foreach (var g in Engine.scene) if (g.activeInHierarchy) foreach (var c in g.comps) if (c is Camera cam && cam.enabled) return cam;
            return null;
        }
    }

    Vector3 ToCamera(Vector3 p) => Quaternion.Inverse(transform.rotation) * (p - transform.position);
    Vector3 FromCamera(Vector3 p) => transform.position + transform.rotation * p;
    // Half the view height at distance z.
    float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

    // x, y in 0..1 from the bottom-left; z = distance in front of the camera.
    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        var c = ToCamera(position);
        float h = HalfHeight(c.z);
        return new Vector3(0.5f + c.x / (h * aspect) * 0.5f, 0.5f + c.y / h * 0.5f, c.z);
    }
    public Vector3 WorldToScreenPoint(Vector3 position) { var v = WorldToViewportPoint(position); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
    public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
    public Vector3 ViewportToWorldPoint(Vector3 position)
    {
        float h = HalfHeight(position.z);
        return FromCamera(new Vector3((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z));
    }
    public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
    // Starts on the near plane.
    public Ray ViewportPointToRay(Vector3 position)
    {
        var o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
        return new Ray(o, orthographic ? transform.forward : o - transform.position);
    }
    public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
}

public class Renderer : Component
{
    Material m_shared, m_own;
    MaterialPropertyBlock m_block;
    public bool enabled { get; set; } = true;
    public int sortingOrder { get; set; }
    public Material sharedMaterial { get => m_shared; set { m_shared = value; m_own = null; } }
    // The first get makes this renderer's own copy of the shared material, as Unity does.
    public Material material
    {
        get
        {
            if (m_own == null)
            {
                m_own = m_shared != null ? new Material(m_shared) { name = m_shared.name + " (Instance)" } : new Material((Shader)null);
                m_shared = m_own;
            }
            return m_own;
        }
        set => m_shared = m_own = value;
    }
    public void SetPropertyBlock(MaterialPropertyBlock properties) => m_block = properties?.Copy();
    public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.Clear(); if (m_block != null) foreach (var kv in m_block.values) dest.values[kv.Key] = kv.Value; }
}

public class MeshRenderer : Renderer { }
public class TrailRenderer : Renderer { }

public class SpriteRenderer : Renderer
{
    public Sprite sprite { get; set; }
    public Color color { get; set; } = Color.white;
    public bool flipX { get; set; }
    public bool flipY { get; set; }
}

public class LineRenderer : Renderer
{
    Vector3[] m_pos = { Vector3.zero, Vector3.forward };
    public int positionCount { get => m_pos.Length; set => Array.Resize(ref m_pos, Math.Max(0, value)); }
    public void SetPosition(int index, Vector3 position) => m_pos[index] = position;
    public Vector3 GetPosition(int index) => m_pos[index];
    public void SetPositions(Vector3[] positions) { for (int i = 0; i < positions.Length && i < m_pos.Length; i++) m_pos[i] = positions[i]; }
    public Color startColor { get; set; } = Color.white;
    public Color endColor { get; set; } = Color.white;
    public float startWidth { get; set; } = 1;
    public float endWidth { get; set; } = 1;
    public bool useWorldSpace { get; set; } = true;
}

public class MaterialPropertyBlock
{
    internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
    public bool isEmpty => values.Count == 0;
    public void Clear() => values.Clear();
    public void SetColor(string name, Color value) => values[name] = value;
    public Color GetColor(string name) => values.TryGetValue(name, out var v) && v is Color c ? c : default;
    public void SetFloat(string name, float value) => values[name] = value;
    public float GetFloat(string name) => values.TryGetValue(name, out var v) && v is float f ? f : 0;
    internal MaterialPropertyBlock Copy() { var b = new MaterialPropertyBlock(); foreach (var kv in values) b.values[kv.Key] = kv.Value; return b; }
}

public class Material : Object
{
    internal Dictionary<string, object> props = new Dictionary<string, object>();
    public Shader shader { get; set; }
    public Material(Shader shader) { this.shader = shader; }
    public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
    public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
    public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
    /// <summary>
    /// True only once a value has been set under that name, unlike Unity, where the answer comes
    /// from the properties the shader declares, whether or not a value was set.
    /// </summary>
    public bool HasProperty(string name) => props.ContainsKey(name);
    public void SetColor(string name, Color value) => props[name] = value;
    public Color GetColor(string name) => props.TryGetValue(name, out var v) && v is Color c ? c : default;
    public void SetFloat(string name, float value) => props[name] = value;
    public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0;
    public void SetTexture(string name, Texture value) => props[name] = value;
    public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? v as Texture : null;
}

public class Shader : Object
{
    internal static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
    internal static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
    internal Shader() { }
    // Any name gives a shader of that name (the same one each time).
    public static Shader Find(string name)
    {
        // Unity returns null for a name that matches no shader; here an unknown name never gives
        // null.
        if (!found.TryGetValue(name, out var s) || s == null) found[name] = s = new Shader { name = name };
        return s;
    }
    public static void SetGlobalFloat(string name, float value) => globals[name] = value;
    public static float GetGlobalFloat(string name) => globals.TryGetValue(name, out var v) ? v : 0;
    /// <summary>
    /// Does nothing in this stub; Unity fully loads all shaders in this call.
    /// </summary>
    public static void WarmupAllShaders() { }
}

public class Texture : Object
{
    public int width { get; internal set; }
    public int height { get; internal set; }
}

public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32, RGB565 }

public class Texture2D : Texture
{
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
    public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { this.format = format; }
    public TextureFormat format { get; } = TextureFormat.RGBA32;

    // Reads the size from PNG (IHDR) or JPEG (SOF) data; anything else fails.
    public bool LoadImage(byte[] data)
    {
        // No pixels are decoded or kept, and only width and height change, while Unity decodes the
        // image data into the texture.
        if (!ImageSize(data, out int w, out int h)) return false;
        width = w;
        height = h;
        return true;
    }

    static bool ImageSize(byte[] d, out int w, out int h)
    {
        w = h = 0;
        if (d == null || d.Length < 4) return false;
        if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G' && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R')
        {
            w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
            h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
            return w > 0 && h > 0;
        }
        if (d[0] != 0xFF || d[1] != 0xD8) return false;
        for (int i = 2; i + 9 < d.Length;)
        {
            if (d[i] != 0xFF) return false;
            int m = d[i + 1];
            if (m == 0xFF) { i++; continue; }
            if (m == 0x01 || (m >= 0xD0 && m <= 0xD8)) { i += 2; continue; }
            if (m == 0xD9 || m == 0xDA) return false;
            if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
            {
                h = d[i + 5] << 8 | d[i + 6];
                w = d[i + 7] << 8 | d[i + 8];
                return w > 0 && h > 0;
            }
            i += 2 + (d[i + 2] << 8 | d[i + 3]);
        }
        return false;
    }
}

public class Sprite : Object
{
    public Texture2D texture { get; private set; }
    public Rect rect { get; private set; }
    // In pixels from the rect's bottom-left corner.
    public Vector2 pivot { get; private set; }
    // pivot: normalised (0..1) within the rect.
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        => new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), name = texture != null ? texture.name : "" };
}

public class Collider : Component { public bool enabled { get; set; } = true; }

// An axis-aligned box in world space: center and size follow the transform's position and scale; rotation is ignored.
public class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = Vector3.one;

    internal bool Hit(Ray ray, out float distance)
    {
        var s = transform.lossyScale;
        var c = transform.position + Vector3.Scale(center, s);
        var e = Vector3.Scale(size, s) * 0.5f;
        float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
        distance = 0;
        for (int i = 0; i < 3; i++)
        {
            float o = ray.origin[i], d = ray.direction[i], lo = c[i] - Math.Abs(e[i]), hi = c[i] + Math.Abs(e[i]);
            if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
            float a = (lo - o) / d, b = (hi - o) / d;
            tmin = Math.Max(tmin, Math.Min(a, b));
            tmax = Math.Min(tmax, Math.Max(a, b));
            if (tmin > tmax) return false;
        }
        distance = tmin;
        return tmin >= 0;
    }
}

public class Physics
{
    // The nearest enabled BoxCollider on an active object; rays starting inside a box do not hit it.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        float best = maxDistance;
        bool any = false;
        foreach (var g in Engine.scene)
        {
            if (!g.activeInHierarchy) continue;
            foreach (var c in g.comps)
                if (c is BoxCollider b && b.enabled && b.Hit(ray, out float d) && d <= best)
                {
                    best = d;
                    any = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = b };
                }
        }
        return any;
    }
    public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity);
}

// Draw calls are recorded in `drawn` (kind "WireCube": a = center, b = size; kind "Line": a = from, b = to).
public class Gizmos
{
    public static Color color { get; set; } = Color.white;
    public static readonly List<(string kind, Vector3 a, Vector3 b, Color color)> drawn = new List<(string, Vector3, Vector3, Color)>();
    public static void DrawWireCube(Vector3 center, Vector3 size) => drawn.Add(("WireCube", center, size, color));
    public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add(("Line", from, to, color));
}

public class Canvas : Behaviour
{
    public Camera worldCamera { get; set; }
    public float scaleFactor { get; set; } = 1;
    public bool isRootCanvas
    {
        get { for (var t = transform.parent; t != null; t = t.parent) if (t.GetComponent<Canvas>() != null) return false; return true; }
    }
    public Canvas rootCanvas
    {
        get { var r = this; for (var t = transform.parent; t != null; t = t.parent) if (t.GetComponent<Canvas>() is Canvas c) r = c; return r; }
    }
}
