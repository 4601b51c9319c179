using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// A troop formation on the map: one child object a square, laid out in rows, coloured by camp,
/// moved between map positions (a Vector2 (x, y) is the ground point (x, 0, y)) by the frame loop,
/// with effects spawned through ResourceMgr.
/// It counts itself in LodScalerMgr while it is inside the world camera's view.
/// </summary>
[CustomLuaClass]
public class Formation : LodBase
{
    public enum ENMU_SQUARE_STAT
    {
        IDLE,
        MOVE,
        FIGHT,
        DEAD,
        SET_AROUND,
        NUMBER,
    }

    public enum ENMU_SQUARE_TYPE
    {
        COMMON,
        BARBARIAN,
        RALLY,
        SHAMAN_GUARDIAN,
    }

    public enum ENUM_FORMATION_CAMP
    {
        Mine,
        Ally,
        Enemy,
    }

    /// <summary>
    /// Square tint and be-hit effect by camp (Mine, Ally, Enemy); the tint multiplies the unit colour.
    /// </summary>
    private static readonly Color[] s_camp_colors = { Color.white, Color.blue, Color.red };
    private static readonly string[] s_be_hit_effects = { "FormationHitMine", "FormationHitAlly", "FormationHitEnemy" };

    public float m_square_pos_offset = 1.0f;
    public int max_row_number = 4;
    public ENMU_SQUARE_STAT m_formation_state = ENMU_SQUARE_STAT.IDLE;
    public string m_curBeHitEffect = string.Empty;

    private float m_square_speed = 2.0f;
    private float m_fade_speed = 2.0f;
    private List<GameObject> m_squares = new List<GameObject>();
    private Color m_unit_color = Color.white;
    private ENUM_FORMATION_CAMP m_camp = ENUM_FORMATION_CAMP.Mine;
    private bool m_atk_layout = false;
    private float m_radius = 1.0f;
    private Vector3 m_move_to;
    private float m_move_speed = 0;
    private bool m_target_movable = true;
    private float m_alpha = 1;
    private float m_fade_target = 1;
    private bool m_in_screen = false;

    void Update()
    {
        if (m_formation_state == ENMU_SQUARE_STAT.MOVE && m_target_movable)
        {
            transform.position = Vector3.MoveTowards(transform.position, m_move_to, m_move_speed * Time.deltaTime);
            if (transform.position == m_move_to)
            {
                m_formation_state = ENMU_SQUARE_STAT.IDLE;
            }
        }
        PlaceSquares(m_square_speed * Time.deltaTime);
        if (m_alpha != m_fade_target)
        {
            m_alpha = Mathf.MoveTowards(m_alpha, m_fade_target, m_fade_speed * Time.deltaTime);
            ApplyColor();
        }
        Camera cam = CSWorldCamera.camera;
        Vector3 v = cam != null ? cam.WorldToViewportPoint(transform.position) : Vector3.zero;
        SetInScreen(v.z > 0 && new Rect(0, 0, 1, 1).Contains(v));
    }

    void OnDisable()
    {
        SetInScreen(false);
    }

    private void SetInScreen(bool in_screen)
    {
        if (in_screen != m_in_screen)
        {
            m_in_screen = in_screen;
            LodScalerMgr.instance.m_square_in_screen_number += in_screen ? 1 : -1;
        }
    }

    public override void UpdateLod()
    {
        base.UpdateLod();
        float s = LodScalerMgr.instance.unitScale;
        foreach (GameObject square in m_squares)
        {
            square.transform.localScale = new Vector3(s, s, s);
        }
    }

    /// <summary>
    /// Moves each shown square towards its slot by at most step.
    /// </summary>
    private void PlaceSquares(float step)
    {
        int total = 0;
        foreach (GameObject square in m_squares)
        {
            total += square.activeSelf ? 1 : 0;
        }
        int k = 0;
        foreach (GameObject square in m_squares)
        {
            if (square.activeSelf)
            {
                square.transform.localPosition = Vector3.MoveTowards(square.transform.localPosition, Slot(k++, total), step);
            }
        }
    }

    /// <summary>
    /// The slot of the k-th of total shown squares: on a circle of m_radius when set around, else in
    /// centred rows of max_row_number (one row in the attack layout), the first row in front.
    /// </summary>
    private Vector3 Slot(int k, int total)
    {
        if (m_formation_state == ENMU_SQUARE_STAT.SET_AROUND)
        {
            float a = 2 * Mathf.PI * k / total;
            return new Vector3(Mathf.Sin(a), 0, Mathf.Cos(a)) * m_radius;
        }
        int per_row = m_atk_layout ? total : max_row_number;
        int row = k / per_row;
        int rows = (total + per_row - 1) / per_row;
        int in_row = Mathf.Min(per_row, total - row * per_row);
        return new Vector3(k % per_row - (in_row - 1) * 0.5f, 0, (rows - 1) * 0.5f - row) * m_square_pos_offset;
    }

    private void ApplyColor()
    {
        Color c = m_unit_color * s_camp_colors[(int)m_camp];
        c.a *= m_alpha;
        foreach (GameObject square in m_squares)
        {
            square.GetComponent<SpriteRenderer>().color = c;
        }
    }

