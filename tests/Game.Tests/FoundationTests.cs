/*
 * Checks small game components one at a time, each test building its own GameObjects on the engine
 * that GameTest resets. Where Lua is involved, a test registers only the wrapper it needs through
 * Lua, puts objects in with Set and calls into them with Run. The assertions look only at results
 * the test can observe: returned Lua tables, the sprite shown after stepped frames, raycast flags,
 * vertex counts read through reflection, logged messages and material property blocks.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests : GameTest
    {
        [Fact]
        public void KingdomCoordinatesRoundTripFromLuaAndClampAtTheEdge()
        {
            // Only the kingdom wrapper is registered, so the script can reach CSKingdomGroupMgr
            // and nothing else of the game.
            Lua(Lua_CSKingdomGroupMgr.reg);
            // The four origins are (0,0), (100,0), (0,100) and (100,100), each a kingdom of size
            // 100. Local (150,120) falls in the kingdom at (100,100), which gives server (50,20)
            // with key 4, and ServerToLocalPos adds the origin back to give (150,120). Local
            // (500,-5) is clamped into 0..199 as (199,0), which lies in the kingdom at (100,0), so
            // the result is server (99,0) with key 2.
            var r = (SLua.LuaTable)Run(@"
                CSKingdomGroupMgr.InitKindomKeyMap({{1, 2}, {3, 4}})
                CSKingdomGroupMgr.SetSize(100, 100, 0, 199, 0, 199)
                CSKingdomGroupMgr.Init({}, {{x = 0, y = 0}, {x = 100, y = 0}, {x = 0, y = 100}, {x = 100, y = 100}})
                local sx, sy, key = CSKingdomGroupMgr.LocalToServerPos(150, 120)
                local lx, ly = CSKingdomGroupMgr.ServerToLocalPos(sx, sy, key)
                local ex, ey, ekey = CSKingdomGroupMgr.LocalToServerPos(500, -5)
                return {sx, sy, key, lx, ly, ex, ey, ekey}");
            // Lua numbers come back as doubles, so every expected value, the keys included, is
            // written as a double.
            Assert.Equal(new object[] { 50.0, 20.0, 4.0, 150.0, 120.0, 99.0, 0.0, 2.0 }, new object[] { r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8] });
            // A fractional key is rejected by the wrapper's integer conversion, which raises a
            // LuaException whose message the test matches.
            Assert.Contains("integer expected", Assert.Throws<SLua.LuaException>(() => Run("CSKingdomGroupMgr.ServerToLocalPos(1, 1, 1.5)")).Message);
        }

        [Fact]
        public void ImageSheetAnimationShowsTenFramesASecond()
        {
            var anim = Add<ImageSheetAnimation>();
            anim.targetImage = anim.gameObject.AddComponent<Image>();
            anim.allSprites = new Sprite[8];
            // Naming the sprites f0 to f7 lets the assertion tell which frame is shown.
            for (int i = 0; i < 8; i++) anim.allSprites[i] = new Sprite { name = "f" + i };
            // Five steps of 0.25 s make 1.25 s, which at ten frames a second is frame 12. With
            // eight sprites the sheet wraps, and 12 mod 8 gives f4.
            for (int i = 0; i < 5; i++) Engine.Step(0.25f);
            Assert.Equal("f4", anim.targetImage.sprite.name);
        }

        [Fact]
        public void DragStopsTheGraphicCatchingRaycastsUntilTheDragEnds()
        {
            var btn = Add<DragUnableBtn>();
            btn.RaycastTarget = btn.gameObject.AddComponent<Image>();
            // The event data carries no EventSystem; only raycastTarget between the two callbacks
            // is checked.
            btn.OnDrag(new PointerEventData(null));
            Assert.False(btn.RaycastTarget.raycastTarget);
            btn.OnEndDrag(new PointerEventData(null));
            Assert.True(btn.RaycastTarget.raycastTarget);
        }

        /// <summary>
        /// Counts the vertices a Graphic would emit by invoking its protected OnPopulateMesh
        /// through reflection on a fresh VertexHelper, without going through a canvas rebuild.
        /// </summary>
        static int Vertices(Graphic g)
        {
            var vh = new VertexHelper();
            typeof(Graphic).GetMethod("OnPopulateMesh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { vh });
            return vh.currentVertCount;
        }

        [Fact]
        public void EmptyImageDrawsNothingYetStaysARaycastTarget()
        {
            var empty = Add<EmptyImage>();
            Assert.Equal(0, Vertices(empty));
            // A plain Image without a sprite emits a quad of four vertices, the baseline that
            // EmptyImage's zero is compared with.
            Assert.Equal(4, Vertices(Add<Image>()));
            Assert.True(empty.raycastTarget);
        }

        [Fact]
        public void AniCurveInstanceIsTheLastCurveBankStarted()
        {
            var first = Add<AniCurve>();
            var second = Add<AniCurve>();
            // Right after the two Adds the static instance is the second component.
            Assert.Same(second, AniCurve.instance);
            Engine.Step(0.1f);
            // After a frame the test accepts either component, so it does not pin down the order
            // in which the two are started.
            Assert.Contains(AniCurve.instance, new[] { first, second });
        }

        [Fact]
        public void LayoutIsRebuiltAtStartWithoutErrors()
        {
            var errors = new List<string>();
            // Every log line is recorded by its level, so any message at all, not only an error,
            // fails the test.
            System.Action<string, string> log = (level, message) => errors.Add(level);
            Debug.logged += log;
            var go = new GameObject("layout");
            go.AddComponent<RectTransform>();
            go.AddComponent<UILayoutHelper>();
            // One step lets the helper run its start-time layout rebuild.
            Engine.Step(0.1f);
            // Unsubscribing before the assertion keeps the static event from holding the list past
            // this test.
            Debug.logged -= log;
            Assert.Empty(errors);
        }

        [Fact]
        public void ChangeColorHelperTintsItsSpriteFromLua()
        {
            var sprite = Add<SpriteRenderer>("sprite");
            var helperObject = new GameObject("helper");
            // The object is inactive while the helper is added, so the sprite transform is
            // assigned before SetActive(true) activates the helper.
            helperObject.SetActive(false);
            var helper = helperObject.AddComponent<ChangeColorHelper>();
            helper.m_change_color_sprite = sprite.transform;
            helperObject.SetActive(true);
            Lua(Lua_ChangeColorHelper.reg);
            Set("helper", helper);
            // The colour is passed as a Lua table with r, g, b and a fields.
            Run("ChangeColorHelper.SetColor(helper, {r = 1, g = 0.5, b = 0, a = 1})");
            var block = new MaterialPropertyBlock();
            sprite.GetPropertyBlock(block);
            // The tint is read back from the renderer's property block under _Color, not from its
            // material.
            Assert.Equal(new Color(1, 0.5f, 0, 1), block.GetColor("_Color"));
        }

        [Fact]
        public void HeroSceneTouchFindsTheWorldPointUnderTheScreenPoint()
        {
            var camera = Add<Camera>("camera");
            // The camera sits ten units in front of the origin, looking at both boxes.
            camera.transform.position = new Vector3(0, 0, -10);
            var hero = Add<BoxCollider>("heroClider");
            hero.size = new Vector3(4, 4, 2);
            var other = Add<BoxCollider>("wall");
            other.transform.position = new Vector3(3, 0, 0);
            other.size = new Vector3(2, 2, 2);
            var helper = Add<HeroSceneTouchHelper>();
            helper.m_heroSceneCamera = camera;
            Lua(Lua_HeroSceneTouchHelper.reg);
            Set("helper", helper);
            // 640, 360 is used as the screen centre, where the ray meets the box named heroClider;
            // the expected result is the origin, not that box's front face at z = -1.
            var center = (SLua.LuaTable)Run("return helper:GetWorldPosition(640, 360)");
            Assert.Equal(new object[] { 0.0, 0.0, 0.0 }, new[] { center["x"], center["y"], center["z"] });
            // The wall's front-face centre (3,0,-1) is projected through the same camera, so the
            // ray is aimed at the wall.
            Vector3 wallPoint = camera.WorldToScreenPoint(new Vector3(3, 0, -1));
            var wall = (SLua.LuaTable)Run($"return helper:GetWorldPosition({wallPoint.x}, {wallPoint.y})");
            // On the wall the returned point is the face itself, so only z is compared, to three
            // places.
            Assert.Equal(-1.0, (double)wall["z"], 3);
            var miss = (SLua.LuaTable)Run("return helper:GetWorldPosition(0, 0)");
            // A ray from the corner hits nothing and gives zero in every axis.
            Assert.Equal(new object[] { 0.0, 0.0, 0.0 }, new[] { miss["x"], miss["y"], miss["z"] });
        }

        [Fact]
        public void BuildingsToChangeComeFromTheAgeCurveAndANullContainerGivesNone()
        {
            var container = Add<CityBuildingContainer>();
            // The curve runs linearly from (0,0) to (10,20), so age 3 maps to 6.
            container.m_age_change_curve = AnimationCurve.Linear(0, 0, 10, 20);
            Lua(Lua_CityBuildingContainer.reg);
            Set("container", container);
            Assert.Equal(6.0, (double)Run("return CityBuildingContainer.GetChangeBuildingNumS(container, 3)"), 3);
            // A nil container gives 0 instead of raising an error.
            Assert.Equal(0.0, Run("return CityBuildingContainer.GetChangeBuildingNumS(nil, 3)"));
        }
    }
}
