/*
 * Runs the base LOD update, then applies the shared unit scale uniformly.
 */
using UnityEngine;

public class LodCommon : LodBase {

    public override void UpdateLod() {
        base.UpdateLod();
        float s = LodScalerMgr.instance.unitScale;
        transform.localScale = new Vector3(s, s, s);
    }
	
	
}
