/*
 * Drives single game components forward with Engine.Step, often setting their fields or calling
 * them from Lua through their registered wrappers, then asserts the resulting transforms, colours,
 * sprites and materials. The class is partial and shares its helpers with the LOD tests.
 * WorldCamera builds the camera the LOD components read. AddInactive lets a test fill fields
 * before the component wakes. Bundles prepares ResourceMgr for tests that load assets, and Dispose
 * resets it afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Components the engine runs, some driven from Lua through their wrappers.
    public partial class CoreComponentTests : GameTest
    {
        /// <summary>
        /// Set only by Bundles, so it stays null in tests that never load bundles; hence the
        /// null-conditional reset in Dispose.
        /// </summary>
        ResourceMgr m_mgr;

        // The game's bundles, plus the test bundle that the test data's operational dictionary names.
        void Bundles()
        {
            m_mgr = Add<ResourceMgr>("ResourceMgr");
            m_mgr.Reset();
            m_mgr.SetObbPath(Application.dataPath);
            m_mgr.InitUnity3dPath();
            m_mgr.AppendOperationBundleDict();
        }

        public override void Dispose()
        {
            // The manager is reset before the base teardown runs, so bundle state does not carry
            // into the next test.
            m_mgr?.Reset();
            base.Dispose();
        }

        // The world camera as GameRoot makes it, looking straight down; unit scale 1 + height / 50.
        static Camera WorldCamera(float height)
        {
            var go = new GameObject("WorldCamera");
            var camera = go.AddComponent<Camera>();
            go.AddComponent<CSWorldCamera>();
            // The curve runs from 1 at height 0 to 3 at height 100. A camera at height 10 gives
            // unit scale 1.2, and one at height 50 gives 2.
            go.AddComponent<LodScalerMgr>().m_unit_scale_curve = AnimationCurve.Linear(0, 1, 100, 3);
            go.AddComponent<LodCamera>();
            go.transform.position = new Vector3(0, height, 0);
            // A pitch of 90 degrees points the camera straight down the negative y axis.
            go.transform.eulerAngles = new Vector3(90, 0, 0);
            return camera;
        }

        /// <summary>
        /// The object is deactivated before the component is added, so Unity defers Awake and
        /// OnEnable until the test activates it after setting fields.
        /// </summary>
        static T AddInactive<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Passes when the two vectors lie less than 0.001 apart, which absorbs float rounding in
        /// rotations and curves.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

        /// <summary>
        /// Steps(2, 0.5f) advances one second of game time in two frames.
        /// </summary>
        static void Steps(int n, float seconds = 0.1f)
        {
            for (int i = 0; i < n; i++) Engine.Step(seconds);
        }

        /// <summary>
        /// Tests tell sprites apart by the name given here.
        /// </summary>
        static Sprite NewSprite(string name) => Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero);

        [Fact]
        public void AutoRotateSpinsAtTheSpeedLuaSets()
        {
            var rotate = Add<AutoRotate>();
            Lua(Lua_AutoRotate.reg);
            Set("r", rotate);
            // The Lua table with x, y and z converts to a Vector3. The speed is per second: one
            // second of steps turns the object to (10, 90, 0).
            Run("r.m_rotateSpeed = {x = 10, y = 90, z = 0}");
            Steps(2, 0.5f);
            Near(new Vector3(10, 90, 0), rotate.transform.localEulerAngles);
        }

        [Fact]
        public void MapObjectGrowsWhenShownAndShrinksFromLua()
        {
            var scale = AddInactive<MapObjectAutoScale>("tree");
            scale.transform.eulerAngles = new Vector3(10, 30, 0);
            Lua(Lua_MapObjectAutoScale.reg);
            Set("s", scale);
            // Growth runs from zero to 2. The scale reads 1 after the first second of steps and 2
            // after the second.
            Run("s.m_start_scale = {x = 0, y = 0, z = 0} s.m_end_scale = {x = 2, y = 2, z = 2} s.m_scale_time = 1");
            scale.gameObject.SetActive(true);
            Steps(2, 0.5f);
            Near(Vector3.one, scale.transform.localScale);
            // The y rotation of 30 is cleared while the x tilt of 10 is kept.
            Near(new Vector3(10, 0, 0), scale.transform.eulerAngles);
            Steps(2, 0.5f);
            Near(2 * Vector3.one, scale.transform.localScale);
            Run("s:InverseScale()");
            Steps(3, 0.5f);
            Near(Vector3.zero, scale.transform.localScale);
            scale.gameObject.SetActive(false);
            // Deactivating and reactivating restarts growth from the start scale.
            scale.gameObject.SetActive(true);
            Steps(2, 0.5f);
            // The shrink starts from the partly grown scale. One more half-second step still reads
            // 1, and two more reach zero.
            Run("s:InverseScale()"); // while still growing
            Steps(1, 0.5f);
            Near(Vector3.one, scale.transform.localScale);
            Steps(2, 0.5f);
            Near(Vector3.zero, scale.transform.localScale);
        }

        [Fact]
        public void FlagLightTakesTheOffsetOfTheDirection()
        {
            var anim = Add<TextureSheetAnimation>("flagman");
            var light = Add<FlagmanLightHelper>("light");
            light.transform.SetParent(anim.transform, false);
            light.m_offset_value = new[] { Vector3.zero, Vector3.right, Vector3.up };
            anim.SetDirection(90);
            Engine.Step(0.1f);
            // Direction 90 picks offset index 2. Direction 270 falls in full sector 6, which
            // mirrors onto set 2, so the light keeps the same upward offset.
            Assert.Equal(Vector3.up, light.transform.localPosition);
            anim.SetDirection(270);
            Engine.Step(0.1f);
            Assert.Equal(6, anim.CurFullDirection);
            Assert.Equal(Vector3.up, light.transform.localPosition);
        }

        [Fact]
        public void SplashIsFreedThreeSecondsAfterStart()
        {
            var splash = Add<UnloadSplash>();
            var texture = Resources.Load<Texture2D>("TestCityBuilding/a");
            splash.allSplash = new Texture[] { texture, null };
            Engine.Step(0.1f);
            Engine.Step(2.9f);
            // After 0.1 + 2.9 = 3.0 seconds the texture is still loaded. After 3.2 seconds a new
            // Load returns a different object, showing the splash texture was released; the null
            // entry in the array is tolerated.
            Assert.Same(texture, Resources.Load<Texture2D>("TestCityBuilding/a"));
            Engine.Step(0.2f);
            Assert.NotSame(texture, Resources.Load<Texture2D>("TestCityBuilding/a"));
        }

        [Fact]
        public void BatchIsTintedWhileHeldAndGreyWhileDisabled()
        {
            Bundles();
            var button = Add<Button>("button");
            var batch = button.gameObject.AddComponent<ButtonBatchColor>();
            Image a = Add<Image>("a"), b = Add<Image>("b");
            var grey = b.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            batch.BatchColors.AddRange(new MaskableGraphic[] { a, null, b });
            Engine.Step(0.1f);
            // d is how far the button's pressed colour falls below white. The batch subtracts d
            // from each colour channel of every listed graphic and leaves alpha alone.
            float d = 1 - button.colors.pressedColor.r;
            // Each of the three release routes must restore the original colours: pointer up,
            // pointer exit, and releasing the mouse followed by a frame.
            foreach (var release in new System.Action[] { () => batch.OnPointerUp(null), () => batch.OnPointerExit(null), () => { Input.ReleaseMouseButton(0); Engine.Step(0.1f); } })
            {
                batch.OnPointerDown(null);
                Assert.Equal(new Color(1 - d, 1 - d, 1 - d, 1), a.color);
                // Grey 0.5 becomes 0.5 - d in each channel while its alpha stays 0.5; the null
                // entry in BatchColors is skipped.
                Assert.Equal(new Color(0.5f - d, 0.5f - d, 0.5f - d, 0.5f), b.color);
                release();
                Assert.Equal((Color.white, grey), (a.color, b.color));
            }
            Assert.Equal(Color.white, button.colors.disabledColor);
            button.interactable = false;
            Engine.Step(0.1f);
            batch.OnPointerDown(null);
            // While the button is not interactable, both graphics switch to the UI_Gray material
            // and pressing no longer tints them.
            Assert.Equal(("UI_Gray", "UI_Gray", Color.white), (a.material.name, b.material.name, a.color));
            button.interactable = true;
            Engine.Step(0.1f);
            // Making the button interactable again puts the default material back.
            Assert.Same(a.defaultMaterial, a.material);
        }

        [Fact]
        public void BackgroundTouchesAreMarkedForLua()
        {
            var handler = Add<CSInputHandler>("bg");
            Assert.Same(handler, CSInputHandler.Instance);
            Lua(Lua_CSInputMgr.reg);
            Run("CSInputMgr.IsBgActived = false");
            handler.OnPointerDown(null);
            var down = Run("local v = CSInputMgr.IsBgActived CSInputMgr.IsBgActived = false return v");
            handler.OnPointerUp(null);
            // Both pointer down and pointer up set the flag. The test clears it in between so that
            // each value is checked on its own.
            Assert.Equal((true, true), (down, Run("return CSInputMgr.IsBgActived")));
            Object.Destroy(handler.gameObject);
            Engine.Step(0.1f);
            // Destroying the handler's object clears the static Instance once a frame has run.
            Assert.Null(CSInputHandler.Instance);
        }

        [Fact]
        public void RoadTakesSpriteAndMaskByCodeFromLua()
        {
            CityRoad Road()
            {
                var road = Add<CityRoad>("road");
                road.gameObject.AddComponent<SpriteRenderer>();
                road.gameObject.AddComponent<SpriteDualHelper>();
                // Sixteen sprites and masks are indexed by the road code, so valid codes are 0 to
                // 15.
                road.m_encode_sprite = Enumerable.Range(0, 16).Select(i => NewSprite("road" + i)).ToArray();
                road.m_encode_sprite_mask = Enumerable.Range(0, 16).Select(i => NewSprite("mask" + i)).ToArray();
                return road;
            }
            CityRoad first = Road(), second = Road();
            Lua(Lua_CityRoad.reg);
            Set("first", first);
            Set("second", second);
            Run("CityRoad.SetSpriteCodeS(first, 5) CityRoad.SetSpriteCodeS(second, 5)");
            var renderer = first.GetComponent<SpriteRenderer>();
            Assert.Equal("road5", renderer.sprite.name);
            // Code 5 puts road5 on the renderer and the fifth mask's texture into the material.
            // Both roads end up sharing one material.
            Assert.Same(first.m_encode_sprite_mask[5].texture, renderer.sharedMaterial.GetTexture(SpriteDualHelper.MASK_TEXTURE));
            Assert.Same(renderer.sharedMaterial, second.GetComponent<SpriteRenderer>().sharedMaterial);
            // Codes 16 and -1 are out of range and the last call passes nil. None of them changes
            // the road, which keeps code 5.
            Run("CityRoad.SetSpriteCodeS(first, 16) CityRoad.SetSpriteCodeS(first, -1) CityRoad.SetSpriteCodeS(nil, 3)");
            Assert.Equal(("road5", "mask5"), (renderer.sprite.name, first.GetComponent<SpriteDualHelper>().m_mask_sprite.name));
        }

        [Fact]
        public void PopupScalesAndOffsetsByHeightFromLua()
        {
            var popup = AddInactive<AttackPopupCurve>("popup");
            popup.content = new GameObject("content");
            var content = popup.content.AddComponent<RectTransform>();
            popup.gameObject.SetActive(true);
            popup.CloverScaleCurve = AnimationCurve.Linear(0, 1, 100, 0.5f);
            popup.CloverOffsetCurve = AnimationCurve.Linear(0, 0, 100, 40);
            Lua(Lua_AttackPopupCurve.reg);
            Set("popup", popup);
            Run("popup:SetScale(50) popup:SetOffset(50)");
            // At height 50 the scale curve gives 1 - 0.5 × 50/100 = 0.75, and the offset curve
            // gives 40 × 50/100 = 20, applied to the content's anchored y.
            Near(0.75f * Vector3.one, popup.transform.localScale);
            Near(new Vector2(0, 20), content.anchoredPosition);
        }

        [Fact]
        public void RowIsSizedAndCentred()
        {
            var row = Add<ImageTextMiddleHelper>("row");
            var rect = row.gameObject.AddComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(40, 7);
            var text = Add<Text>("label");
            text.text = "abcd";
            text.fontSize = 10;
            var icon = new GameObject("icon").AddComponent<RectTransform>();
            icon.sizeDelta = new Vector2(30, 30);
            row.m_UIElements = new[] { text.gameObject, null, icon.gameObject };
            Engine.Step(0.1f);
            // Text "abcd" at size 10 plus the 30-wide icon gives a 50-wide row, and the null
            // element is skipped. The x position moves to 0 while y stays 7.
            Assert.Equal((50f, new Vector2(0, 7)), (rect.sizeDelta.x, rect.anchoredPosition));
            text.text = "abcdefgh";
            Lua(Lua_ImageTextMiddleHelper.reg);
            Set("row", row);
            Run("ImageTextMiddleHelper.AlignMidS(row) ImageTextMiddleHelper.AlignMidS(nil)");
            // Doubling the text to eight characters widens the row by 20, to 70. A nil row is
            // ignored.
            Assert.Equal(70f, rect.sizeDelta.x);
        }

        [Fact]
        public void MarkerFollowsItsWorldPosition()
        {
            var camera = WorldCamera(100);
            var canvas = Add<Canvas>("canvas");
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
            var curves = canvas.gameObject.AddComponent<AnimCurveDict>();
            curves.m_curves["scale"] = AnimationCurve.Linear(0, 3, 12000, 1);
            curves.m_curves["up"] = AnimationCurve.Linear(0, 0, 200, 10);
            var go = new GameObject("marker");
            var rect = go.AddComponent<RectTransform>();
            go.transform.SetParent(canvas.transform, false);
            var marker = go.AddComponent<StrategicMapElementUI>();
            Lua(Lua_StrategicMapElementUI.reg);
            Set("ui", marker);
            Run("StrategicMapElementUI.SetUIActiveS(ui, true) StrategicMapElementUI.SetCurveS(ui, 'scale', 'up') StrategicMapElementUI.SetPositionS(ui, 0, 0, 0)");
            // Projects the world point raised by offset in both y and z into viewport space, then
            // scales it to the 1280 by 720 canvas.
            Vector2 UIPos(float offset) { var v = camera.WorldToViewportPoint(new Vector3(0, offset, offset)); return new Vector2(v.x * 1280, v.y * 720); }
            // At camera height 100, the up curve gives 10 × 100/200 = 5. At height 50 it gives
            // 2.5.
            Near(UIPos(5), rect.anchoredPosition);
            // Only x and y take the curve scale: 2 at height 100 and 2.5 at height 50, with z left
            // at 1.
            Near(new Vector3(2, 2, 1), marker.transform.localScale);
            camera.transform.position = new Vector3(0, 50, 0);
            Engine.Step(0.1f);
            Near(UIPos(2.5f), rect.anchoredPosition);
            Near(new Vector3(2.5f, 2.5f, 1), marker.transform.localScale);
        }

        [Fact]
        public void TestCityIsBuiltAndRecolouredByTheLights()
        {
            var city = Add<GenTempCity>("city");
            city.m_create_city = true;
            Steps(2);
            var sprites = new[] { "a", "b" }.Select(n => city.transform.Find(n + "/sprite").GetComponent<SpriteRenderer>()).ToArray();
            // Two buildings are created, named a and b, with b placed 0.9 along x. Each holds a
            // sprite child whose mask texture is named with a _mask suffix.
            Assert.Equal((2, new Vector3(0.9f, 0, 0)), (city.transform.childCount, sprites[1].transform.parent.localPosition));
            Assert.Equal(("a", "a_mask"), (sprites[0].sprite.name, sprites[0].sharedMaterial.GetTexture(SpriteDualHelper.MASK_TEXTURE).name));
            Lua(Lua_LightingManager.reg);
            Run("LightingManager.SetLightOn(false, 0)");
            Engine.Step(0.1f);
            var block = new MaterialPropertyBlock();
            sprites[1].GetPropertyBlock(block);
            // Lights off writes the alliance and civilian colours into the property block and dims
            // the sprite to half grey.
            Assert.Equal((city.m_alli_color, city.m_civ_color), (block.GetColor("_Color_1"), block.GetColor("_Color_2")));
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), sprites[1].color);
            Run("LightingManager.SetLightOn(true, 1)");
            Engine.Step(0.5f);
            // With 1 as the second argument the sprite is still tinted after 0.5 seconds and white
            // after 1.1.
            Assert.NotEqual(Color.white, sprites[1].color);
            Engine.Step(0.6f);
            Assert.Equal(Color.white, sprites[1].color);
        }

        [Fact]
        public void TroopLinesFromLua()
        {
            var parent = new GameObject("lines");
            Lua(Lua_TroopLineMgr.reg);
            Set("parent", parent);
            Run(@"mgr = TroopLineMgr.GetInstance()
                  a = mgr:SetTroopLinePath(nil, {{x = 0, y = 0}, {x = 10, y = 5}}, parent, 'march')
                  b = mgr:SetTroopLinePathNoFade(nil, {{x = 1, y = 1}}, parent, 'scout')
                  mgr:SetTroopLineColor(b, {r = 1, g = 0, b = 0, a = 1})");
            TroopLine a = (TroopLine)Run("return a"), b = (TroopLine)Run("return b");
            LineRenderer la = a.GetComponent<LineRenderer>(), lb = b.GetComponent<LineRenderer>();
            // A nil line creates a new one under the given parent and named by the last argument.
            // Each {x, y} point becomes (x, 0.1, y).
            Assert.Equal((parent.transform, "march", new Vector3(10, 0.1f, 5)), (a.transform.parent, a.name, la.GetPosition(1)));
            // The fading line starts fully transparent and reaches full alpha after 0.5 seconds.
            // The no-fade line takes the red colour straight away.
            Assert.Equal((0f, Color.red), (la.startColor.a, lb.endColor));
            Steps(2, 0.25f);
            Assert.Equal(1f, la.endColor.a);
            Assert.Equal(true, Run("return mgr:SetTroopLinePath(a, {{x = 2, y = 2}, {x = 3, y = 3}, {x = 4, y = 4}}, parent, 'other') == a"));
            // Passing an existing line reuses it: the path gets three points but the name stays
            // march.
            Assert.Equal((3, "march"), (la.positionCount, a.name));
            Run("mgr:DestroyTroopLine(a)");
            Engine.Step(0.25f);
            // Destroying fades the line out. It is gone after 0.75 seconds, while b survives until
            // Reset removes it.
            Assert.Equal(0.5f, la.startColor.a);
            Steps(2, 0.25f);
            Assert.True(a == null && b != null);
            Run("mgr:Reset()");
            Engine.Step(0.1f);
            Assert.True(b == null);
        }

        [Fact]
        public void PointerEventsReachLuaCallbacks()
        {
            var listener = Add<UIClickListener>();
            var data = new PointerEventData(null);
            Lua(Lua_UIClickListener.reg);
            Set("l", listener);
            Set("e", data);
            Run(@"got = {}
                  function down(d) got[#got + 1] = 'down' .. tostring(d == e) end
                  function extra(d) got[#got + 1] = 'extra' end
                  l.onPointerDown = down
                  l.onPointerDown = {'+=', extra}
                  l.onPointerClick = function(d) got[#got + 1] = 'click' end
                  l:OnPointerDown(e)
                  l.onPointerDown = {'-=', extra}");
            // Function assignment replaces the delegate, a '+=' table adds to it, and a '-=' table
            // removes from it. d == e holding true shows the same event object reaches Lua.
            listener.OnPointerDown(data);
            listener.OnPointerClick(data);
            listener.OnPointerUp(data);
            Run("l.onPointerClick = extra");
            listener.OnPointerClick(data);
            // Traced: the Lua call gives "downtrue extra". The C# down call, with extra removed,
            // gives "downtrue". The click gives "click", pointer up has no handler, and the
            // replaced click gives "extra".
            Assert.Equal("downtrue extra downtrue click extra", Run("return table.concat(got, ' ')"));
        }
    }
}
