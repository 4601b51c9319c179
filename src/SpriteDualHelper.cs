/*
 * On Start, or when called from Lua, UpdateDualTex_S sets the mask texture as _MaskTex on a
 * material shared through the static cache. SetColor_S changes one color per renderer without
 * touching that shared material.
 */
using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// A sprite drawn with a second, mask texture (the parts tinted by _Color_1/_Color_2). Renderers with
/// the same mask share one material.
/// </summary>
[CustomLuaClass]
public class SpriteDualHelper : MonoBehaviour
{
    public const string MASK_TEXTURE = "_MaskTex";

    public static Dictionary<string, Material> s_mat_catch = new Dictionary<string, Material>();

    public Sprite m_mask_sprite;

    void Start()
    {
        UpdateDualTex_S(this);
    }

    public static void UpdateDualTex_S(SpriteDualHelper self)
    {
        SpriteRenderer renderer = self.GetComponent<SpriteRenderer>();
        if (renderer == null || self.m_mask_sprite == null)
        {
            return;
        }
        Texture2D mask = self.m_mask_sprite.texture;
        // The key is the mask texture's name, or the sprite's name when there is no texture, so
        // masks whose textures share a name share one material.
        string key = mask != null ? mask.name : self.m_mask_sprite.name;
        Material material;
        // A cached entry that compares equal to null, such as a destroyed material, is rebuilt and
        // overwrites the entry.
        if (!s_mat_catch.TryGetValue(key, out material) || material == null)
        {
            // The copy starts from whichever renderer first builds this key; later renderers with
            // the same mask get that material even if their own differed.
            material = renderer.sharedMaterial != null ? new Material(renderer.sharedMaterial) : new Material(Shader.Find("Sprites/Default"));
            material.SetTexture(MASK_TEXTURE, mask);
            s_mat_catch[key] = material;
        }
        renderer.sharedMaterial = material;
    }

    public static void SetColor_S(SpriteDualHelper self, string name, Color color)
    {
        Renderer renderer = self.GetComponent<Renderer>();
        // A property block sets the color on this renderer only, leaving the shared material
        // unchanged for the others.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        block.SetColor(name, color);
        renderer.SetPropertyBlock(block);
    }
}
