/*
 * Forces an immediate layout rebuild of this object's RectTransform on Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class UILayoutHelper : MonoBehaviour
{
	void Start()
	{
		LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
	}
}
