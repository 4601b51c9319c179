// Stand-in for the Unity engine (no rendering): Vector2/3/4, Quaternion (Unity's Z-X-Y euler order) and Matrix4x4.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 one => new Vector2(1, 1);
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 down => new Vector2(0, -1);
    public static Vector2 left => new Vector2(-1, 0);
    public static Vector2 right => new Vector2(1, 0);

    public float sqrMagnitude => x * x + y * y;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public void Normalize() => this = normalized;

    public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
    public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
    public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
    public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, float t) => a + (b - a) * t;
    public static Vector2 MoveTowards(Vector2 a, Vector2 b, float maxDelta) { var d = b - a; float m = d.magnitude; return m <= maxDelta || m == 0 ? b : a + d / m * maxDelta; }
    public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator *(float d, Vector2 a) => a * d;
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    // Approximate, as Unity's.
    public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 9.99999944e-11f;
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
    public override int GetHashCode() => HashCode.Combine(x, y);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public Vector3(float x, float y) : this(x, y, 0) { }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 down => new Vector3(0, -1, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);

    /// <summary>
    /// Read-only in this stub. Unity's Vector3 indexer also has a setter, so code that writes v[i]
    /// will not compile against this one.
    /// </summary>
    public float this[int i] => i == 0 ? x : i == 1 ? y : i == 2 ? z : throw new IndexOutOfRangeException();
    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public void Normalize() => this = normalized;

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
    public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
    public static Vector3 MoveTowards(Vector3 a, Vector3 b, float maxDelta) { var d = b - a; float m = d.magnitude; return m <= maxDelta || m == 0 ? b : a + d / m * maxDelta; }
    public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944e-11f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
    public override int GetHashCode() => HashCode.Combine(x, y, z);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Vector4
{
    /// <summary>
    /// Only the fields, a constructor and ToString exist here. Unity's Vector4 also has arithmetic,
    /// constants and conversions to and from Vector2 and Vector3.
    /// </summary>
    public float x, y, z, w;
    public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = 2 * Vector3.Cross(u, v);
        return v + q.w * t + Vector3.Cross(u, t);
    }

    static Quaternion Axis(double deg, float ax, float ay, float az)
    {
        double h = deg * Math.PI / 360;
        float s = (float)Math.Sin(h);
        return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
    }
    // Rotates about z, then x, then y (all in degrees).
    public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
    public static Quaternion AngleAxis(float angle, Vector3 axis) { var n = axis.normalized; return Axis(angle, n.x, n.y, n.z); }
    public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
    public static Quaternion Inverse(Quaternion q)
    {
        float n = Dot(q, q);
        return n == 0 ? identity : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
    }

    // Row-major 3x3 rotation matrix of the normalised quaternion.
    internal double[] Rot()
    {
        double n = Math.Sqrt(Dot(this, this)), a = x / n, b = y / n, c = z / n, d = w / n;
        if (n == 0) { a = b = c = 0; d = 1; }
        return new[] {
            1 - 2 * (b * b + c * c), 2 * (a * b - d * c), 2 * (a * c + d * b),
            2 * (a * b + d * c), 1 - 2 * (a * a + c * c), 2 * (b * c - d * a),
            2 * (a * c - d * b), 2 * (b * c + d * a), 1 - 2 * (a * a + b * b) };
    }

    internal static float Norm(float deg) { deg %= 360; if (deg < 0) deg += 360; return deg >= 360 || deg == 0 ? 0 : deg; }

    // Angles in [0,360) for the Z-X-Y order.
    public Vector3 eulerAngles
    {
        get
        {
            var m = Rot();
            double sx = Math.Max(-1, Math.Min(1, -m[5])), ex = Math.Asin(sx), ey, ez;
            if (Math.Abs(sx) < 0.99999) { ey = Math.Atan2(m[2], m[8]); ez = Math.Atan2(m[3], m[4]); }
            else { ey = Math.Atan2(-m[6], m[0]); ez = 0; }
            const double k = 180 / Math.PI;
            return new Vector3(Norm((float)(ex * k)), Norm((float)(ey * k)), Norm((float)(ez * k)));
        }
        set => this = Euler(value);
    }

    public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
        var f = forward.normalized;
        if (f.sqrMagnitude == 0) return identity;
        var r = Vector3.Cross(upwards, f).normalized;
        if (r.sqrMagnitude == 0) r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f).normalized;
        var u = Vector3.Cross(f, r);
        // Columns r, u, f of the rotation matrix.
        double m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z, s, t = m00 + m11 + m22;
        if (t > 0) { s = Math.Sqrt(t + 1) * 2; return Q(0.25 * s, (m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s); }
        if (m00 > m11 && m00 > m22) { s = Math.Sqrt(1 + m00 - m11 - m22) * 2; return Q((m21 - m12) / s, 0.25 * s, (m01 + m10) / s, (m02 + m20) / s); }
        if (m11 > m22) { s = Math.Sqrt(1 + m11 - m00 - m22) * 2; return Q((m02 - m20) / s, (m01 + m10) / s, 0.25 * s, (m12 + m21) / s); }
        s = Math.Sqrt(1 + m22 - m00 - m11) * 2;
        return Q((m10 - m01) / s, (m02 + m20) / s, (m12 + m21) / s, 0.25 * s);
    }
    static Quaternion Q(double w, double x, double y, double z) => new Quaternion((float)x, (float)y, (float)z, (float)w);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
}

