// Stand-in for the Unity engine (no rendering): Mathf, Color, Color32, Rect, Ray, Plane, RaycastHit, Random, AnimationCurve.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public struct Mathf
{
    public const float PI = (float)Math.PI, Infinity = float.PositiveInfinity, NegativeInfinity = float.NegativeInfinity;
    public const float Epsilon = float.Epsilon, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI;

    public static float Abs(float f) => Math.Abs(f);
    public static int Abs(int i) => Math.Abs(i);
    public static float Min(float a, float b) => a < b ? a : b;
    public static int Min(int a, int b) => a < b ? a : b;
    public static float Max(float a, float b) => a > b ? a : b;
    public static int Max(int a, int b) => a > b ? a : b;
    public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
    public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
    public static float Clamp01(float v) => Clamp(v, 0, 1);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
    public static float InverseLerp(float a, float b, float v) => a != b ? Clamp01((v - a) / (b - a)) : 0;
    public static float MoveTowards(float cur, float target, float maxDelta) => Math.Abs(target - cur) <= maxDelta ? target : cur + Sign(target - cur) * maxDelta;
    public static float Sqrt(float f) => (float)Math.Sqrt(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Tan(float f) => (float)Math.Tan(f);
    public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    public static float Asin(float f) => (float)Math.Asin(f);
    public static float Acos(float f) => (float)Math.Acos(f);
    public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    public static float Floor(float f) => (float)Math.Floor(f);
    public static float Ceil(float f) => (float)Math.Ceiling(f);
    public static float Round(float f) => (float)Math.Round(f);
    public static int FloorToInt(float f) => (int)Math.Floor(f);
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8);
    public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0, length);
    public static float PingPong(float t, float length) => length - Math.Abs(Repeat(t, length * 2) - length);
    public static float DeltaAngle(float current, float target) { float d = Repeat(target - current, 360); return d > 180 ? d - 360 : d; }
    public static float SmoothStep(float from, float to, float t) { t = Clamp01(t); t = -2 * t * t * t + 3 * t * t; return to * t + from * (1 - t); }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public Color(float r, float g, float b) : this(r, g, b, 1) { }

    public static Color white => new Color(1, 1, 1);
    public static Color black => new Color(0, 0, 0);
    public static Color clear => new Color(0, 0, 0, 0);
    public static Color red => new Color(1, 0, 0);
    public static Color green => new Color(0, 1, 0);
    public static Color blue => new Color(0, 0, 1);
    public static Color yellow => new Color(1, 0.92f, 0.016f);
    public static Color gray => new Color(0.5f, 0.5f, 0.5f);
    public static Color grey => gray;

    public static Color Lerp(Color a, Color b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
    public static Color operator +(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
    public static Color operator -(Color a, Color b) => new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a);
    public static Color operator *(Color a, Color b) => new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a);
    public static Color operator *(Color a, float f) => new Color(a.r * f, a.g * f, a.b * f, a.a * f);
    public static Color operator *(float f, Color a) => a * f;
    public static Color operator /(Color a, float f) => new Color(a.r / f, a.g / f, a.b / f, a.a / f);
    public static bool operator ==(Color a, Color b) { var d = a - b; return d.r * d.r + d.g * d.g + d.b * d.b + d.a * d.a < 9.99999944e-11f; }
    public static bool operator !=(Color a, Color b) => !(a == b);
    public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);

    public override bool Equals(object o) => o is Color c && r == c.r && g == c.g && b == c.b && a == c.a;
    public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public struct Color32
{
    public byte r, g, b, a;
    public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255);
    public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
    public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

    public float xMin => x;
    public float yMin => y;
    public float xMax => x + width;
    public float yMax => y + height;
    public Vector2 center => new Vector2(x + width / 2, y + height / 2);
    public Vector2 position { get => new Vector2(x, y); set { x = value.x; y = value.y; } }
    public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
    public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
    public bool Overlaps(Rect o) => o.xMax > xMin && o.xMin < xMax && o.yMax > yMin && o.yMin < yMax;
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
}

public struct Ray
{
    Vector3 m_dir;
    public Vector3 origin;
    public Vector3 direction { get => m_dir; set => m_dir = value.normalized; }
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_dir = direction.normalized; }
    public Vector3 GetPoint(float distance) => origin + m_dir * distance;
    public override string ToString() => "Origin: " + origin + ", Dir: " + m_dir;
}

public struct RaycastHit
{
    public Vector3 point, normal;
    public float distance;
    public Collider collider;
    /// <summary>
    /// This hit has no rigidbody field, so transform always comes from the collider; Unity returns
    /// the transform of an attached Rigidbody when there is one, and the collider's otherwise.
    /// </summary>
    public Transform transform => collider?.transform;
}

public struct Plane
{
    public Vector3 normal;
    public float distance;
    public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }
    public Plane(Vector3 inNormal, float d) { normal = inNormal.normalized; distance = d; }
    public float GetDistanceToPoint(Vector3 p) => Vector3.Dot(normal, p) + distance;
    // A parallel ray gives 0 and false; a ray pointing away gives false with the negative distance set.
    public bool Raycast(Ray ray, out float enter)
    {
        float vdot = Vector3.Dot(ray.direction, normal), ndot = -Vector3.Dot(ray.origin, normal) - distance;
        if (Mathf.Approximately(vdot, 0)) { enter = 0; return false; }
        enter = ndot / vdot;
        return enter > 0;
    }
}

