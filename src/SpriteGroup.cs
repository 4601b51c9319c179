using UnityEngine;

/// <summary>
/// The frames of one direction of a sprite-sheet animation.
/// </summary>
[System.Serializable]
public class SpriteGroup
{
    public Sprite[] m_sprite_array;
}
