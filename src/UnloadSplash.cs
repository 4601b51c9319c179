/*
 * On Start, a coroutine waits three seconds of scaled game time and then unloads each assigned
 * splash texture with Resources.UnloadAsset, skipping null entries.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 该脚本存在游戏场景里，在开场3秒后，会回收开场图
/// </summary>
public class UnloadSplash : MonoBehaviour {

    /// <summary>
    /// 开场的splash图，场景编辑时指定
    /// </summary>
    public Texture[] allSplash;

    void Start() {
        StartCoroutine(UnloadAllSplash());
    }

    IEnumerator UnloadAllSplash() {
        yield return new WaitForSeconds(3);
        for ( int i = 0; i < allSplash.Length; i++ ) {
            if ( allSplash[ i ] != null ) {
                Resources.UnloadAsset(allSplash[i]);
            }
        }
    }
}
