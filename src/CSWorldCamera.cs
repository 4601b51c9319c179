using SLua;
using UnityEngine;

/// <summary>
/// Sits on the world map camera and makes it reachable as CSWorldCamera.camera.
/// </summary>
[CustomLuaClass]
public class CSWorldCamera : MonoBehaviour
{
    public static Camera camera;

    void Awake()
    {
        camera = GetComponent<Camera>();
    }

    /// <summary>
    /// Hands the camera's ground position (x, z) to the ambient sound of the pieces in view.
    /// </summary>
    void Update()
    {
        Vector3 pos = transform.position;
        CSEnvSoundMgrV2.GetInstance().UpdateEnvSound(new Vector2(pos.x, pos.z));
    }

    void OnDestroy()
    {
        if (camera == GetComponent<Camera>())
        {
            camera = null;
        }
    }
}
