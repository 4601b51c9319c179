using UnityEngine;

/// <summary>
/// An icon or label of a map tile, kept apart from the tile's other items by its TileCollideManager.
/// </summary>
[SLua.CustomLuaClass]
public class TileCollideItem : MonoBehaviour
{
    /// <summary>
    /// Its footprint on the ground (x, z) at scale 1.
    /// </summary>
    public Vector2 m_size = Vector2.one;

    /// <summary>
    /// Where it wants to stand, (x, z) from the tile's position; taken when it is added.
    /// </summary>
    public Vector2 m_pos;
}
