/*
 * Maps the current LOD distance through the curve into the global _DepthTweak shader float, then
 * runs the base update.
 */
using UnityEngine;

public class LodFog : LodBase {

    public AnimationCurve m_curve;


    public override void UpdateLod() {

        Shader.SetGlobalFloat("_DepthTweak", m_curve.Evaluate(Common.GetLodDistance()));

        base.UpdateLod();
    }


}
