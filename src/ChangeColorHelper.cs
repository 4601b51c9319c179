/*
 * Tints a target renderer by giving it a property block whose _Color holds the requested color,
 * leaving the shared material unchanged.
 */
using UnityEngine;
using SLua;

[SLua.CustomLuaClassAttribute]
public class ChangeColorHelper : MonoBehaviour
{
    public Transform m_change_color_sprite;
    private Renderer m_renderer;

    //初始化
    void Awake()
    {
        if (m_change_color_sprite)
        {
            // Cached once here, so SetColor only works on the renderer found at Awake.
            m_renderer = m_change_color_sprite.GetComponent<Renderer>();
        }
    }

    /// <summary>
    /// 改颜色
    /// </summary>
    public static void SetColor(ChangeColorHelper self, Color color)
    {
        
        if (self.m_change_color_sprite)
        {
            MaterialPropertyBlock block = new MaterialPropertyBlock();
            block.SetColor("_Color", color);
            self.m_renderer.SetPropertyBlock(block);
        }
    }
       
}
