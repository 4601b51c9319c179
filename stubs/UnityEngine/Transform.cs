// Stand-in for the Unity engine (no rendering): Transform hierarchy and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal Vector3 lp;
    internal Quaternion lr = Quaternion.identity;
    internal Vector3 ls = Vector3.one;
    // Local euler angles as last set; returned while the rotation is unchanged, so get/set round trips are stable.
    internal Vector3? hint;
    internal Transform m_parent;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get => lp; set => lp = value; }
    public Quaternion localRotation { get => lr; set { lr = value; hint = null; } }
    public Vector3 localScale { get => ls; set => ls = value; }
    public Vector3 localEulerAngles
    {
        get => hint ?? lr.eulerAngles;
        set { lr = Quaternion.Euler(value); hint = new Vector3(Quaternion.Norm(value.x), Quaternion.Norm(value.y), Quaternion.Norm(value.z)); }
    }
    public Vector3 position
    {
        get => m_parent == null ? lp : m_parent.localToWorldMatrix.MultiplyPoint3x4(lp);
        set => lp = m_parent == null ? value : m_parent.worldToLocalMatrix.MultiplyPoint3x4(value);
    }
    public Quaternion rotation
    {
        get => m_parent == null ? lr : m_parent.rotation * lr;
        set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
    }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    // Ignores the skew that rotated, non-uniformly scaled parents would give.
    public Vector3 lossyScale => m_parent == null ? ls : Vector3.Scale(m_parent.lossyScale, ls);
    public Matrix4x4 localToWorldMatrix
    {
        get { var m = Matrix4x4.TRS(lp, lr, ls); return m_parent == null ? m : m_parent.localToWorldMatrix * m; }
    }
    public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 TransformPoint(Vector3 p) => localToWorldMatrix.MultiplyPoint3x4(p);
    public Vector3 InverseTransformPoint(Vector3 p) => worldToLocalMatrix.MultiplyPoint3x4(p);

    public Transform parent { get => m_parent; set => SetParent(value, true); }
    public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

    // Direct child by name, or a "a/b" path; inactive children are found too.
    public Transform Find(string n)
    {
        var t = this;
        foreach (var part in n.Split('/'))
            if ((t = t.children.Find(c => c.name == part)) == null) return null;
        return t;
    }

    public void SetParent(Transform p) => SetParent(p, true);
    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (ReferenceEquals(p, m_parent)) return;
        for (var t = p; t != null; t = t.m_parent)
            if (t == this) { Debug.LogError("Cannot make a transform a child of itself or of its children."); return; }
        bool was = go.activeInHierarchy;
        Vector3 wp = position, ws = lossyScale;
        Quaternion wr = rotation;
        m_parent?.children.Remove(this);
        m_parent = null;
        if (p != null) Attach(p);
        if (worldPositionStays)
        {
            position = wp;
            rotation = wr;
            var ps = p == null ? Vector3.one : p.lossyScale;
            ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
        }
        if (was != go.activeInHierarchy) Engine.RefreshTree(go);
    }
    static float Div(float a, float b) => b == 0 ? a : a / b;

    internal void Attach(Transform p) { m_parent = p; p.children.Add(this); }
    internal void CopyPose(Transform s) { lp = s.lp; lr = s.lr; ls = s.ls; hint = s.hint; }
    // Used when a RectTransform replaces this transform.
    internal void TakeOver(Transform old)
    {
        CopyPose(old);
        m_parent = old.m_parent;
        if (m_parent != null) m_parent.children[m_parent.children.IndexOf(old)] = this;
        children.AddRange(old.children);
        foreach (var c in children) c.m_parent = this;
    }
}

public class RectTransform : Transform
{
    Vector2 m_size;
    public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
    public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
    public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

    // A root canvas covers the screen, in UI units (screen pixels / scale factor).
    public Vector2 sizeDelta
    {
        get { var c = GetComponent<Canvas>(); return c != null && c.isRootCanvas ? new Vector2(Screen.width, Screen.height) / c.scaleFactor : m_size; }
        set => m_size = value;
    }
    public Rect rect
    {
        get
        {
            var s = Vector2.Scale(anchorMax - anchorMin, ParentRect.size) + sizeDelta;
            return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y);
        }
    }
    Rect ParentRect => m_parent is RectTransform p ? p.rect : new Rect(0, 0, 0, 0);
    // The point between the anchors (weighted by the pivot) in the parent's rect; anchoredPosition is relative to it.
    Vector2 AnchorRef
    {
        get
        {
            var r = ParentRect;
            return r.position + Vector2.Scale(anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot), r.size);
        }
    }
    public Vector2 anchoredPosition
    {
        get => (Vector2)lp - AnchorRef;
        set { var v = AnchorRef + value; lp = new Vector3(v.x, v.y, lp.z); }
    }
    public Vector3 anchoredPosition3D
    {
        get { var a = anchoredPosition; return new Vector3(a.x, a.y, lp.z); }
        set { anchoredPosition = value; lp.z = value.z; }
    }
}
