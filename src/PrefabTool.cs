using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class PrefabTool : MonoBehaviour
{
    public int m_alwaysload;
    public int m_level = 1; // 0 scene, 1 building, 2 character, 3 other
#if UNITY_EDITOR
    void OnDrawGizmos()
    {
        if (PrefabToolMenuBar.Instance == null)
        {
            return;
        }

        if (PrefabToolMenuBar.Instance.m_isEnable == false)
        {
            return;
        }

        if (PrefabToolMenuBar.Instance.m_updatePrefab == true)
        {
            PrefabUtility.ReplacePrefab(gameObject, PrefabUtility.GetPrefabParent(gameObject), ReplacePrefabOptions.ConnectToPrefab);
        }
    }
#endif
}

//参考资料
//http://unity3d.com/support/documentation/ScriptReference/PrefabUtility.html
