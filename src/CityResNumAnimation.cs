/*
 * Animation event targets; AnimationEnd destroys the parent object through the resource manager.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using SLua;

public class CityResNumAnimation : MonoBehaviour {

	public void AnimationStart()
	{
	}

	public void AnimationEnd()
	{
		ResourceMgr.GetInstance().Destroy(transform.parent.gameObject);

	}
}
