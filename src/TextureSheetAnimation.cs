using UnityEngine;

/// <summary>
/// A sprite-sheet animation by state and direction. State i of m_states plays the frames of
/// m_sprite_groups[i * 5 + d], d the sprite direction 0..4 (front, front-right, right, back-right,
/// back, in 45 degree sectors); sectors 5..7 reuse 3..1 drawn mirrored.
/// </summary>
public class TextureSheetAnimation : MonoBehaviour
{
    public const int SPRITE_DIRECTION_NUMBER = 5;

    public TextureSheetAnimationStateController[] m_states;
    public SpriteGroup[] m_sprite_groups;
    public SpriteRenderer m_sprite_render;
    public float m_update_rate = 0.1f;

    /// <summary>
    /// An effect spawned where the unit stands when its animation reaches this state and frame.
    /// </summary>
    public string m_attach_particle_path = string.Empty;
    public int m_attach_particle_trigger_state;
    public int m_attach_particle_trigger_frame;

    int m_cur_full_direction = 0;
    int m_cur_state = 0;
    int m_cur_frame = 0;
    int m_played_times = 0;

    public int CurFullDirection
    {
        get { return m_cur_full_direction; }
    }

    /// <summary>
    /// The state id of m_states; setting it restarts the animation at frame 0.
    /// </summary>
    public int CurState
    {
        get { return m_cur_state; }
        set
        {
            m_cur_state = value;
            m_cur_frame = 0;
            m_played_times = 0;
            ShowFrame();
        }
    }

    public int CurFrame
    {
        get { return m_cur_frame; }
    }

    void OnEnable()
    {
        InvokeRepeating("UpdateAnimation", 0, m_update_rate);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Faces the animation towards a world yaw in degrees.
    /// </summary>
    public void SetDirection(float direction)
    {
        m_cur_full_direction = (((int)(direction + 22.5f) / 45) % 8 + 8) % 8;
        ShowFrame();
    }

    int StateIndex()
    {
        for (int i = 0; m_states != null && i < m_states.Length; i++)
        {
            if (m_states[i].m_state_id == m_cur_state)
            {
                return i;
            }
        }
        return -1;
    }

    Sprite[] CurSprites()
    {
        int state = StateIndex();
        int direction = m_cur_full_direction <= 4 ? m_cur_full_direction : 8 - m_cur_full_direction;
        int group = state * SPRITE_DIRECTION_NUMBER + direction;
        if (state < 0 || m_sprite_groups == null || group >= m_sprite_groups.Length)
        {
            return null;
        }
        return m_sprite_groups[group].m_sprite_array;
    }

    void ShowFrame()
    {
        Sprite[] sprites = CurSprites();
        if (m_sprite_render != null && sprites != null && m_cur_frame < sprites.Length)
        {
            m_sprite_render.sprite = sprites[m_cur_frame];
            m_sprite_render.flipX = m_cur_full_direction > 4;
        }
    }

    /// <summary>
    /// Steps one frame; at the end of the sheet the state loops (m_repeat_times 0) or plays again
    /// until it has played m_repeat_times times, then holds its last frame.
    /// </summary>
    public virtual void UpdateAnimation()
    {
        Sprite[] sprites = CurSprites();
        if (sprites == null || sprites.Length == 0)
        {
            return;
        }
        if (m_cur_frame + 1 < sprites.Length)
        {
            m_cur_frame++;
        }
        else
        {
            int repeat = m_states[StateIndex()].m_repeat_times;
            m_played_times++;
            if (repeat == 0 || m_played_times < repeat)
            {
                m_cur_frame = 0;
            }
        }
        ShowFrame();
    }
}
