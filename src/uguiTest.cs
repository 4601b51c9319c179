/*
 * Wires a button that, when clicked, instantiates the TaskPanel prefab under this object and
 * resets its scale and position.
 */
using UnityEngine;


using UnityEngine.UI;


using SLua;



public class uguiTest : MonoBehaviour

{
	public UnityEngine.UI.Button btn;


	
	void Start(){

			btn.onClick.AddListener(() => {

			BtnClick();

		});
		

	}


	public void BtnClick(){
		Common.Log("Click Btn");
		var obj = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/UI/TaskPanel"));
		obj.transform.SetParent(this.gameObject.transform);
		var rect = obj.GetComponent<RectTransform>();
		rect.localScale = Vector3.one;
		rect.anchoredPosition3D = Vector3.zero;
		// With a zero sizeDelta, the panel's size equals the span between its anchors.
		rect.sizeDelta = Vector3.zero;
	}
}
