/*
 * Drives CSAudioMgr through its Lua bindings and steps engine time to check handler lifetimes,
 * volumes, fades, channel switches, group limits and ambient reporting. The constructor adds
 * GameRoot and steps the engine once before it resets ResourceMgr, sets the Unity3d path, clears
 * the audio manager and registers the bindings. It then exposes a "unit" object at (5, 0, 5) to
 * Lua as go and loads the sound config. Both channels are set to 0, both volumes to 1 and 3D sound
 * is turned off, and PlayAmbientSfx is defined as a no-op. Each test then runs Lua through A, an
 * alias of CSAudioMgr, and advances time with Step.
 */
using SLua;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The sound jobs through Lua, with GameRoot ticking CSAudioMgr each frame; the clips are the
    /// shipped placeholders (click, s_a 1 s; s_b, hum 2 s; ch_c 3 s; bgm 4 s; ch_a, ch_b 6 s).
    /// </summary>
    public class AudioTests : GameTest
    {
        readonly GameObject go;

        public AudioTests()
        {
            Add<GameRoot>("GameRoot");
            Engine.Step(0);
            ResourceMgr.GetInstance().Reset();
            ResourceMgr.GetInstance().InitUnity3dPath();
            CSAudioMgr.Clear();
            Lua(Lua_CSAudioMgr.reg, Lua_CSAudioHandler.reg, Lua_CSEnvSoundMgr.reg);
            go = new GameObject("unit");
            go.transform.position = new Vector3(5, 0, 5);
            Set("go", go);
            Run(@"A = CSAudioMgr A.LoadConfig() A.SetChannel('bgm', 0) A.SetChannel('amb', 0)
                  A.SetSfxVolume(1) A.SetMusicVolume(1) A.Enable3DSound(false) function PlayAmbientSfx() end");
        }

        /// <summary>
        /// Prefixes "return " so the value of a Lua expression comes back. A nil result gives null,
        /// and any other type throws on the cast.
        /// </summary>
        CSAudioHandler H(string lua) => (CSAudioHandler)Run("return " + lua);

        /// <summary>
        /// Wraps the expressions in a table constructor so that several values come back in one
        /// call. Lua tables start at 1, hence t[i + 1]. Lua numbers arrive as doubles, which is why
        /// tests compare against 1.0 rather than 1f.
        /// </summary>
        object[] Vals(string lua)
        {
            var t = (LuaTable)Run("return {" + lua + "}");
            var r = new object[t.length()];
            for (int i = 0; i < r.Length; i++) r[i] = t[i + 1];
            return r;
        }

        /// <summary>
        /// Runs one engine step per frame, each lasting the given number of seconds; for example,
        /// Step(0.5f, 3) advances 1.5 s.
        /// </summary>
        static void Step(float seconds, int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.Step(seconds);
        }

        static AudioSource Src(CSAudioHandler h) => h.RawgetAudioSource();

        [Fact]
        public void ConfigLoadsAndBgmPlaysOneNameAtATimeFadingTheOld()
        {
            Assert.Equal(true, Run("return CSEnvSoundMgr.IsActive"));
            // The second PlayBgm with the same name adds no handler, and the music volume of 0.5
            // goes straight to the source.
            Run("A.PlayBgm('bgm_a') A.PlayBgm('bgm_a') A.SetMusicVolume(0.5)");
            var a = H("A.GetHandlerByName('bgm_a')");
            Assert.Single(CSAudioMgr.GetHandlersByName("bgm_a"));
            Assert.True(!a.IsSfx && Src(a).loop && Src(a).isPlaying);
            Assert.Equal(0.5f, Src(a).volume);
            Run("A.PlayBgm('bgm_b')");
            Assert.Equal("bgm_b", Run("return A.GetCurBgmName()"));
            Assert.True(a.IsFading && a.DestroyWhenDoneFade && a.FadeSpeed == 0.8f);
            // Three 0.5 s frames give 1.5 s, long enough for the old music to finish its fade at
            // speed 0.8 and be destroyed.
            Step(0.5f, 3);
            Assert.True(a.IsDestroyed);
            Assert.True(Src(H("A.GetHandlerByName('bgm_b')")).isPlaying);
            Assert.False(H("A.FadeToStop(A.GetHandlerByName('bgm_b'), 1, true)").IsSfx);
        }

        [Fact]
        public void OneShotsWithAConfigGetAHandlerUntilTheClipEndsOthersNone()
        {
            var c = H("A.PlayOneShot('click')");
            // Only names with a config entry return a handler. GetSfxTime gives 1 s for click and
            // for seq, and 0 for an unknown name.
            Assert.Equal(new object[] { true, true, true, 1.0, 1.0, 0.0 }, Vals(@"A.PlayOneShot('s_a') == nil,
                A.GetHandlerByName('s_a') == nil, A.PlayOneShot('nope') == nil, A.GetSfxTime('click'), A.GetSfxTime('seq'), A.GetSfxTime('nope')"));
            Assert.Equal(0.8f, Src(c).volume);
            Step(0.5f);
            Assert.True(Src(c).isPlaying);
            // After 1.1 s in total, the 1 s click clip has ended and its handler is gone.
            Step(0.6f);
            Assert.True(c.IsDestroyed);
            Assert.Null(CSAudioMgr.GetHandlerByName("click"));
        }

        [Fact]
        public void TwoShotQueuesOneReplayOnlyPastHalfTheClip()
        {
            var t = H("A.PlayTwoShot('click')");
            Step(0.3f);
            // This second call, made 0.3 s into the 1 s clip, is what produces the single replay.
            Run("A.PlayTwoShot('click')");
            Step(0.3f);
            // At 0.6 s both further calls return nil and add no handler.
            Assert.Equal(true, Run("return A.PlayTwoShot('click') == nil and A.PlayTwoShot('click') == nil"));
            Assert.Single(CSAudioMgr.GetHandlersByName("click"));
            // At 1.1 s the first clip has ended and the replay, a different handler, is playing.
            Step(0.5f);
            var replay = CSAudioMgr.GetHandlerByName("click");
            Assert.True(t.IsDestroyed && replay != t && Src(replay).isPlaying);
            // Another 1.1 s passes the replay's 1 s length, so no click handler is left.
            Step(1.1f);
            Assert.Empty(CSAudioMgr.GetHandlersByName("click"));
        }

        [Fact]
        public void LoopsPlayIn2DIn3DAndAtAPosition()
        {
            Run(@"A.Enable3DSound(true) l = A.PlayLoop('hum') l2 = A.PlayLoop2D('hum', go) l3 = A.PlayLoop3D('hum', go)
                  p = A.PlayLoopAtPos('hum', {x = 1, y = 2, z = 3}) o = A.PlayOneShot3D('click', go)
                  q = A.PlayOneShotAtPos('click', {x = 4, y = 0, z = 4})");
            CSAudioHandler l = H("l"), l2 = H("l2"), l3 = H("l3"), p = H("p"), o = H("o"), q = H("q");
            Assert.Equal("2DAudioHandler", l.gameObject.name);
            Assert.True(l2.gameObject == go && l3.gameObject == go && Src(l2).spatialBlend == 0);
            Assert.Equal(AudioRolloffMode.Custom, Src(l3).rolloffMode);
            // Custom rolloff for 3D loops: the curve gives 0.25 at 0.75 of the distance range, and
            // the range runs from 2 to 20.
            Assert.Equal(0.25f, Src(l3).GetCustomCurve(AudioSourceCurveType.CustomRolloff).Evaluate(0.75f), 3);
            Assert.Equal((2f, 20f, 1f), (Src(l3).minDistance, Src(l3).maxDistance, Src(l3).spatialBlend));
            Assert.Equal((AudioRolloffMode.Linear, 50f), (Src(o).rolloffMode, Src(o).maxDistance));
            // PlayLoopAtPos makes its own object, named after the sound and placed at the given
            // position.
            Assert.Equal(("hum", new Vector3(1, 2, 3)), (p.gameObject.name, p.gameObject.transform.position));
            var qObject = q.gameObject;
            // After 5 s the 2 s hum loops are still playing, while the 1 s one-shots have ended.
            // The at-position one-shot's own object is destroyed with it, but go, which was only
            // borrowed, survives.
            Step(2.5f, 2);
            Assert.True(Src(l).isPlaying && Src(l2).isPlaying && Src(l3).isPlaying && Src(p).isPlaying);
            Assert.True(o.IsDestroyed && q.IsDestroyed && qObject == null && go != null);
            Run("A.StopByHandler(p)");
            Assert.True(p.IsDestroyed && p.gameObject == null);
        }

        [Fact]
        public void HandlerVolumesFadeAndAFadeToStopCanDetachFromItsObject()
        {
            var h = H("A.PlayLoop2D('hum', go)");
            Run("h = A.GetHandlerByName('hum') A.SetSfxVolume(0.6) A.SetHandlerVolume(h, 0.5)");
            // The source volume is handler volume times SFX volume: 0.5 × 0.6 = 0.3.
            Assert.Equal(0.3f, Src(h).volume, 3);
            Run("A.FadeHandlerVolume(h, 1, 2, false)");
            Step(0.1f);
            // Handler volume 0.42 / 0.6 = 0.7, so the fade to 1 over "2" rose 0.2 in 0.1 s, which
            // is 2 per second. It therefore reaches 1 by 0.3 s.
            Assert.Equal(0.42f, Src(h).volume, 3);
            Step(0.2f);
            Assert.True(h.Volume == 1 && !h.IsFading);
            Run("A.SetHandlerVolume(h, 0.5)");
            float at = Src(h).time;
            // With detach true, FadeToStop stops h and returns a clone on a new object at go's
            // position. The clone continues from the same clip time and starts at 0.5 × 0.6 = 0.3.
            var clone = H("A.FadeToStop(h, 2, true)");
            Assert.True(clone != h && !h.IsPlaying && !Src(h).isPlaying && Src(clone).isPlaying);
            Assert.Equal(("hum", go.transform.position), (clone.gameObject.name, clone.gameObject.transform.position));
            Assert.Equal(at, Src(clone).time, 0.011);
            Assert.Equal(0.3f, Src(clone).volume, 3);
            Step(0.1f);
            // 0.18 / 0.6 = 0.3 handler volume, a drop of 0.2 in 0.1 s. After 0.3 s in total the
            // clone reaches 0 and is destroyed while go remains.
            Assert.Equal(0.18f, Src(clone).volume, 3);
            var cloneObject = clone.gameObject;
            Step(0.2f);
            Assert.True(clone.IsDestroyed && cloneObject == null && go != null);
            Assert.Null(CSAudioMgr.GetHandlerByName("hum"));
        }

        [Fact]
        public void ChannelSwitchKeepsThePlaceAndSkipsClipsNearTheirEnd()
        {
            var w = H("A.PlayLoop('wind')");
            Step(1.5f);
            Run("A.SetChannel('amb', 1)");
            // Switching the amb channel swaps wind to ch_b and keeps the 1.5 s play position.
            Assert.Equal(("ch_b", 1.5f), (Src(w).clip.name, Src(w).time));
            Run("A.SetChannel('amb', 2) A.SetChannel('amb', 1)");
            Assert.Equal("ch_b", Src(w).clip.name);
            Step(3);
            Run("A.SetChannel('amb', 0)");
            // Three seconds later the switch back to channel 0 is recorded, but the clip stays
            // ch_b.
            Assert.Equal(("ch_b", 0.0), (Src(w).clip.name, Run("return A.GetChannel('amb')")));
            // Falls back to a lookup if PlayBgm returns nil.
            var b = H("A.PlayBgm('bgm_ch') or A.GetHandlerByName('bgm_ch')");
            Step(0.5f);
            Run("A.SetChannel('bgm', 1) A.PlayBgm('bgm_ch')");
            var nb = CSAudioMgr.GetHandlersByName("bgm_ch")[1];
            Assert.Equal("bgm_ch", Run("return A.GetCurBgmName()"));
            Assert.Equal(2, CSAudioMgr.GetHandlersByName("bgm_ch").Length);
            // Replaying the same music name after a channel switch makes a second handler that
            // fades in from 0 at the old position. The first handler is set to be destroyed when
            // its fade ends.
            Assert.True(b.DestroyWhenDoneFade && nb.IsFading && nb.Volume == 0);
            Assert.Equal(("ch_b", 0.5f), (Src(nb).clip.name, Src(nb).time));
        }

        [Fact]
        public void ABgmChannelSwitchSkippedNearTheEndLeavesTheOtherClipPlayable()
        {
            Run("A.PlayBgm('bgm_ch')");
            Step(1.5f);
            Run("A.SetChannel('bgm', 2)");
            Step(0.1f);
            Assert.Equal("ch_a", Src(CSAudioMgr.GetHandlerByName("bgm_ch")).clip.name);
            // The handler keeps ch_a after the skipped switch, yet GetSfxTime already reports 3 s
            // for the name. The value comes back as a Lua double, hence the double cast.
            Assert.Equal(3f, (float)(double)Run("return A.GetSfxTime('bgm_ch')"), 3);
        }

        [Fact]
        public void GroupLimitsIgnoreOrStopTheOldestAndAPlayingGroupTurnsAnotherDown()
        {
            Run("A.PlayBgm('bgm_a') c1 = A.PlayOneShot('click') A.PlayOneShot('click') A.PlayOneShot('click')");
            var bgm = H("A.GetHandlerByName('bgm_a')");
            // With two clicks allowed at once, the third stops the oldest, c1. The bell limit
            // instead refuses the second call.
            Assert.True(H("c1").IsDestroyed);
            Assert.Equal(2, CSAudioMgr.GetHandlersByName("click").Length);
            Assert.Equal(true, Run("return A.PlayOneShot('bell') ~= nil and A.PlayOneShot('bell') == nil"));
            Step(0.2f, 3);
            // While the click group plays, the music fades to 0.5 over the three 0.2 s frames.
            Assert.Equal(0.5f, Src(bgm).volume, 3);
            Step(0.7f);
            Step(0.2f, 3);
            // Once the 1 s clicks have ended, the music returns to 1 over another three 0.2 s
            // frames.
            Assert.Equal(1f, Src(bgm).volume, 3);
        }

        [Fact]
        public void MuteFadesAGroupOutAndBackAndStopGroupStopsIt()
        {
            Run("A.PlayBgm('bgm_a') h = A.PlayLoop('hum') A.PlayLoop('wind') A.MuteGroup('fx', true)");
            var h = H("h");
            // Muting leaves the handler volume at 1 and fades only the source. The source is at
            // 0.5 after 1 s, so the fade takes 2 s each way.
            Assert.True(h.Volume == 1 && h.IsFading);
            Step(1);
            Assert.Equal(0.5f, Src(h).volume, 3);
            Step(1.1f);
            Run("A.MuteGroup('fx', false)");
            // Unmuting starts from 0 and needs just over 2 s to reach full volume again.
            Assert.Equal(0f, Src(h).volume);
            Step(2.1f);
            Assert.Equal(1f, Src(h).volume);
            Run("A.StopGroupByName('fx')");
            // StopGroupByName stops both fx loops but leaves the music playing.
            Assert.True(h.IsDestroyed && CSAudioMgr.GetHandlerByName("wind") == null);
            Assert.NotNull(CSAudioMgr.GetHandlerByName("bgm_a"));
        }

        [Fact]
        public void StopByHandlerByNameAllByNameAndAllSfx()
        {
            Run(@"A.PlayBgm('bgm_a') h = {} for i = 1, 4 do h[i] = A.PlayLoop('hum') end
                  A.StopByName('hum') A.StopByHandler(h[3])");
            // StopByName stopped only the first hum, and StopByHandler stopped the third.
            Assert.Equal(new[] { true, false, true, false }, System.Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => H("h[" + i + "]").IsDestroyed));
            Run("A.StopAllByName('hum') for i = 1, 3 do A.PlayLoop('hum') end A.PlayLoop('wind') A.StopAllSfx(0)");
            Assert.Empty(CSAudioMgr.GetHandlersByName("hum"));
            Assert.Null(CSAudioMgr.GetHandlerByName("wind"));
            Run("for i = 1, 3 do A.PlayLoop('hum') end A.StopAllSfx(0.5)");
            var hums = CSAudioMgr.GetHandlersByName("hum");
            // A fade time of 0.5 gives fade speed 2, which is 1 / 0.5. The three 0.3 s frames
            // outlast that, while the music is untouched.
            Assert.All(hums, x => Assert.True(x.DestroyWhenDoneFade && x.FadeSpeed == 2));
            Step(0.3f, 3);
            Assert.All(hums, x => Assert.True(x.IsDestroyed));
            Assert.True(Src(CSAudioMgr.GetHandlerByName("bgm_a")).isPlaying);
        }

        [Fact]
        public void PauseSilencesTheListenerUnlessAFadeOfItRuns()
        {
            Run("A.OnGamePause(true)");
            Assert.Equal(0f, AudioListener.volume);
            // Unpausing while a listener fade runs leaves the fade alone: from 1 at 2 per second
            // it is at 0.5 after 0.25 s and at 0 by 0.55 s.
            Run("A.OnGamePause(false) A.FadeAudioListener(0, 2)");
            Step(0.25f);
            Run("A.OnGamePause(false)");
            Assert.Equal(0.5f, AudioListener.volume, 3);
            Step(0.3f);
            Assert.Equal(0f, AudioListener.volume);
            // With no fade running, unpausing restores the listener to 1.
            Run("A.OnGamePause(false)");
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void AmbientTypesInViewGoToLuaOnceTheNearCameraStops()
        {
            // Redefines the Lua hook so that every ambient type it receives is recorded in order.
            Run("got = {} function PlayAmbientSfx(t) got[#got + 1] = t end");
            var cam = CSWorldCamera.camera.transform;
            foreach (var pos in new[] { new Vector3(90, 20, 30), new Vector3(70, 25, 20), new Vector3(60, 35, -20), new Vector3(90, 70, 30) })
            {
                cam.position = pos;
                // Three 0.1 s frames at each of the four camera positions. The check expects
                // exactly three reports.
                Step(0.1f, 3);
            }
            Assert.Equal("15 7 3", Run("return table.concat(got, ' ')"));
        }

        [Fact]
        public void PlayCountsLimitByNameAndDetachedFadesGiveBackTheirPlaces()
        {
            // A detached fade-out returns a clone, so k and b keep no handler playing.
            Run("k = A.PlayLoop('click') A.FadeToStop(k, 10, true) b = A.PlayLoop('boom') A.FadeToStop(b, 10, true)");
            Assert.Equal(true, Run("return A.PlayOneShot('boom') == nil"));
            Step(0.1f, 2);
            // After 0.2 s one boom is allowed again and the next is refused.
            Assert.Equal(true, Run("return A.PlayOneShot('boom') ~= nil and A.PlayOneShot('boom') == nil"));
            Run("t1 = A.PlayOneShot('tap') t2 = A.PlayOneShot('tap') A.PlayOneShot('click') A.PlayOneShot('click')");
            Assert.True(H("t1").IsDestroyed && H("t2").IsDestroyed);
            // The fading click clone does not count, so both new clicks get handlers.
            Assert.Equal(2, CSAudioMgr.GetHandlersByName("click").Length);
        }

        [Fact]
        public void ListLoopsWaitTheIntervalFadeInAndWrapRandomLoopsNeverRepeat()
        {
            var s = H("A.PlayLoop('seq')");
            // A list loop starts at volume 0 with per-clip looping off, then fades in at 1 per
            // second.
            Assert.True(s.Volume == 0 && !Src(s).loop);
            Step(0.5f);
            Assert.Equal(0.5f, s.Volume, 3);
            Step(0.6f);
            Step(0.3f);
            // At 1.4 s the first 1 s clip has ended and the interval before the next clip is
            // running.
            Assert.False(Src(s).isPlaying);
            Step(0.3f);
            Assert.Equal("s_b", Src(s).clip.name);
            Assert.Equal(0.3f, s.Volume, 3);
            Step(2.1f);
            Step(0.3f, 2);
            Assert.Equal("s_a", Src(s).clip.name);
            var r = H("A.PlayLoop('boom')");
            string last = Src(r).clip.name;
            for (int i = 0; i < 6; i++)
            {
                Step(2.1f);
                // The old value of last is read before the assignment, so each 2.1 s step must
                // change the clip.
                Assert.NotEqual(last, last = Src(r).clip.name);
            }
        }
    }
}
