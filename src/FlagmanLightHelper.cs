/*
 * When the direction reported by the parent's TextureSheetAnimation changes, this moves the object
 * to the local position stored for that direction. A direction outside the array is still recorded
 * but leaves the position unchanged. Any exception is logged rather than thrown out of Update.
 */
using UnityEngine;

/// <summary>
/// 感觉打火机，第一个方向上没有跳变，其它的方向上跳变很明显，故做一下微调
/// </summary>
public class FlagmanLightHelper : MonoBehaviour {
    // 用于调整的数据
    public Vector3[] m_offset_value;
    // 用于做优化，记录上次的方向
    private int m_last_direction = -1;

    void Update() {
        try {
            TextureSheetAnimation tsa = this.transform.parent.GetComponent<TextureSheetAnimation>();
            if ( tsa == null ) return;
            // 取当前方向
            int direction = tsa.CurFullDirection;
            // 方向改变了，才需要计算是否需要调整
            if ( direction != m_last_direction ) {
                // 记录最后一次方向
                m_last_direction = direction;
                if ( direction >= 0 && direction < m_offset_value.Length ) {
                    // 设置调整值
                    this.transform.localPosition = m_offset_value[ direction ];
                }
            }
        } catch ( System.Exception ex ) {
            Unity3dUtils.PlatformDebugExceptionLog(ex);
        }
    }
}