public static class Random
{
    /// <summary>
    /// This State holds nothing, unlike Unity's Random.State, and nothing here reads or restores
    /// the generator's state.
    /// </summary>
    public struct State { }
    static System.Random s_r = new System.Random();
    /// <summary>
    /// This seeds System.Random, so a given seed produces a different sequence here than it does in
    /// Unity.
    /// </summary>
    public static void InitState(int seed) => s_r = new System.Random(seed);
    /// <summary>
    /// NextDouble never returns 1, so value here is in [0, 1), while Unity's value can also be
    /// exactly 1.
    /// </summary>
    public static float value => (float)s_r.NextDouble();
    /// <summary>
    /// When min &lt; max, max is never returned here, unlike Unity, where the float Range includes
    /// max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)s_r.NextDouble() * (max - min);
    // max is excluded.
    public static int Range(int min, int max) => min < max ? s_r.Next(min, max) : min > max ? s_r.Next(max + 1, min + 1) : min;
    public static Vector2 insideUnitCircle
    {
        get { double a = s_r.NextDouble() * 2 * Math.PI, r = Math.Sqrt(s_r.NextDouble()); return new Vector2((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a))); }
    }
}

public struct Keyframe
{
    public float time, value, inTangent, outTangent;
    public Keyframe(float time, float value) : this(time, value, 0, 0) { }
    public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
}

// Cubic Hermite between keys (outTangent of the left key, inTangent of the right one), clamped outside the keys.
public class AnimationCurve
{
    readonly List<Keyframe> m_keys = new List<Keyframe>();

    public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
    public Keyframe[] keys
    {
        get => m_keys.ToArray();
        set { m_keys.Clear(); m_keys.AddRange(value ?? new Keyframe[0]); m_keys.Sort((a, b) => a.time.CompareTo(b.time)); }
    }
    public int length => m_keys.Count;
    public Keyframe this[int index] => m_keys[index];

    // Returns the key's index, or -1 when a key already has that time.
    public int AddKey(Keyframe key)
    {
        if (m_keys.Exists(k => k.time == key.time)) return -1;
        int i = m_keys.FindIndex(k => k.time > key.time);
        if (i < 0) i = m_keys.Count;
        m_keys.Insert(i, key);
        return i;
    }
    // The new key gets straight-line tangents to its neighbours, and they towards it.
    public int AddKey(float time, float value)
    {
        int i = AddKey(new Keyframe(time, value, float.NaN, float.NaN));
        if (i < 0) return i;
        var k = m_keys[i];
        k.inTangent = Slope(i - 1, i, i + 1);
        k.outTangent = Slope(i, i + 1, i - 1);
        m_keys[i] = k;
        if (i > 0) { var p = m_keys[i - 1]; p.outTangent = k.inTangent; m_keys[i - 1] = p; }
        if (i + 1 < m_keys.Count) { var n = m_keys[i + 1]; n.inTangent = k.outTangent; m_keys[i + 1] = n; }
        return i;
    }
    // Slope between keys a and b, or between b and c when a or b is missing (0 for a lone key).
    float Slope(int a, int b, int c)
    {
        if (a < 0 || b >= m_keys.Count) { if (c < 0 || c >= m_keys.Count) return 0; (a, b) = a < 0 ? (b, c) : (c, a); }
        var ka = m_keys[Math.Min(a, b)];
        var kb = m_keys[Math.Max(a, b)];
        return kb.time == ka.time ? 0 : (kb.value - ka.value) / (kb.time - ka.time);
    }

    public float Evaluate(float time)
    {
        int n = m_keys.Count;
        if (n == 0) return 0;
        if (time <= m_keys[0].time) return m_keys[0].value;
        if (time >= m_keys[n - 1].time) return m_keys[n - 1].value;
        int i = 0;
        while (time > m_keys[i + 1].time) i++;
        Keyframe a = m_keys[i], b = m_keys[i + 1];
        float dt = b.time - a.time;
        if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
        float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
        return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
    }

    public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
    {
        float s = timeEnd == timeStart ? 0 : (valueEnd - valueStart) / (timeEnd - timeStart);
        return new AnimationCurve(new Keyframe(timeStart, valueStart, s, s), new Keyframe(timeEnd, valueEnd, s, s));
    }
    public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
    public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        => new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));

    // Prefab text: keys "t,v" or "t,v,in,out" separated by ';'; omitted tangents are the straight slopes to the neighbours.
    internal static AnimationCurve Parse(string s)
    {
        var c = new AnimationCurve();
        foreach (var part in s.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            var f = Array.ConvertAll(part.Split(','), x => float.Parse(x, CultureInfo.InvariantCulture));
            c.m_keys.Add(f.Length >= 4 ? new Keyframe(f[0], f[1], f[2], f[3]) : new Keyframe(f[0], f[1], float.NaN, float.NaN));
        }
        c.m_keys.Sort((a, b) => a.time.CompareTo(b.time));
        for (int i = 0; i < c.m_keys.Count; i++)
        {
            var k = c.m_keys[i];
            if (float.IsNaN(k.inTangent)) k.inTangent = c.Slope(i - 1, i, i + 1);
            if (float.IsNaN(k.outTangent)) k.outTangent = c.Slope(i, i + 1, i - 1);
            c.m_keys[i] = k;
        }
        return c;
    }
}
