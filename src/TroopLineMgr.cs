using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The march lines drawn on the map.
/// </summary>
public class TroopLineMgr
{
    private static TroopLineMgr m_instance = new TroopLineMgr();

    private List<TroopLine> m_lines = new List<TroopLine>();

    public TroopLineMgr()
    {
    }

    public static TroopLineMgr GetInstance()
    {
        return m_instance;
    }

    /// <summary>
    /// Lays the line along the map path (x, z) and fades a new line in; a null line makes a new one
    /// named name under parent. Returns the line to keep.
    /// </summary>
    public TroopLine SetTroopLinePath(TroopLine line, Vector2[] path, GameObject parent, string name)
    {
        return SetPath(line, path, parent, name, true);
    }

    public TroopLine SetTroopLinePathNoFade(TroopLine line, Vector2[] path, GameObject parent, string name)
    {
        return SetPath(line, path, parent, name, false);
    }

    private TroopLine SetPath(TroopLine line, Vector2[] path, GameObject parent, string name, bool fade)
    {
        if (line == null)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            line = go.AddComponent<TroopLine>();
            line.SetAlpha(fade ? 0 : 1);
            m_lines.Add(line);
        }
        line.SetPath(path);
        return line;
    }

    /// <summary>
    /// Fades the line out, then destroys it.
    /// </summary>
    public void DestroyTroopLine(TroopLine line)
    {
        if (line != null)
        {
            m_lines.Remove(line);
            line.FadeOutAndDestroy();
        }
    }

    public void SetTroopLineColor(TroopLine line, Color color)
    {
        if (line != null)
        {
            line.SetColor(color);
        }
    }

    public void Reset()
    {
        foreach (TroopLine line in m_lines)
        {
            if (line != null)
            {
                Object.Destroy(line.gameObject);
            }
        }
        m_lines.Clear();
    }
}
