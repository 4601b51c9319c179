/*
 * Animates the object's local scale from m_start_scale to m_end_scale over m_scale_time seconds
 * each time it is enabled, and InverseScale plays it backwards. Both coroutines advance the shared
 * m_scale_timer and reset it to zero when they finish. Start clears the Y rotation unless the
 * object's name contains "lake" or "river".
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 用于地图上有一个渐缩动画元素，从起始缩放平滑过渡到结束缩放。
/// </summary>
[SLua.CustomLuaClass]
public class MapObjectAutoScale : MonoBehaviour {

    /// <summary>
    /// Seconds elapsed in the current scale animation.
    /// </summary>
    private float m_scale_timer;
    public UnityEngine.Vector3 m_start_scale;
    public UnityEngine.Vector3 m_end_scale;
    public float m_scale_time;

    public MapObjectAutoScale()
    {
        this.m_start_scale = Vector3.one;
        this.m_end_scale = Vector3.one;
        this.m_scale_time = 1f;
    }

    void OnEnable()
    {
        this.m_scale_timer = 0f;
        base.StartCoroutine(this.DoScale());
    }
	 void Start () 
    {
        this.m_scale_timer = 0f;
        if (!transform.name.Contains("lake") && !transform.name.Contains("river"))
        {
            this.transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0f, transform.eulerAngles.z);
        }
   
	}




    private System.Collections.IEnumerator DoScale()
    {
        while (this.m_scale_timer <= this.m_scale_time)
        {
            try
            {
                // Fraction of the animation done; for example, a timer of 0.5 with m_scale_time 1
                // gives halfway between the two scales.
                float lerpTmp = this.m_scale_timer / this.m_scale_time;
                transform.localScale = Vector3.Lerp(this.m_start_scale, this.m_end_scale, lerpTmp);
                this.m_scale_timer += Time.deltaTime;
            }
            catch (Exception ex)
            {
                Unity3dUtils.PlatformDebugExceptionLog(ex);
            }
            yield return null;
        }
        // The loop usually ends with the timer a little past m_scale_time, so the exact end scale
        // is set here.
        try
        {
            transform.localScale = this.m_end_scale;
            this.m_scale_timer = 0f;
        }
        catch (Exception ex)
        {
            Unity3dUtils.PlatformDebugExceptionLog(ex);
        }
    }

    public void InverseScale()
    {
        // A grow or shrink still running would share the timer, so it stops first.
        base.StopAllCoroutines();
        this.m_scale_timer = 0f;
        base.StartCoroutine(this.DoInverseScale());
    }

    private System.Collections.IEnumerator DoInverseScale()
    {
        while (this.m_scale_timer <= this.m_scale_time)
        {
            float lerpTmp = this.m_scale_timer / this.m_scale_time;
            // The arguments are swapped relative to DoScale, so the object shrinks back toward the
            // start scale.
            transform.localScale = Vector3.Lerp(this.m_end_scale, this.m_start_scale, lerpTmp);
            this.m_scale_timer += Time.deltaTime;
            yield return null;
        }
        transform.localScale = m_start_scale;
        this.m_scale_timer = 0f;
    }

   
}
