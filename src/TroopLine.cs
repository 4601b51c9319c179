/*
 * Draws a path as a LineRenderer in local space. Each frame it moves the alpha toward 1, or toward
 * 0 after FadeOutAndDestroy, and destroys the object once it reaches 0.
 */
using UnityEngine;

/// <summary>
/// One march line: a LineRenderer along the path that fades in to full alpha, or out before it is
/// destroyed.
/// </summary>
public class TroopLine : MonoBehaviour
{
    public float m_fade_speed = 2.0f;
    public float m_height = 0.1f;

    private LineRenderer m_line;
    private Color m_color = Color.white;
    /// <summary>
    /// Alpha starts at 1, so a fade-in happens only if the caller first lowers it with SetAlpha(0).
    /// </summary>
    private float m_alpha = 1;
    private bool m_destroying = false;

    void Awake()
    {
        m_line = gameObject.AddComponent<LineRenderer>();
        m_line.useWorldSpace = false;
    }

    public void SetPath(Vector2[] path)
    {
        m_line.positionCount = path.Length;
        for (int i = 0; i < path.Length; i++)
        {
            // The path is 2D: x stays x, y becomes z, and every point sits at height m_height.
            m_line.SetPosition(i, new Vector3(path[i].x, m_height, path[i].y));
        }
    }

    public void SetColor(Color color)
    {
        m_color = color;
        SetAlpha(m_alpha);
    }

    public void SetAlpha(float alpha)
    {
        m_alpha = alpha;
        Color c = new Color(m_color.r, m_color.g, m_color.b, m_color.a * alpha);
        m_line.startColor = c;
        m_line.endColor = c;
    }

    public void FadeOutAndDestroy()
    {
        m_destroying = true;
    }

    void Update()
    {
        float target = m_destroying ? 0 : 1;
        if (m_alpha != target)
        {
            // With speed 2 and a 0.02 s frame, each step is 0.04, so a full fade takes 0.5 s.
            // MoveTowards lands exactly on the target, which lets the != test end the fade.
            SetAlpha(Mathf.MoveTowards(m_alpha, target, m_fade_speed * Time.deltaTime));
        }
        else if (m_destroying)
        {
            Destroy(gameObject);
        }
    }
}
