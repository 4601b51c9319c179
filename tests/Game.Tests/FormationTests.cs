/*
 * Tests drive a Formation component through its Lua bindings. The constructor builds a camera rig,
 * registers the Formation Lua types and exposes the instance to Lua as "f". Each test then runs
 * Lua snippets and advances frames with Engine.Step before checking child squares, transforms or
 * Lua-side fields. Squares are the formation's children in description order. Lua points are {x,
 * y}, and their y becomes the world z checked by Near.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FormationTests : GameTest
    {
        /// <summary>
        /// Each test gets its own formation from the constructor, and Sq reads its children.
        /// </summary>
        readonly Formation f;

        public FormationTests()
        {
            // The LodScalerMgr unitScale of 0.5 is the value the first test expects back as each
            // square's localScale.
            var cam = new GameObject("camera");
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>();
            cam.AddComponent<CSWorldCamera>();
            cam.AddComponent<LodScalerMgr>().unitScale = 0.5f;
            f = Add<Formation>("formation");
            Lua(Lua_Formation.reg, Lua_Formation_ENMU_SQUARE_STAT.reg, Lua_Formation_ENMU_SQUARE_TYPE.reg, Lua_Formation_ENUM_FORMATION_CAMP.reg);
            Set("f", f);
        }

        Transform Sq(int i) => f.transform.GetChild(i);

        /// <summary>
        /// The description and info are spliced into single-quoted Lua strings, so they must not
        /// contain a quote. The colour table here is the orange that the first test reads back.
        /// </summary>
        void Init(string desc, string info = "") => Run($"Formation.InitFormationS(f, '{desc}', {{r = 1, g = 0.5, b = 0, a = 1}}, '{info}')");

        /// <summary>
        /// Only the XZ plane is compared, with y pinned to 0 and a tolerance of 1e-3.
        /// </summary>
        static void Near(float x, float z, Vector3 got) => Assert.True(Vector3.Distance(new Vector3(x, 0, z), got) < 1e-3f, $"({x}, 0, {z}) != {got}");

        /// <summary>
        /// Tests that instantiate effects, such as "FormationHitAlly(Clone)", call this first.
        /// </summary>
        static void Effects()
        {
            var res = Add<ResourceMgr>("res");
            res.Reset();
            res.InitUnity3dPath();
        }

        [Fact]
        public void InitBuildsOneSquareANameInTheUnitColourAtTheUnitScale()
        {
            // The empty entry between "bow" and "horse" makes no square, so "horse" is child 2.
            Init("pike,bow,,horse");
            Assert.Equal(new[] { "pike", "bow", "horse" }, new[] { Sq(0).name, Sq(1).name, Sq(2).name });
            Assert.Equal(new Color(1, 0.5f, 0, 1), Sq(2).GetComponent<SpriteRenderer>().color);
            Assert.Equal(Vector3.one * 0.5f, Sq(0).localScale);
            Init("guard");
            // One frame is stepped before counting, so only the single square from the second Init
            // remains.
            Engine.Step(0.1f);
            Assert.Equal("guard", Assert.Single(f.GetComponentsInChildren<SpriteRenderer>()).name);
        }

        [Fact]
        public void RowsHoldAtMostMaxRowNumberSpacedByTheOffset()
        {
            // With two squares per row and an offset of 3, five squares fill rows of 2, 2 and 1.
            // The rows sit at z 3, 0 and -3, paired squares at x ±1.5, and the lone last square is
            // centred at x 0.
            Run("f.max_row_number = 2 f.m_square_pos_offset = 3");
            Init("a,b,c,d,e");
            Near(-1.5f, 3, Sq(0).localPosition);
            Near(1.5f, 3, Sq(1).localPosition);
            Near(-1.5f, 0, Sq(2).localPosition);
            Near(0, -3, Sq(4).localPosition);
        }

        [Fact]
        public void CampColoursTheSquaresAndChoosesTheBeHitEffectPlayedInAFight()
        {
            Effects();
            Init("a");
            // The Enemy camp turns the squares red over the init colour, while the be-hit camp
            // alone picks the effect name.
            Run("Formation.SetCampS(f, Formation.ENUM_FORMATION_CAMP.Enemy) Formation.SetBeAtkEffectCampS(f, Formation.ENUM_FORMATION_CAMP.Ally)");
            Assert.Equal(new Color(1, 0, 0, 1), Sq(0).GetComponent<SpriteRenderer>().color);
            Assert.Equal("FormationHitAlly", Run("return f.m_curBeHitEffect"));
            Run("Formation.SetStateS(f, Formation.ENMU_SQUARE_STAT.FIGHT, {x = 2, y = 0}, {x = 2, y = 5}, 0)");
            // The effect becomes child 1 because square "a" is already child 0.
            Assert.Equal("FormationHitAlly(Clone)", Sq(1).name);
        }

        [Fact]
        public void MoveGoesAtItsSpeedHoldsWhileNotMovableAndTurnsIdleOnArrival()
        {
            // The move runs from the origin to (5, 0) at speed 2, so the formation faces +x (yaw
            // 90). After 1 s x is 2. It then holds for a second while not movable, reaches 4 one
            // second after being re-enabled and is still moving, and arrives at 5 after 0.5 s
            // more, turning IDLE.
            Run("Formation.SetStateS(f, Formation.ENMU_SQUARE_STAT.MOVE, {x = 0, y = 0}, {x = 5, y = 0}, 2)");
            Assert.Equal(90, f.transform.eulerAngles.y, 3);
            Engine.Step(1);
            Near(2, 0, f.transform.position);
            Run("Formation.SetTargetMovableS(f, 'false')");
            Engine.Step(1);
            Near(2, 0, f.transform.position);
            Run("Formation.SetTargetMovableS(f, 'true')");
            Engine.Step(1);
            Assert.Equal(true, Run("return f.m_formation_state == Formation.ENMU_SQUARE_STAT.MOVE"));
            Engine.Step(0.5f);
            Near(5, 0, f.transform.position);
            Assert.Equal(true, Run("return f.m_formation_state == Formation.ENMU_SQUARE_STAT.IDLE"));
        }

        [Fact]
        public void InitPositionPlacesAndTurnsTheFormationWhereShowPositionFindsIt()
        {
            // The second call has an equal start and target, so the 180° facing toward -z from the
            // first call remains.
            Run("Formation.InitPositionS(f, {x = 3, y = 5}, {x = 3, y = 0}) Formation.InitPositionS(f, {x = 3, y = 6}, {x = 3, y = 6})");
            Assert.Equal(180, f.transform.eulerAngles.y, 3);
            Assert.Equal("3.0 0.0 6.0", Run("local p = Formation.GetShowPositionS(f) return p.x .. ' ' .. p.y .. ' ' .. p.z"));
        }

        [Fact]
        public void AttackLayoutSwitchesAtOnceWhileAStateChangeGlides()
        {
            Run("f.max_row_number = 2");
            Init("a,b,c,d");
            // This layout is in place without stepping a frame.
            Run("f:TransformAtkFormationImmediately(Formation.ENMU_SQUARE_STAT.FIGHT, true)");
            Near(-1.5f, 0, Sq(0).localPosition);
            Near(1.5f, 0, Sq(3).localPosition);
            Run("Formation.SetStateS(f, Formation.ENMU_SQUARE_STAT.IDLE, {x = 0, y = 0}, {x = 0, y = 0}, 0)");
            Engine.Step(0.25f);
            // Square 3 glides from (1.5, 0) toward (0.5, -0.5), which is about 1.118 away. After
            // 0.25 s it is 0.618 short, so it has covered 0.5.
            Assert.Equal(0.618f, Vector3.Distance(new Vector3(0.5f, 0, -0.5f), Sq(3).localPosition), 3);
            Engine.Step(1);
            Near(0.5f, -0.5f, Sq(3).localPosition);
        }

        [Fact]
        public void SetAroundStandsTheSquaresOnTheRadius()
        {
            Init("a,b,c,d");
            // With radius 5, four squares stand 90° apart, clockwise from +z.
            Run("Formation.SetRadiusS(f, 5) f:TransformAtkFormationImmediately(Formation.ENMU_SQUARE_STAT.SET_AROUND, true)");
            Near(0, 5, Sq(0).localPosition);
            Near(5, 0, Sq(1).localPosition);
            Near(0, -5, Sq(2).localPosition);
        }

        [Fact]
        public void SkillEffectStaysWhereCastLevelUpFollowsAndNoneWhileCrowded()
        {
            Effects();
            // The skill effect stays unparented at the cast point (1, 2), while the level-up
            // effect is parented to the formation.
            Run("Formation.InitPositionS(f, {x = 1, y = 2}, {x = 1, y = 3}) Formation.TriggerSkillS(f, 'FormationHitMine') Formation.SetHeroLevelUpEffectiveS(f, 'FormationHitEnemy')");
            var skill = GameObject.Find("FormationHitMine(Clone)");
            Assert.Null(skill.transform.parent);
            Near(1, 2, skill.transform.position);
            Assert.Same(f.transform, GameObject.Find("FormationHitEnemy(Clone)").transform.parent);
            Engine.Step(1.1f);
            Assert.False(skill.activeSelf);
            // With a maximum of 0, the manager counts the screen as crowded after a frame, and no
            // further skill effect appears.
            LodScalerMgr.instance.m_max_square_in_screen_number = 0;
            Engine.Step(0.1f);
            Run("Formation.TriggerSkillS(f, 'FormationHitMine')");
            Assert.Null(GameObject.Find("FormationHitMine(Clone)"));
        }

        [Fact]
        public void FormationInfoHidesEmptySquaresAndTheRestCloseUp()
        {
            Init("a,b,c", "5,5,5");
            // A count of 0 hides square "b". After a second, the two visible squares close up to x
            // ±0.5.
            Run("Formation.SetFormationInfoS(f, '5,0,7')");
            Assert.False(Sq(1).gameObject.activeSelf);
            Engine.Step(1);
            Near(-0.5f, 0, Sq(0).localPosition);
            Near(0.5f, 0, Sq(2).localPosition);
            Assert.Contains("format", Assert.Throws<SLua.LuaException>(() => Run("Formation.SetFormationInfoS(f, '5,x')")).Message);
        }

        [Fact]
        public void FadeOutAndInRunInTheFrameLoopAndARunningFadeOnlyTurns()
        {
            Init("a");
            var sprite = Sq(0).GetComponent<SpriteRenderer>();
            // Fade-out reaches half alpha in 0.25 s, and fade-in goes back from 0.5 to 1 in the
            // same time.
            Run("Formation.FadeOut_S(f)");
            Engine.Step(0.25f);
            Assert.Equal(0.5f, sprite.color.a, 3);
            Run("Formation.FadeIn_S(f)");
            Engine.Step(0.25f);
            Assert.Equal(1, sprite.color.a, 3);
            // A repeated FadeIn_S sets alpha to 0 at once, before any frame runs.
            Run("Formation.FadeIn_S(f)");
            Assert.Equal(0, sprite.color.a, 3);
        }

        [Fact]
        public void FormationCountsItselfWhileInTheWorldCameraView()
        {
            var mgr = LodScalerMgr.instance;
            mgr.m_max_square_in_screen_number = 0;
            Engine.Step(0.1f);
            Assert.True(mgr.isGreatManySqureInScreen());
            // At x 1000 the formation is outside the camera view, so after a frame it adds nothing
            // to the count.
            Run("Formation.InitPositionS(f, {x = 1000, y = 0}, {x = 0, y = 0})");
            Engine.Step(0.1f);
            Assert.Equal(0, mgr.m_square_in_screen_number);
            Run("Formation.InitPositionS(f, {x = 0, y = 0}, {x = 0, y = 1})");
            Engine.Step(0.1f);
            // Destroying the formation while it is in view also brings the count back to 0 after a
            // frame.
            Object.Destroy(f.gameObject);
            Engine.Step(0.1f);
            Assert.Equal(0, mgr.m_square_in_screen_number);
        }

        [Fact]
        public void EnumTablesHoldTheirValues()
        {
            // The three enum tables are concatenated in declaration order: six states, four square
            // types and three camps.
            Assert.Equal("0 1 2 3 4 5 0 1 2 3 0 1 2", Run(@"local s, t, c = Formation.ENMU_SQUARE_STAT, Formation.ENMU_SQUARE_TYPE, Formation.ENUM_FORMATION_CAMP
                return table.concat({s.IDLE, s.MOVE, s.FIGHT, s.DEAD, s.SET_AROUND, s.NUMBER, t.COMMON, t.BARBARIAN, t.RALLY, t.SHAMAN_GUARDIAN, c.Mine, c.Ally, c.Enemy}, ' ')"));
        }

        [Fact]
        public void PropertiesAreReadAndWrittenFromLua()
        {
            // DEAD reads back as 3, matching its enum value.
            Run("f.m_square_pos_offset = 2.5 f.max_row_number = 3 f.m_formation_state = Formation.ENMU_SQUARE_STAT.DEAD f.m_curBeHitEffect = 'hit'");
            Assert.Equal("2.5 3 3 hit", Run("return table.concat({f.m_square_pos_offset, f.max_row_number, f.m_formation_state, f.m_curBeHitEffect}, ' ')"));
            // max_row_number accepts only integers, so a fractional value raises a LuaException.
            Assert.Contains("integer expected", Assert.Throws<SLua.LuaException>(() => Run("f.max_row_number = 1.5")).Message);
        }
    }
}
