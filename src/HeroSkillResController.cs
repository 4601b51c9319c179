/*
 * Plays a direction-dependent sprite-sheet animation for a hero skill effect and its shadow, with
 * optional alpha fades. The object's world yaw plus m_direction is snapped to one of eight
 * 45-degree sectors. Sectors on one side reuse the other side's sprite sets with flipX, and the
 * chosen set is swapped into m_cur_sprite. A repeating invoke of UpdateAnimation, restarted on
 * enable and on each set change, advances one frame index shared by the main and shadow renderers.
 * OnSpawn resets timers and may start a fade-in, Update counts m_live_time and then calls Fadeout,
 * and the UpdateFade coroutine moves alpha until m_fade_state returns to NONE.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class TextureSheetAnimationStateController
{
    /// <summary>
    /// 状态ID
    /// </summary>
    public int m_state_id;
    /// <summary>
    /// 循环次数（0代表无限循环）
    /// </summary>
    public int m_repeat_times;
}

public class TextureSheetAnimationHeroSkill : LodBase
{
    public enum ENUM_FADE_STATE
    {
        NONE,
        FADE_IN,
        FADE_OUT,
        NORMAL,
    }

    /// <summary>
    /// One sprite set per folded direction index 0..4 as produced by DirectionToIndex; Awake reads
    /// element 0, so the array must not be empty.
    /// </summary>
    public SpriteGroup[] m_directions;

    /// <summary>
    /// NONE means no fade is running; any other value keeps the UpdateFade loop alive, and FadeIn
    /// and Fadeout only start a new coroutine when they find NONE.
    /// </summary>
    ENUM_FADE_STATE m_fade_state = ENUM_FADE_STATE.NONE;

    bool m_enable_fade = true;

    public bool m_enable_fadein = false;
    public bool m_enable_fadeout = false;

    public bool m_enable_debug = false;

    /// <summary>
    /// Seconds between UpdateAnimation calls; it is read when the repeating invoke is scheduled in
    /// OnEnable and SetSpriteArray, so a change takes effect at the next reschedule.
    /// </summary>
    public float m_update_rate = 0.1f;

    /// <summary>
    /// Seconds after spawn before Update triggers Fadeout, counted only when m_enable_fadeout is
    /// set.
    /// </summary>
    public float m_live_time = 1;

    bool m_loop = true;

    public float m_direction = 0;

    /// <summary>
    /// Shadow sprite sets indexed like m_directions by m_cur_direction; each needs at least as many
    /// frames as the matching main set, since both use m_cur_frame.
    /// </summary>
    public SpriteGroup[] m_shadow_directions;
    Color m_shadow_color = Color.white;         //这是阴影的颜色

    /// <summary>
    /// Elapsed life in seconds; it goes negative once the fade-out has been triggered, which stops
    /// the Update timer until OnSpawn sets it back to 0.
    /// </summary>
    float m_ltime = 0;

    /// <summary>
    /// Material set when a fade starts from NONE; a finished fade-in swaps back to m_normal_mat,
    /// while a finished fade-out leaves this one in place.
    /// </summary>
    public Material m_fade_out_mat;

    public Material m_normal_mat;

    int m_cur_full_direction = 0;

    /// <summary>
    /// Folded sector 0..4 that indexes both m_directions and m_shadow_directions; SetDirection
    /// reloads the sprite set only when this changes.
    /// </summary>
    int m_cur_direction = 0;
    public int CurFullDirection
    {
        get
        {
            return m_cur_full_direction;
        }
        set
        {
            m_cur_full_direction = value;
        }
    }

    public int CurDirection
    {
        get
        {
            return m_cur_direction;
        }
        set
        {
            m_cur_direction = value;
        }
    }

    /// <summary>
    /// Frames of the current direction; Awake fills it so UpdateAnimation has data before any
    /// SetDirection call.
    /// </summary>
    Sprite[] m_cur_sprite;

    public SpriteRenderer m_sprite_render;  //这是射手弓的光影效果

    public SpriteRenderer m_shadow_sprite_render;   //这是射手的阴影效果

    int m_cur_frame = 0;

    void Awake()
    {
        m_cur_sprite = m_directions[0].m_sprite_array;
    }

    void OnEnable()
    {
        // The first invoke runs at once and advances the index, so for a set with more than one
        // frame, frame 1 is shown first.
        m_cur_frame = 0;
        InvokeRepeating("UpdateAnimation", 0, m_update_rate);
        // A fade asked for while inactive or disabled, or cut off by deactivation, runs now.
        if (m_fade_state != ENUM_FADE_STATE.NONE)
        {
            StartCoroutine(UpdateFade());
        }
    }

    void OnDisable()
    {
        // Stops the UpdateAnimation invoke so a disabled object does not keep changing sprites;
        // OnEnable schedules it again.
        CancelInvoke();
    }

    void OnSpawn()
    {
        m_cur_frame = 0;
        m_ltime = 0;
        // Clearing the state to NONE lets FadeIn below take its fresh-start path (alpha 0, fade
        // material) even if an earlier fade was unfinished.
        m_fade_state = ENUM_FADE_STATE.NONE;

        if (m_enable_fadein)
        {
            FadeIn();
        }
    }

    public void ChangeValueAndRefresh(string values)
    {
        // Recomputes facing and scale from the current transform, then resets the animation state
        // as for a new spawn.
        RefreshDirection();

        OnSpawn();
    }

    void RefreshDirection()
    {
        // Clearing local yaw first makes eulerAngles.y below equal the yaw inherited from parents,
        // so an earlier rotation of this object does not add into the facing.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 0, transform.localEulerAngles.z);

        float _dir = transform.eulerAngles.y + m_direction;
        // Wraps to 0..359 with the fraction dropped, e.g. -30 gives (-30 + 360) % 360 = 330 and
        // 400 gives 40.
        _dir = ((int)_dir % 360 + 360) % 360;
        SetDirection(_dir);   //这里设置主角方向

        //LodScaler
        {
            {
                float _scale = LodScalerMgr.instance.unitScale;

                transform.localScale = new Vector3(_scale, _scale, _scale);
            }
        }

        // With world yaw at zero, the facing is shown only through the chosen sprite set and
        // flipX.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
    }

    public int CurFrame
    {
        get
        {
            return m_cur_frame;
        }
        set
        {
            m_cur_frame = value;
        }
    }

    public virtual void UpdateAnimation()
    {
        //update sprite
        try
        {
            // With 4 frames the index runs 0,1,2,3,0, and with m_loop false it would hold on 3. An
            // index past the end, possible after SetSpriteArray swaps in a shorter set without
            // resetting the frame, restarts at 0.
            if (m_cur_frame == m_cur_sprite.Length - 1)
            {
                if (m_loop)
                {
                    m_cur_frame = 0;
                }
            }
            else if (m_cur_frame >= m_cur_sprite.Length)
            {
                m_cur_frame = 0;
            }
            else
            {
                m_cur_frame += 1;
            }

            m_sprite_render.sprite = m_cur_sprite[m_cur_frame];
        }
        catch (System.Exception e)
        {
            // An empty set or a null renderer throws above and is only logged; the shadow is still
            // updated below.
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }

        UpdateShadowSprite();
    }

    void UpdateShadowSprite()
    {
        try
        {
            // Uses the main sprite's frame index, so an out-of-range shadow frame is only logged
            // and the previous shadow sprite stays.
            m_shadow_sprite_render.sprite = m_shadow_directions[m_cur_direction].m_sprite_array[m_cur_frame];
        }
        catch (System.Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }

    int DirectionToIndex(int direction)
    {
        // 45-degree sectors, so 360 gives 0 like 0 does and -45 gives 7 like 315. Sectors 5..7
        // reuse sets 3..1 drawn mirrored, e.g. 270 -> 6 -> 2. m_cur_full_direction keeps the
        // unmirrored 0..7.
        int index = (direction / 45 % 8 + 8) % 8;

        m_cur_full_direction = index;

        if (index == 5)     //这是右下
		{
            index = 3;
		}
        else if (index == 6)        //这是右上
		{
            index = 2;
		}
        else if (index == 7)        //这是右
		{
            index = 1;
		}

        return index;
    }

    void SetSpriteArray(int direction)
    {
        // Reads m_cur_direction, which SetDirection assigns just before calling this; m_cur_frame
        // carries over, and UpdateAnimation wraps it to 0 if the new set is shorter.
        m_cur_sprite = m_directions[m_cur_direction].m_sprite_array;

        // reset frame update time
        CancelInvoke();
        // Restarting the invoke shows the new set's frame at once and starts the interval afresh.
        InvokeRepeating("UpdateAnimation", 0, m_update_rate);
    }

    public float GetUpdateRate(int state)
    {
        return m_update_rate;
    }

    public void SetDirection(float direction, bool rotate_sprite = false)
    {
        // Nearest multiple of 45, e.g. 100 gives 90 and 350 gives 360, which takes the unflipped
        // branch below and index 0 in DirectionToIndex.
        int _sprite_dir = ConvertToSpriteDirection(direction);

        // Sectors 0 to 180 use the sprites as drawn; 225, 270, 315 and any other result are
        // flipped, matching the sectors DirectionToIndex folds onto 3..1.
        if (_sprite_dir == 0 ||
            _sprite_dir == 45 ||
            _sprite_dir == 90 ||
            _sprite_dir == 135 ||
            _sprite_dir == 180 ||
            _sprite_dir == 360)
        {
            m_sprite_render.flipX = false;
            m_shadow_sprite_render.flipX = false;
        }
        else
        {
            m_sprite_render.flipX = true;
            m_shadow_sprite_render.flipX = true;
        }

        if (rotate_sprite)
        {
            Vector3 _v = m_sprite_render.transform.eulerAngles;
            // Turns the renderer by the leftover angle, e.g. 100 - 90 = 10 degrees, so the facing
            // between sectors is kept.
            _v.y = direction - _sprite_dir;
            m_sprite_render.transform.eulerAngles = _v;
        }

        int _dir = DirectionToIndex(_sprite_dir);
        // Only the folded index is compared, so going from 45 to 315 keeps the same set (both
        // index 1) and only flipX changes.
        if (m_cur_direction != _dir)
        {
            m_cur_direction = _dir;

            SetSpriteArray(m_cur_direction);
        }
    }

    int ConvertToSpriteDirection(float direction)
    {
        // Adding 22.5 before integer division rounds to the nearest sector; the int cast truncates
        // toward zero, so -30 gives -7 / 45 = 0.
        return ((int)(direction + 22.5f) / 45) * 45;
    }

    void Update()
    {
        if (m_enable_debug)
        {
            // Debug mode follows this object's own yaw every frame instead of the facing set once
            // in RefreshDirection.
            SetDirection(transform.eulerAngles.y + m_direction);
        }

        if (m_enable_fadeout)
        {
            if (m_ltime >= 0)
            {
                m_ltime += Time.deltaTime;

                if (m_ltime >= m_live_time)
                {
                    // -10 fails the m_ltime >= 0 check, so Fadeout is called once per life even if
                    // it returns false; OnSpawn resets it to 0.
                    m_ltime = -10;
                    Fadeout();
                }
            }
        }
    }

    public override void UpdateLod()
    {
        //LodScaler
        if (IsLodChanged())
        {
            {
                // Same uniform unitScale as RefreshDirection, applied only when IsLodChanged
                // reports a change.
                float _scale = LodScalerMgr.instance.unitScale;

                transform.localScale = new Vector3(_scale, _scale, _scale);
            }
        }



        base.UpdateLod();
    }

    public void FadeIn()
    {
        // When this returns true, no fade starts and the current alpha and material stay as they
        // are.
        if (LodScalerMgr.instance.isGreatManySqureInScreen())
        {
            return;
        }
        
        if (m_enable_fade)
        {
            ENUM_FADE_STATE _prev_state = m_fade_state;

            m_fade_state = ENUM_FADE_STATE.FADE_IN;

            // If a fade-out is running, only the state flips and the live coroutine turns around
            // from the current alpha; a fresh fade starts from alpha 0 with the fade material.
            if (_prev_state == ENUM_FADE_STATE.NONE)
            {
                m_sprite_render.material = m_fade_out_mat;

                {
                    Vector4 _cc = m_sprite_render.color;
                    Color c = new Color(_cc.x, _cc.y, _cc.z, 0);
                    m_sprite_render.color = c;

                    m_shadow_color.a = 0;
                    m_shadow_sprite_render.color = m_shadow_color;

                    // StartCoroutine cannot run on an inactive behaviour; OnEnable starts it.
                    if (isActiveAndEnabled)
                    {
                        StartCoroutine(UpdateFade());
                    }
                }
            }
        }
    }

    public bool Fadeout()
    {
        if (LodScalerMgr.instance.isGreatManySqureInScreen())
        {
            return false;
        }

        // Returns true whenever the state is set to FADE_OUT, which needs the object active in the
        // hierarchy; returns false when skipped for crowding, disabled fades or an inactive
        // object.
        if (m_enable_fade)
        {
            if (gameObject.activeInHierarchy)
            {
                ENUM_FADE_STATE prev_state = m_fade_state;
                m_fade_state = ENUM_FADE_STATE.FADE_OUT;

                // Coming from FADE_IN, the running coroutine continues downward from the partial
                // alpha; from NONE, alpha is first forced to 1.
                if (prev_state == ENUM_FADE_STATE.NONE)
                {
                    m_sprite_render.material = m_fade_out_mat;
                    {
                        Vector4 _cc = m_sprite_render.color;
                        Color c = new Color(_cc.x, _cc.y, _cc.z, 1);
                        m_sprite_render.color = c;
                        m_shadow_color.a = 1;
                        m_shadow_sprite_render.color = m_shadow_color;

                        if (isActiveAndEnabled)
                        {
                            StartCoroutine(UpdateFade());
                        }
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    IEnumerator UpdateFade()
    {
        // Alpha moves by deltaTime * 3 per frame, so a full fade takes about a third of a second;
        // at 60 fps the step is about 0.05, about 20 frames.
        while (m_fade_state != ENUM_FADE_STATE.NONE)
        {
            try
            {
                if (m_fade_state == ENUM_FADE_STATE.FADE_IN)
                {
                    Color c = m_sprite_render.color;
                    c.a += Time.deltaTime * 3;
                    if (c.a >= 1.0f)
                    {
                        c.a = 1;

                        m_fade_state = ENUM_FADE_STATE.NONE;

                        m_sprite_render.color = c;
                        m_shadow_color.a = 1;
                        m_shadow_sprite_render.color = m_shadow_color;
                        // Only a finished fade-in restores the normal material; a finished
                        // fade-out keeps m_fade_out_mat at alpha 0.
                        m_sprite_render.material = m_normal_mat;
                    }
                    else
                    {
                        m_sprite_render.color = c;
                        // Shadow alpha follows the main alpha at each step, while its RGB comes
                        // from m_shadow_color.
                        m_shadow_color.a = c.a;
                        m_shadow_sprite_render.color = m_shadow_color;
                    }
                }
                else if (m_fade_state == ENUM_FADE_STATE.FADE_OUT)
                {
                    Color c = m_sprite_render.color;
                    float unit = Time.deltaTime * 3;
                    c.a -= unit;
                    if (c.a <= 0)
                    {
                        c.a = 0;

                        m_sprite_render.color = c;
                        m_shadow_color.a = 0;
                        m_shadow_sprite_render.color = m_shadow_color;

                        m_fade_state = ENUM_FADE_STATE.NONE;
                    }
                    else
                    {
                        m_sprite_render.color = c;
                        m_shadow_color.a = c.a;
                        m_shadow_sprite_render.color = m_shadow_color;
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failed step is only logged, and the loop still yields, so it retries next
                // frame while the state is not NONE.
                Unity3dUtils.PlatformDebugExceptionLog(e);
            }

            yield return null;
        }
    }
}
