/*
 * Static UI helpers bound to Lua: find the top canvas above a RectTransform, set a uniform scale,
 * and set an anchored position.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public static class UICommon
{
    public static Canvas GetRootCanvas(RectTransform rect_transform)
    {
        Canvas canvas = rect_transform.GetComponentInParent<Canvas>();
        // Returns null when no Canvas sits on the object or any of its parents.
        return canvas != null ? canvas.rootCanvas : null;
    }

    public static void SetScale(GameObject go, float scale)
    {
        go.transform.localScale = new Vector3(scale, scale, scale);
    }

    public static void SetAnchoredPosition(RectTransform rect_transform, float x, float y)
    {
        rect_transform.anchoredPosition = new Vector2(x, y);
    }
}
