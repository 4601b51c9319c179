/*
 * Exposes an inspector-set animation curve to Lua through a static wrapper that samples the curve
 * at a given wave value.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class CityBuildingContainer : MonoBehaviour {

    [DoNotToLua]
    public AnimationCurve m_age_change_curve;

    private float GetChangeBuildingNum(float wave) {
        return m_age_change_curve.Evaluate(wave);
    }

    public static float GetChangeBuildingNumS(CityBuildingContainer self, float wave) {
        if (self != null) {
            return self.GetChangeBuildingNum(wave);
        }
        // A missing or destroyed container returns 0 instead of throwing, because Unity's null
        // comparison also treats destroyed objects as null.
        return 0;
    }
}
