/*
 * Maps a camera height through two tuned curves: one scales this whole object, the other sets the
 * content's vertical anchored offset, with x pinned to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

/// <summary>
/// 攻击来袭
/// </summary>
[CustomLuaClass]
public class AttackPopupCurve : MonoBehaviour {

	[Tooltip("四叶草缩放")]
	public AnimationCurve CloverScaleCurve;

	[Tooltip("四叶草偏移(UI 坐标)")]
	public AnimationCurve CloverOffsetCurve;

	public GameObject content;

	private float CameraHeight;

	private RectTransform rect_transform;

	private void Awake()
	{
		// Cached once here, so content must be assigned before Awake runs.
		rect_transform = content.GetComponent<RectTransform>();
	}

	public void SetScale(float camera_height)
	{
		var scaleRatio = CloverScaleCurve.Evaluate(camera_height);
		UICommon.SetScale(gameObject, scaleRatio);
	}

	public void SetOffset(float camera_height)
	{
		var offsetY = CloverOffsetCurve.Evaluate(camera_height);
		UICommon.SetAnchoredPosition(rect_transform, 0.0f, offsetY);
	}
}
