using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the items (icons, labels) of one map tile inside the tile's rectangle and apart from each
/// other at the current scale. Positions are (x, z) on the ground from the tile's position; the
/// items keep their height.
/// </summary>
[SLua.CustomLuaClass]
public class TileCollideManager : MonoBehaviour
{
    public Vector2 m_center;
    public Vector2 m_size = Vector2.one;

    /// <summary>
    /// Items in order of precedence: an earlier one keeps its place, a later one moves or hides.
    /// </summary>
    private List<TileCollideItem> m_items = new List<TileCollideItem>();

    /// <summary>
    /// The scale of the last layout; NaN when forgotten, so that the next SetScale lays out.
    /// </summary>
    private float m_scale = float.NaN;

    public void Add(TileCollideItem item)
    {
        if (!m_items.Contains(item))
        {
            m_items.Add(item);
        }
        Vector3 pos = item.transform.position - transform.position;
        item.m_pos = new Vector2(pos.x, pos.z);
        ResetScale();
    }

    /// <summary>
    /// Stops managing the item and shows it again.
    /// </summary>
    public void Remove(TileCollideItem item)
    {
        m_items.Remove(item);
        item.gameObject.SetActive(true);
        ResetScale();
    }

    public void RemoveAll()
    {
        foreach (TileCollideItem item in m_items)
        {
            item.gameObject.SetActive(true);
        }
        m_items.Clear();
        ResetScale();
    }

    public void SetSize(Vector2 size)
    {
        m_size = size;
        ResetScale();
    }

    public void ResetScale()
    {
        m_scale = float.NaN;
    }

    /// <summary>
    /// Lays the items out for their size times scale, when the scale changed or force is set.
    /// </summary>
    public void SetScale(float scale, bool force)
    {
        if (scale == m_scale && !force)
        {
            return;
        }
        m_scale = scale;
        Vector2 min = m_center - m_size * 0.5f;
        Vector2 max = m_center + m_size * 0.5f;
        List<Rect> placed = new List<Rect>();
        foreach (TileCollideItem item in m_items)
        {
            Vector2 size = item.m_size * scale;
            Vector2 want = item.m_pos - size * 0.5f;
            // Where it wants to be, or beside an item already placed; held inside the tile.
            List<Vector2> tries = new List<Vector2> { want };
            foreach (Rect r in placed)
            {
                tries.Add(new Vector2(r.xMax, want.y));
                tries.Add(new Vector2(r.xMin - size.x, want.y));
                tries.Add(new Vector2(want.x, r.yMax));
                tries.Add(new Vector2(want.x, r.yMin - size.y));
            }
            Rect best = new Rect();
            float bestDist = float.MaxValue;
            foreach (Vector2 t in tries)
            {
                Rect rect = new Rect(Mathf.Clamp(t.x, min.x, max.x - size.x), Mathf.Clamp(t.y, min.y, max.y - size.y), size.x, size.y);
                float dist = (rect.position - want).sqrMagnitude;
                if (dist < bestDist && !placed.Exists(o => Overlap(o, rect)))
                {
                    best = rect;
                    bestDist = dist;
                }
            }
            bool fits = bestDist < float.MaxValue && size.x <= m_size.x && size.y <= m_size.y;
            item.gameObject.SetActive(fits);
            if (fits)
            {
                placed.Add(best);
                Vector3 tile = transform.position;
                item.transform.position = new Vector3(tile.x + best.center.x, item.transform.position.y, tile.z + best.center.y);
            }
        }
    }

    /// <summary>
    /// Touching (within rounding) is not overlapping.
    /// </summary>
    private static bool Overlap(Rect a, Rect b)
    {
        const float e = 1e-4f;
        return a.xMax - e > b.xMin && b.xMax - e > a.xMin && a.yMax - e > b.yMin && b.yMax - e > a.yMin;
    }

    /// <summary>
    /// Lifts every item by shift (world y), keeping the layout on the ground.
    /// </summary>
    public void ShiftPos(float shift)
    {
        foreach (TileCollideItem item in m_items)
        {
            item.transform.position += new Vector3(0, shift, 0);
        }
    }

    /// <summary>
    /// The tile's rectangle: green, yellow when the tile is selected.
    /// </summary>
    public void OnDrawGizmos()
    {
        DrawRect(Color.green);
    }

    public void OnDrawGizmosSelected()
    {
        DrawRect(Color.yellow);
    }

    private void DrawRect(Color color)
    {
        Gizmos.color = color;
        Gizmos.DrawWireCube(transform.position + new Vector3(m_center.x, 0, m_center.y), new Vector3(m_size.x, 0, m_size.y));
    }
}
