using UnityEngine;

public class Unit : MonoBehaviour
{
    /// <summary>
    /// The dummy whose yaw is the unit's facing.
    /// </summary>
    public GameObject m_dummy;
}
