/*
 * Checks that an RssAnimation group bursts its spawned icons outward, then flies them to a world
 * or UI target while scaling, and runs its Lua callbacks once at the end. Each test builds the
 * group through the Lua binding and then advances the engine clock in fixed steps. Between steps
 * it reads the icons' positions back from C#. Expected positions assume the icons spawn at the
 * origin, so the numbers follow straight from the timing fields set in Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RssAnimationTests : GameTest
    {
        // A group of three items bursting 2 along the line to the target in 0.5 s, then flying 1 s.
        RssAnimation.RssAniGroup Play(string fields)
        {
            Add<RssAnimation>("rss");
            Lua(Lua_RssAnimation.reg, Lua_RssAnimation_RssAniGroup.reg);
            Set("prefab", new GameObject("icon"));
            Run(@"done = 0
                g = RssAnimation.RssAniGroup()
                g.m_step1TotalClock = 0.5 g.m_step1Dist = 2 g.m_step1VT = 2 g.m_step2TotalClock = 1
                g.m_targetPos = {x = 10, y = 0, z = 0} g.m_scaleSpeed = {x = -0.5, y = -0.5, z = -0.5}
                g.m_callbackLuaTab = {function() done = done + 1 end, function() done = done + 10 end}
                " + fields + " RssAnimation.instance:Play(g, prefab, 3)");
            return (RssAnimation.RssAniGroup)Run("return g");
        }

        Vector3[] Positions(RssAnimation.RssAniGroup g) => g.m_rssAniItems.Select(i => i.m_go.transform.position).ToArray();

        [Fact]
        public void ItemsBurstThenFlyToTheWorldTargetScalingAndTheCallbacksRunAtTheEnd()
        {
            var g = Play("");
            var items = g.m_rssAniItems.Select(i => i.m_go).ToArray();
            Engine.Step(0.25f);
            // At half the 0.5 s burst the icons are already 1.5 of the 2 units out, so the burst
            // is not linear in time.
            Assert.All(Positions(g), p => Assert.Equal(new Vector3(1.5f, 0, 0), p));
            Engine.Step(0.25f);
            Engine.Step(0.5f);
            // At 1 s the flight is half done, so the lerp from the burst end (2, 0, 0) to (10, 0,
            // 0) gives 6.
            Assert.All(Positions(g), p => Assert.Equal(new Vector3(6, 0, 0), p));
            Assert.Equal(new Vector3(0.625f, 0.625f, 0.625f), items[0].transform.localScale);
            Engine.Step(0.5f);
            Engine.Step(0.5f);
            Assert.All(items, i => Assert.True(i == null));
            // A done of 11 means each callback ran exactly once (1 + 10). Lua numbers come back as
            // double, so the expected values are doubles.
            Assert.Equal(new object[] { 11.0, 4.0, 1.5 }, new[] { Run("return done"), Run("return g.m_passFrame"), Run("return g.m_tClock") });
        }

        [Fact]
        public void In2DItemsBurstWithinTheRandomTurnInTheScreenPlaneAndFlyToTheUITarget()
        {
            var g = Play("g.m_is2D = true g.m_randomDirectFactor = 0.5 g.m_targetUIPos = {x = 0, y = 10, z = 0}");
            Engine.Step(0.5f);
            // Every icon ends the burst in the z = 0 plane at distance 2 from the origin, never
            // below y = 0. That is the half turned toward the UI target above.
            Assert.All(Positions(g), p => Assert.True(p.z == 0 && p.y >= -1e-5f && Mathf.Abs(p.magnitude - 2) < 1e-4f, p.ToString()));
            var from = Positions(g);
            Engine.Step(0.75f);
            // The flight is then a plain lerp from each icon's own burst end toward the UI target,
            // here 0.75 of the way.
            Assert.Equal(from.Select(p => Vector3.Lerp(p, new Vector3(0, 10, 0), 0.75f)), Positions(g));
        }

        [Fact]
        public void OnMapMovedReaimsTheFlightFromWhereTheItemsAreAndNotTheBurst()
        {
            var g = Play("");
            Engine.Step(0.25f);
            Run("g:OnMapMoved()");
            Engine.Step(0.75f);
            Run("g.m_targetPos = {x = 6, y = 0, z = 10} g:OnMapMoved()");
            Engine.Step(0.25f);
            // The second re-aim starts at (6, 0, 0), where the flight had reached. Half of the
            // remaining 0.5 s then covers half of the path to (6, 0, 10). Re-aiming from the burst
            // end (2, 0, 0) would have given (5, 0, 7.5).
            Assert.All(Positions(g), p => Assert.Equal(new Vector3(6, 0, 5), p));
        }

        [Fact]
        public void ClearDataDestroysTheItemsAndEndsTheGroupWithoutCallbacks()
        {
            var g = Play("");
            var items = g.m_rssAniItems.Select(i => i.m_go).ToArray();
            Engine.Step(0.25f);
            Run("g:ClearData()");
            Engine.Step(2);
            Assert.All(items, i => Assert.True(i == null));
            Assert.Empty(g.m_rssAniItems);
            // Done staying 0 shows that clearing skips both callbacks even after the group's full
            // time has passed.
            Assert.Equal(0.0, Run("return done"));
        }

        [Fact]
        public void EveryGroupFieldIsReadAndWrittenFromLua()
        {
            // Play only supplies g.m_rssAniItems; the fresh group h is written and then read back
            // through the bindings.
            Play("");
            var r = (SLua.LuaTable)Run(@"local h, t = RssAnimation.RssAniGroup(), {}
                h.m_rssAniItems = g.m_rssAniItems h.m_step1TotalClock = 1 h.m_step2TotalClock = 2 h.m_step1VT = 3 h.m_tClock = 4
                h.m_passFrame = 5 h.m_step1Dist = 6 h.m_is2D = true h.m_scaleSpeed = {x = 7, y = 0, z = 0} h.m_randomDirectFactor = 8
                h.m_startPos = {x = 9, y = 0, z = 0} h.m_targetPos = {x = 10, y = 0, z = 0} h.m_targetUIPos = {x = 11, y = 0, z = 0}
                h.m_callbackLuaTab = t
                return {h.m_rssAniItems == g.m_rssAniItems, h.m_step1TotalClock, h.m_step2TotalClock, h.m_step1VT, h.m_tClock,
                    h.m_passFrame, h.m_step1Dist, h.m_is2D, h.m_scaleSpeed.x, h.m_randomDirectFactor, h.m_startPos.x,
                    h.m_targetPos.x, h.m_targetUIPos.x, h.m_callbackLuaTab == t}");
            Assert.Equal(new object[] { true, 1.0, 2.0, 3.0, 4.0, 5.0, 6.0, true, 7.0, 8.0, 9.0, 10.0, 11.0, true },
                Enumerable.Range(1, 14).Select(i => r[i]));
        }
    }
}
