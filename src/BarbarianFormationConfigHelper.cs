/*
 * Stores Inspector-editable arrays of hero and ordinary unit dummies, each pairing a scene
 * Transform with a unit type number and a prefab name string.
 */
using UnityEngine;

/// <summary>
/// Makes Unity run this component's callbacks in the editor too, though Start is empty.
/// </summary>
[ExecuteInEditMode]

public class BarbarianFormationConfigHelper : MonoBehaviour
{

    [System.Serializable]
    public class UnitDummyConfig
    {
        public Transform unitDummy;
        public int unitType;
        public string unitPrefab = string.Empty;
    }

    [SerializeField]
    public UnitDummyConfig[] m_HeroUnitDummys;

    [SerializeField]
    public UnitDummyConfig[] m_UnitDummys;

    [SerializeField]
    public bool m_isDebug = false;
    
    // Use this for initialization
    void Start()
    {

    }
}