public struct Matrix4x4
{
    public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

    Matrix4x4(float[] a)
    {
        m00 = a[0]; m01 = a[1]; m02 = a[2]; m03 = a[3]; m10 = a[4]; m11 = a[5]; m12 = a[6]; m13 = a[7];
        m20 = a[8]; m21 = a[9]; m22 = a[10]; m23 = a[11]; m30 = a[12]; m31 = a[13]; m32 = a[14]; m33 = a[15];
    }
    float[] A => new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
    /// <summary>
    /// Read-only here, and there is no single-index form. Unity also allows setting elements and
    /// indexing by one column-major index.
    /// </summary>
    public float this[int row, int column] => A[row * 4 + column];

    public static Matrix4x4 identity => new Matrix4x4(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

    public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
    {
        var r = q.Rot();
        var a = new float[16];
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++) a[i * 4 + j] = (float)r[i * 3 + j] * s[j];
            a[i * 4 + 3] = pos[i];
        }
        a[15] = 1;
        return new Matrix4x4(a);
    }

    public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
    {
        float[] x = a.A, y = b.A, r = new float[16];
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
                for (int k = 0; k < 4; k++) r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
        return new Matrix4x4(r);
    }

    public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(
        m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
    public Vector3 MultiplyVector(Vector3 p) => new Vector3(
        m00 * p.x + m01 * p.y + m02 * p.z, m10 * p.x + m11 * p.y + m12 * p.z, m20 * p.x + m21 * p.y + m22 * p.z);
    public Vector3 MultiplyPoint(Vector3 p)
    {
        float w = m30 * p.x + m31 * p.y + m32 * p.z + m33;
        var v = MultiplyPoint3x4(p);
        // When w is 0 this stub returns the point without dividing. Unity instead multiplies by
        // 1/w and so gives infinite or NaN components.
        return w == 0 || w == 1 ? v : v / w;
    }

    // Gauss-Jordan; a singular matrix gives the zero matrix.
    public Matrix4x4 inverse
    {
        get
        {
            var a = A;
            var m = new double[4, 8];
            for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) m[i, j] = a[i * 4 + j]; m[i, 4 + i] = 1; }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(m[r, c]) > Math.Abs(m[p, c])) p = r;
                if (Math.Abs(m[p, c]) < 1e-12) return new Matrix4x4();
                for (int j = 0; j < 8; j++) (m[p, j], m[c, j]) = (m[c, j], m[p, j]);
                double d = m[c, c];
                for (int j = 0; j < 8; j++) m[c, j] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = m[r, c];
                    for (int j = 0; j < 8; j++) m[r, j] -= f * m[c, j];
                }
            }
            var res = new float[16];
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) res[i * 4 + j] = (float)m[i, 4 + j];
            return new Matrix4x4(res);
        }
    }

    /// <summary>
    /// Prints all 16 values on one line, joined by commas. Unity instead prints four tab-separated
    /// rows with fixed decimals.
    /// </summary>
    public override string ToString() => string.Join(", ", A);
}
