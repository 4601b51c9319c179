/*
 * Scales this object uniformly by the curve's value at the current LOD distance, then runs the
 * base update.
 */
using UnityEngine;

public class LodAutoScale : LodBase {

    public AnimationCurve m_scale_curve;

    public override void UpdateLod() {
        float s = m_scale_curve.Evaluate(Common.GetLodDistance());
        transform.localScale = new Vector3(s, s, s);
        
        base.UpdateLod();

    }
}
