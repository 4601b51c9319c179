/*
 * Adds a particle spawn to the base sprite-sheet animation: after each base frame step, when the
 * current state and frame match the configured trigger pair, it instantiates the attached particle
 * at this object's position, with yaw taken from the unit's m_dummy.
 */
using UnityEngine;

/// <summary>
/// 自定义序列帧动画类
/// </summary>
public class TextureSheetAnimationArchery : TextureSheetAnimation
{
    #region update 序列帧

    override public void UpdateAnimation()
    {
        // Runs first so the frame check below sees the frame just shown.
        base.UpdateAnimation();

        try
        {
            // 判断是否需要播放特效
            if (!LodScalerMgr.instance.isGreatManySqureInScreen() &&
                this.m_attach_particle_path != string.Empty &&
                this.CurState == this.m_attach_particle_trigger_state &&
                this.CurFrame == this.m_attach_particle_trigger_frame &&
                this.transform.GetComponent<Unit>().m_dummy)
            {
                //创建特效
                Object t = ResourceMgr.GetInstance().Instantiate(m_attach_particle_path);
                if (t)
                {
                    GameObject particle = (GameObject)t;

                    particle.transform.position = this.transform.position;
                    particle.transform.eulerAngles = new Vector3(
                      0,
                      this.transform.GetComponent<Unit>().m_dummy.transform.eulerAngles.y,
                      0);
                }

            }
        }
        catch (System.Exception e)
        {
            // A missing Unit component or a result that is not a GameObject throws and is only
            // logged.
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }
    #endregion
}
