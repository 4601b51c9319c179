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

    void OnDestroy()
    {
        if (camera == GetComponent<Camera>())
        {
            camera = null;
        }
    }
}
