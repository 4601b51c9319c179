/*
 * Extends CoreComponentTests with the level-of-detail components, which react to the world
 * camera's height. It also covers the sprite-sheet animations, which pick a sprite group per
 * direction sector and a frame on each update. Groups names every sprite with its prefix, group
 * and frame, so an assert can read which one is shown. MoveCamera moves the static camera and
 * steps once so the LOD components see the new height. HeroSkill returns an inactive component
 * with its renderers, groups and both materials filled in.
 */
using System.Linq;
using SLua;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Level of detail and the sprite-sheet animations.
    public partial class CoreComponentTests
    {
        /// <summary>
        /// For example, Groups("g", 10, 3) yields g00 to g92, where g21 is group 2, frame 1.
        /// </summary>
        static SpriteGroup[] Groups(string prefix, int count, int frames) => Enumerable.Range(0, count)
            .Select(g => new SpriteGroup { m_sprite_array = Enumerable.Range(0, frames).Select(f => new Sprite { name = prefix + g + f }).ToArray() }).ToArray();

        static TextureSheetAnimationStateController State(int id, int repeat) => new TextureSheetAnimationStateController { m_state_id = id, m_repeat_times = repeat };

        static void MoveCamera(float height)
        {
            CSWorldCamera.camera.transform.position = new Vector3(0, height, 0);
            Engine.Step(0.1f);
        }

        static TextureSheetAnimationHeroSkill HeroSkill()
        {
            var skill = AddInactive<TextureSheetAnimationHeroSkill>("skill");
            skill.m_sprite_render = skill.gameObject.AddComponent<SpriteRenderer>();
            skill.m_shadow_sprite_render = new GameObject("shadow").AddComponent<SpriteRenderer>();
            skill.m_directions = Groups("d", 5, 3);
            skill.m_shadow_directions = Groups("s", 5, 3);
            skill.m_fade_out_mat = new Material((Shader)null) { name = "fade" };
            skill.m_normal_mat = new Material((Shader)null) { name = "normal" };
            return skill;
        }

        [Fact]
        public void LodObjectsFollowTheCameraHeight()
        {
            WorldCamera(10);
            var common = Add<LodCommon>("common");
            var fog = Add<LodFog>("fog");
            fog.m_curve = AnimationCurve.Linear(0, 0, 100, 1);
            var auto = Add<LodAutoScale>("auto");
            auto.m_scale_curve = AnimationCurve.Linear(0, 2, 100, 4);
            var off = AddInactive<LodCommon>("off");
            Vector3 Seen() => new Vector3(common.transform.localScale.x, Shader.GetGlobalFloat("_DepthTweak"), auto.transform.localScale.z);
            Engine.Step(0.1f);
            // At height 10: unit scale 1 + 10/50 = 1.2, _DepthTweak 10/100 = 0.1, and auto scale 2
            // + 2 × 10/100 = 2.2. At height 50 these become 2, 0.5 and 3.
            Near(new Vector3(1.2f, 0.1f, 2.2f), Seen());
            MoveCamera(50);
            Near(new Vector3(2, 0.5f, 3), Seen());
            // The inactive LodCommon is never rescaled.
            Assert.Equal(Vector3.one, off.transform.localScale);
        }

        [Fact]
        public void LodLevelsFromLua()
        {
            WorldCamera(45);
            var unread = AddInactive<LodCamera>("unread");
            var plane = new GameObject("blur");
            Lua(Lua_LodCamera.reg);
            Set("unread", unread);
            Set("plane", plane);
            var r = (LuaTable)Run(@"local c = LodCamera.instance
                c.m_blur_plane = plane
                local before = unread:GetLodLevelByDxf(500)
                LodCamera.ReadLodArrayFromGameDataS(unread)
                LodCamera.ReadLodArrayFromGameDataS(nil)
                return {c:GetLodLevelByDxf(-1), c:GetLodLevelByDxf(29.9), c:GetLodLevelByDxf(30), c:GetLodLevelByDxf(119),
                        c:GetLodLevelByDxf(500), c:GetMapPieceWidth(), before, unread:GetLodLevelByDxf(500), c.m_blur_plane == plane}");
            // Lua numbers come back as doubles. Distances below 30, including -1, give level 0; 30
            // gives 1, 119 gives 2 and 500 gives 3. The unread camera returns 0 for 500 until
            // ReadLodArrayFromGameDataS loads its levels, and the nil call is ignored.
            Assert.Equal(new object[] { 0.0, 0.0, 1.0, 2.0, 3.0, 120.0, 0.0, 3.0, true }, Enumerable.Range(1, 9).Select(i => r[i]).ToArray());
            Assert.Same(plane, LodCamera.instance.m_blur_plane);
        }

        [Fact]
        public void HeroSkillFacesFadesAndScalesOnLodLevels()
        {
            WorldCamera(10);
            var hero = new GameObject("hero");
            hero.transform.eulerAngles = new Vector3(0, 200, 0);
            var skill = HeroSkill();
            skill.transform.SetParent(hero.transform, false);
            skill.m_direction = 70;
            skill.m_enable_fadein = skill.m_enable_fadeout = true;
            skill.gameObject.SetActive(true);
            Engine.Step(0.05f);
            skill.ChangeValueAndRefresh("");
            var sprite = skill.m_sprite_render;
            // A direction of 70 on a parent turned 200 faces 270, which is full sector 6. That
            // sector mirrors onto set 2 with flipX, as in the theory rows below.
            Assert.Equal((2, true, "fade"), (skill.CurDirection, sprite.flipX, sprite.material.name));
            Assert.True(sprite.color.a < 0.5f);
            Steps(7, 0.05f);
            // After 0.35 more seconds the fade-in has finished: both sprites are opaque and the
            // normal material is back.
            Assert.Equal((1f, 1f, "normal"), (sprite.color.a, skill.m_shadow_sprite_render.color.a, sprite.material.name));
            Assert.Equal(("d2", "s2"), (sprite.sprite.name.Substring(0, 2), skill.m_shadow_sprite_render.sprite.name.Substring(0, 2)));
            // Height 10 gives scale 1.2.
            Near(1.2f * Vector3.one, skill.transform.localScale);
            Steps(25, 0.05f);
            // After 1.25 more seconds the skill has faded out on the fade material.
            Assert.Equal((0f, 0f, "fade"), (sprite.color.a, skill.m_shadow_sprite_render.color.a, sprite.material.name));
            MoveCamera(20);
            Near(1.2f * Vector3.one, skill.transform.localScale);
            MoveCamera(30);
            // The scale stays 1.2 at height 20 and jumps to 1.6 at 30. It does not follow the
            // continuous unit scale, which would be 1.4 at height 20.
            Near(1.6f * Vector3.one, skill.transform.localScale);
        }

        [Fact]
        public void HeroSkillFadeInAskedWhileHiddenRunsWhenShown()
        {
            WorldCamera(10);
            var skill = HeroSkill();
            skill.m_enable_fadein = true;
            skill.ChangeValueAndRefresh("");
            skill.gameObject.SetActive(true);
            Steps(7, 0.05f);
            // A fade-in requested while the object is inactive starts on activation and completes
            // within 0.35 seconds.
            Assert.Equal((1f, "normal"), (skill.m_sprite_render.color.a, skill.m_sprite_render.material.name));
        }

        [Theory]
        [InlineData(22.4f, 0, 0, false)]
        [InlineData(22.5f, 1, 1, false)]
        [InlineData(180, 4, 4, false)]
        [InlineData(225, 5, 3, true)]
        [InlineData(270, 6, 2, true)]
        [InlineData(315, 7, 1, true)]
        [InlineData(340, 0, 0, false)]
        public void HeroSkillSectorsMirrorTheLeftSide(float direction, int full, int set, bool flip)
        {
            var skill = HeroSkill();
            skill.gameObject.SetActive(true);
            skill.SetDirection(direction);
            // The eight sectors are 45 degrees wide: 22.4 stays in 0, 22.5 enters 1, and 340 wraps
            // to 0. Sectors 5 to 7 map onto sets 3 to 1 with both the sprite and the shadow
            // flipped.
            Assert.Equal((full, set, flip, flip), (skill.CurFullDirection, skill.CurDirection, skill.m_sprite_render.flipX, skill.m_shadow_sprite_render.flipX));
        }

        [Fact]
        public void SheetAnimationLoopsOrRepeatsThenHolds()
        {
            var anim = AddInactive<TextureSheetAnimation>("anim");
            anim.m_sprite_render = anim.gameObject.AddComponent<SpriteRenderer>();
            anim.m_states = new[] { State(0, 0), State(1, 2) };
            anim.m_sprite_groups = Groups("g", 10, 3);
            anim.SetDirection(270);
            string Play(int n) => string.Join(" ", Enumerable.Range(0, n).Select(i => { anim.UpdateAnimation(); return anim.m_sprite_render.sprite.name; }));
            Assert.Equal(("g20", true), (anim.m_sprite_render.sprite.name, anim.m_sprite_render.flipX));
            // State 0 has a repeat count of 0, so it loops frames 0 to 2 of direction set 2 for as
            // long as it plays.
            Assert.Equal("g21 g22 g20 g21", Play(4));
            anim.CurState = 1;
            // Groups are read five per state, so the second state with set 2 shows group 7. After
            // its repeats it holds on the last frame, g72.
            Assert.Equal("g71 g72 g70 g71 g72 g72 g72", Play(7));
            anim.SetDirection(90);
            // Turning to 90 keeps set 2 unflipped and still holds g72.
            Assert.Equal(("g72", false), (anim.m_sprite_render.sprite.name, anim.m_sprite_render.flipX));
        }

        /// <summary>
        /// Spawned particles are found by their clone name.
        /// </summary>
        static Transform[] Particles() => Object.FindObjectsOfType<Transform>().Where(t => t.name == "ArcheryFx(Clone)").ToArray();

        [Fact]
        public void ArcherySpawnsOnTheTriggerUnlessCrowded()
        {
            Bundles();
            WorldCamera(10);
            var archer = AddInactive<TextureSheetAnimationArchery>("archer");
            archer.m_sprite_render = archer.gameObject.AddComponent<SpriteRenderer>();
            archer.m_states = new[] { State(0, 0), State(3, 1) };
            archer.m_sprite_groups = Groups("g", 10, 4);
            archer.m_attach_particle_path = "ArcheryFx";
            archer.m_attach_particle_trigger_state = 3;
            archer.m_attach_particle_trigger_frame = 2;
            var dummy = archer.gameObject.AddComponent<Unit>().m_dummy = new GameObject("dummy");
            dummy.transform.eulerAngles = new Vector3(30, 90, 0);
            archer.transform.position = new Vector3(5, 0, 5);
            archer.gameObject.SetActive(true);
            Steps(10);
            // State 0 is not the trigger state, so one second of steps spawns nothing.
            Assert.Empty(Particles());
            archer.CurState = 3;
            Steps(10);
            var particle = Assert.Single(Particles());
            Near(new Vector3(5, 0, 5), particle.position);
            // The particle sits at the archer's position and takes only the dummy's yaw of 90,
            // dropping its 30-degree pitch.
            Near(new Vector3(0, 90, 0), particle.eulerAngles);
            LodScalerMgr.instance.m_square_in_screen_number = 31;
            archer.CurState = 3;
            Steps(10);
            // Re-entering the trigger state while m_square_in_screen_number is 31 spawns no second
            // particle, so exactly the first one remains.
            Assert.Single(Particles());
        }
    }
}
