/*
 * Converts a screen point to a world point by raycasting from the hero scene camera into the
 * physics scene.
 */
using UnityEngine;
using SLua;

[SLua.CustomLuaClassAttribute]
public class HeroSceneTouchHelper : MonoBehaviour
{
    public Camera m_heroSceneCamera;

    public Vector3 GetWorldPosition(float screenX, float screenY)
    {
        Ray ray = m_heroSceneCamera.ScreenPointToRay(new Vector3(screenX, screenY, 0.0f));
        RaycastHit rch;
        Vector3 worldPos = Vector3.zero;
        // No hit returns Vector3.zero; a hit on heroClider has z set to 0.
        if (Physics.Raycast(ray, out rch, Mathf.Infinity))
        {
            worldPos = rch.point;

            if (rch.transform.gameObject.name.Equals("heroClider"))
            {
                worldPos.z = 0f;

                return worldPos;
            }
        }
        return worldPos;
    }
}
