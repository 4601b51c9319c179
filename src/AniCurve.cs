/*
 * Stores twenty-three curve slots, each made of a name, a time, an x maximum, a y maximum and an
 * AnimationCurve, as public fields edited in the Inspector, and publishes the component through a
 * static instance reference. Awake sets that reference and Start sets it again; nothing in the
 * class reads or evaluates the curves.
 */
using UnityEngine;
using UnityEngine.UI;
public class AniCurve : MonoBehaviour
{

    /// <summary>
    /// Each slot is five fields sharing one suffix. Unity serializes public fields, so their values
    /// live in the scene or prefab rather than in code, and renaming one loses the saved value
    /// unless FormerlySerializedAs carries it over.
    /// </summary>
    public string m_curve_1_name;
    public float m_curve_1_time;
    public float m_curve_1_x_max;
    public float m_curve_1_y_max;
    public AnimationCurve m_curve_1;

    public string m_curve_2_name;
    public float m_curve_2_time;
    public float m_curve_2_x_max;
    public float m_curve_2_y_max;
    public AnimationCurve m_curve_2;

    public string m_curve_3_name;
    public float m_curve_3_time;
    public float m_curve_3_x_max;
    public float m_curve_3_y_max;
    public AnimationCurve m_curve_3;

    public string m_curve_4_name;
    public float m_curve_4_time;
    public float m_curve_4_x_max;
    public float m_curve_4_y_max;
    public AnimationCurve m_curve_4;

    public string m_curve_5_name;
    public float m_curve_5_time;
    public float m_curve_5_x_max;
    public float m_curve_5_y_max;
    public AnimationCurve m_curve_5;

    public string m_curve_6_name;
    public float m_curve_6_time;
    public float m_curve_6_x_max;
    public float m_curve_6_y_max;
    public AnimationCurve m_curve_6;

    public string m_curve_7_name;
    public float m_curve_7_time;
    public float m_curve_7_x_max;
    public float m_curve_7_y_max;
    public AnimationCurve m_curve_7;

    public string m_curve_8_name;
    public float m_curve_8_time;
    public float m_curve_8_x_max;
    public float m_curve_8_y_max;
    public AnimationCurve m_curve_8;

    public string m_curve_9_name;
    public float m_curve_9_time;
    public float m_curve_9_x_max;
    public float m_curve_9_y_max;
    public AnimationCurve m_curve_9;

    /// <summary>
    /// After slot 9 the suffixes run a to n instead of 10 onward, so code reaching a slot by suffix
    /// must use these letters.
    /// </summary>
    public string m_curve_a_name;
    public float m_curve_a_time;
    public float m_curve_a_x_max;
    public float m_curve_a_y_max;
    public AnimationCurve m_curve_a;

    public string m_curve_b_name;
    public float m_curve_b_time;
    public float m_curve_b_x_max;
    public float m_curve_b_y_max;
    public AnimationCurve m_curve_b;

    public string m_curve_c_name;
    public float m_curve_c_time;
    public float m_curve_c_x_max;
    public float m_curve_c_y_max;
    public AnimationCurve m_curve_c;

    public string m_curve_d_name;
    public float m_curve_d_time;
    public float m_curve_d_x_max;
    public float m_curve_d_y_max;
    public AnimationCurve m_curve_d;

    public string m_curve_e_name;
    public float m_curve_e_time;
    public float m_curve_e_x_max;
    public float m_curve_e_y_max;
    public AnimationCurve m_curve_e;

    public string m_curve_f_name;
    public float m_curve_f_time;
    public float m_curve_f_x_max;
    public float m_curve_f_y_max;
    public AnimationCurve m_curve_f;
    public string m_curve_g_name;
    public float m_curve_g_time;
    public float m_curve_g_x_max;
    public float m_curve_g_y_max;
    public AnimationCurve m_curve_g;

    public string m_curve_h_name;
    public float m_curve_h_time;
    public float m_curve_h_x_max;
    public float m_curve_h_y_max;
    public AnimationCurve m_curve_h;

    public string m_curve_i_name;
    public float m_curve_i_time;
    public float m_curve_i_x_max;
    public float m_curve_i_y_max;
    public AnimationCurve m_curve_i;

    public string m_curve_j_name;
    public float m_curve_j_time;
    public float m_curve_j_x_max;
    public float m_curve_j_y_max;
    public AnimationCurve m_curve_j;

    public string m_curve_k_name;
    public float m_curve_k_time;
    public float m_curve_k_x_max;
    public float m_curve_k_y_max;
    public AnimationCurve m_curve_k;

    public string m_curve_l_name;
    public float m_curve_l_time;
    public float m_curve_l_x_max;
    public float m_curve_l_y_max;
    public AnimationCurve m_curve_l;

    public string m_curve_m_name;
    public float m_curve_m_time;
    public float m_curve_m_x_max;
    public float m_curve_m_y_max;
    public AnimationCurve m_curve_m;

    public string m_curve_n_name;
    public float m_curve_n_time;
    public float m_curve_n_x_max;
    public float m_curve_n_y_max;
    public AnimationCurve m_curve_n;

    /// <summary>
    /// Static, so one reference is shared by all AniCurve components; with several in the scene it
    /// points at whichever last ran Awake or Start.
    /// </summary>
    public static AniCurve instance;
    private void Awake()
    {
        // Awake runs before any Start, so setting the reference here lets other scripts use it
        // from their own Start.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Repeats the assignment; Start runs only once the component is enabled, so this can
        // overwrite a reference another AniCurve set in its Awake.
        instance = this;



    }
}