    /// <summary>
    /// Spawns the named effect at the formation, as its child when follow; none when the name is
    /// empty or the screen is crowded with formations.
    /// </summary>
    private void SpawnEffect(string name, bool follow)
    {
        if (string.IsNullOrEmpty(name) || LodScalerMgr.instance.isGreatManySqureInScreen())
        {
            return;
        }
        GameObject effect = (GameObject)ResourceMgr.GetInstance().Instantiate(name);
        effect.transform.position = transform.position;
        if (follow)
        {
            effect.transform.SetParent(transform, true);
        }
    }

    /// <summary>
    /// Takes the state and lays the squares out at once: in one row when atk, else as the state lays them.
    /// </summary>
    public void TransformAtkFormationImmediately(ENMU_SQUARE_STAT state, bool atk)
    {
        m_formation_state = state;
        m_atk_layout = atk;
        PlaceSquares(float.MaxValue);
    }

    /// <summary>
    /// The radius of the circle the squares stand on when set around.
    /// </summary>
    public static void SetRadiusS(Formation self, float radius)
    {
        self.m_radius = radius;
    }

    /// <summary>
    /// Builds one square a name in the comma-separated description, in the unit colour, then applies
    /// the formation info and lays the squares out at once.
    /// </summary>
    public static void InitFormationS(Formation self, string description, Color unit_color, string info)
    {
        foreach (GameObject square in self.m_squares)
        {
            Destroy(square);
        }
        self.m_squares.Clear();
        foreach (string name in description.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            GameObject square = new GameObject(name);
            square.AddComponent<SpriteRenderer>();
            square.transform.SetParent(self.transform, false);
            self.m_squares.Add(square);
        }
        self.m_unit_color = unit_color;
        self.UpdateLod();
        SetFormationInfoS(self, info);
        self.PlaceSquares(float.MaxValue);
    }

    /// <summary>
    /// The troop count of each square, comma-separated in the description's order: a square with
    /// none is hidden and the others close up.
    /// </summary>
    public static void SetFormationInfoS(Formation self, string info)
    {
        string[] counts = info.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < counts.Length && i < self.m_squares.Count; i++)
        {
            self.m_squares[i].SetActive(int.Parse(counts[i]) > 0);
        }
        self.ApplyColor();
    }

    public static void SetHeroLevelUpEffectiveS(Formation self, string effect)
    {
        self.SpawnEffect(effect, true);
    }

    /// <summary>
    /// The skill effect stays where it was cast.
    /// </summary>
    public static void TriggerSkillS(Formation self, string effect)
    {
        self.SpawnEffect(effect, false);
    }

    /// <summary>
    /// Where the formation shows on the map: its centre.
    /// </summary>
    public static Vector3 GetShowPositionS(Formation self)
    {
        return self.transform.position;
    }

    /// <summary>
    /// Takes the state at the map position from, facing to. A MOVE goes on to `to` at speed (map
    /// units a second) and turns IDLE on arrival; a FIGHT takes the attack layout and plays
    /// m_curBeHitEffect.
    /// </summary>
    public static void SetStateS(Formation self, ENMU_SQUARE_STAT state, Vector2 from, Vector2 to, float speed)
    {
        self.m_formation_state = state;
        self.m_atk_layout = state == ENMU_SQUARE_STAT.FIGHT;
        InitPositionS(self, from, to);
        self.m_move_to = new Vector3(to.x, 0, to.y);
        self.m_move_speed = speed;
        if (state == ENMU_SQUARE_STAT.FIGHT)
        {
            self.SpawnEffect(self.m_curBeHitEffect, true);
        }
    }

    public static void SetCampS(Formation self, ENUM_FORMATION_CAMP camp)
    {
        self.m_camp = camp;
        self.ApplyColor();
    }

    /// <summary>
    /// Chooses m_curBeHitEffect by the camp.
    /// </summary>
    public static void SetBeAtkEffectCampS(Formation self, ENUM_FORMATION_CAMP camp)
    {
        self.m_curBeHitEffect = s_be_hit_effects[(int)camp];
    }

    /// <summary>
    /// "true" lets a MOVE go on, "false" holds the formation where it is.
    /// </summary>
    public static void SetTargetMovableS(Formation self, string movable)
    {
        self.m_target_movable = bool.Parse(movable);
    }

    /// <summary>
    /// Reserved: no effect.
    /// </summary>
    public static void ReservedFunc1S(Formation self, string param)
    {
    }

    public static void ReservedFunc2S(Formation self, string param)
    {
    }

    public static void ReservedFunc3S(Formation self, string param)
    {
    }

    public static void ReservedFunc4S(Formation self, string param)
    {
    }

    public static void ReservedFunc5S(Formation self, string param)
    {
    }

    public static void ReservedFunc6S(Formation self, string param)
    {
    }

    /// <summary>
    /// Places the formation at the map position pos, facing the map position face.
    /// </summary>
    public static void InitPositionS(Formation self, Vector2 pos, Vector2 face)
    {
        self.transform.position = new Vector3(pos.x, 0, pos.y);
        Vector2 dir = face - pos;
        if (dir != Vector2.zero)
        {
            self.transform.eulerAngles = new Vector3(0, Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg, 0);
        }
    }

    public static void FadeIn_S(Formation self)
    {
        self.Fade(0, 1);
    }

    public static void FadeOut_S(Formation self)
    {
        self.Fade(1, 0);
    }

    /// <summary>
    /// Fades the squares' alpha from `from` to `to` in the frame loop; a running fade only turns.
    /// </summary>
    private void Fade(float from, float to)
    {
        if (m_alpha == m_fade_target)
        {
            m_alpha = from;
        }
        m_fade_target = to;
        ApplyColor();
    }
}
