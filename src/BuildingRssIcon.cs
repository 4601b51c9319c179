/*
 * Each time OnSpawn is called, it sets the alpha of the child's Image back to 1, using the Image
 * that Awake cached once.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingRssIcon : MonoBehaviour
{
    Image m_image;
    public GameObject m_child;

    void Awake()
    {
        if (m_child)
        {
            m_image = m_child.transform.GetComponent<Image>();
        }
    }

    void OnSpawn()
    {
        Color color = m_image.color;
        color.a = 1;
        m_image.color = color;
    }
}
