/*
 * Lua passes a code that picks one of sixteen road sprites and its matching mask; these are
 * applied to the SpriteRenderer and SpriteDualHelper, and then the helper is told to refresh.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class CityRoad : MonoBehaviour {

    [DoNotToLua]
    public Sprite[] m_encode_sprite;

    [DoNotToLua]
    public Sprite[] m_encode_sprite_mask;

    public static void SetSpriteCodeS(CityRoad cr, int code) {
        if (cr == null)
            return;

        cr.SetSpriteCode(code);
    }

    void SetSpriteCode(int code) {
        // Codes outside 0 to 15 are ignored without any change. Both sprite arrays need at least
        // sixteen entries, or an accepted code can index past their end.
        if (code < 0 || code > 15)
            return;

        var sprite = m_encode_sprite[code];
        var rd = GetComponent<SpriteRenderer>();
        rd.sprite = sprite;

        var spriteMask = m_encode_sprite_mask[code];
        var dualHelper = GetComponent<SpriteDualHelper>();
        dualHelper.m_mask_sprite = spriteMask;

        SpriteDualHelper.UpdateDualTex_S(dualHelper);
    }
}
