using UnityEngine;

/// <summary>
/// The sprite a replacement-texture holder prefab carries.
/// </summary>
public class ReplaceTextureItem : MonoBehaviour
{
    public Sprite m_sprite;
}
