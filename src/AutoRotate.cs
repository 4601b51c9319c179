/*
 * Turns the object's local Euler angles each frame by a per-axis speed times frame time;
 * exceptions during the update are logged through Unity3dUtils rather than thrown.
 */
using UnityEngine;
using SLua;


[SLua.CustomLuaClassAttribute]
public class AutoRotate : MonoBehaviour
{
    /// <summary>
    /// Degrees per second per axis; for example y = 90 at 0.02 s frames adds 1.8 degrees per frame.
    /// </summary>
    public Vector3 m_rotateSpeed = Vector3.zero;

	private void Start () {
	
	}

    void Update()
    {
        try
        {
            if (m_rotateSpeed != Vector3.zero)
            {
                Vector3 e = transform.localEulerAngles;
                if (m_rotateSpeed.x != 0)
                {
                    e.x += m_rotateSpeed.x * Time.deltaTime;
                }
                if (m_rotateSpeed.y != 0)
                {
                    e.y += m_rotateSpeed.y * Time.deltaTime;
                }
                if (m_rotateSpeed.z != 0)
                {
                    e.z += m_rotateSpeed.z * Time.deltaTime;
                }

                transform.localEulerAngles = e;
            }
        }
        catch (System.Exception ex)
        {
            Unity3dUtils.PlatformDebugExceptionLog(ex);
        }
    }
}
