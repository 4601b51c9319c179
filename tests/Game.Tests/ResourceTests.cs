/*
 * Drives ResourceMgr through its Lua wrapper the way game scripts do, against the bundles in
 * StreamingAssets and the test bundles under Data. The constructor adds the manager and a pool
 * handler, forgets the static caches and pools, steps one frame so both start, and defines
 * extra(). extra() points the manager at Data/obb and Data/dlc and appends the operational
 * dictionary. Each test first calls InitUnity3dPath, then loads, instantiates or destroys, and
 * steps frames so queued work runs. Destroyed objects are checked with ==, which treats a
 * destroyed Unity object as null.
 */
using System.IO;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// ResourceMgr called from Lua: bundles of StreamingAssets, and test bundles (an expansion and a DLC folder
    /// with an operational dictionary) under Data/.
    /// </summary>
    public class ResourceTests : GameTest
    {
        static readonly string Data = Path.Combine(Root, "tests", "Game.Tests", "Data");
        readonly ResourceMgr mgr;

        public ResourceTests()
        {
            mgr = Add<ResourceMgr>("ResourceMgr");
            mgr.Reset(); // the caches are static: forget the bundles of earlier tests
            ObjectPoolMgr.GetInstance().ClearAllPool();
            Add<ObjectPoolHandler>("ObjectPool");
            // One frame lets the manager and the pool handler start before any call.
            Engine.Step(0.1f);
            Lua(Lua_ResourceMgr.reg, Lua_UnityEngine_Sprite.reg);
            Set("mgr", mgr);
            Set("data", Data);
            Run("function extra() mgr:SetObbPath(data .. '/obb') mgr:SetDLCPath(data .. '/dlc') mgr:AppendOperationBundleDict() end");
        }

        /// <summary>
        /// Runs the code and casts its single result.
        /// </summary>
        T Get<T>(string code) => (T)Run(code);

        /// <summary>
        /// Steps n frames of dt seconds each; Steps(10, 1) advances ten seconds.
        /// </summary>
        static void Steps(int n, float dt = 0.1f)
        {
            for (int i = 0; i < n; i++) Engine.Step(dt);
        }

        [Fact]
        public void BundleDictionaryExpansionAndDlcPathsDecideWhereAssetsLoadFrom()
        {
            Run("mgr:InitUnity3dPath()");
            // With no expansion path set, bundles load from StreamingAssets.
            Assert.Equal(Application.streamingAssetsPath, Run("return mgr:getAssetbundlePath()"));
            Assert.True(mgr.isBundleDictReady);
            // Before extra() only the base dictionary is known, so RssIcon is not yet an asset.
            Assert.Equal(new object[] { true, false }, new[] { Run("return mgr:HasAsset('Pooled')"), Run("return mgr:HasAsset('RssIcon')") });
            Run("extra()");
            // The operational dictionary adds records; its RssIcon loads from the expansion path.
            Assert.Equal("RssIcon", Get<GameObject>("return mgr:Load('RssIcon')").name);
            // Plain has no record in the operational dictionary and still loads from
            // StreamingAssets.
            Assert.Equal("Plain", Get<GameObject>("return mgr:Load('Plain')").name);
            // dlcpack is in neither the expansion path nor StreamingAssets until it is listed as DLC.
            Assert.Null(Run("return mgr:Load('DlcText')"));
            // The pack is listed as DLC; after that its assets load from the DLC path.
            Run("mgr:AddDLCFileToList('dlcpack.lb', 1)");
            Assert.Equal("dlc", Get<TextAsset>("return mgr:Load('DlcText')").text);
        }

        [Fact]
        public void LoadsSyncByTypeFromResourcesAndThroughTheAsyncQueue()
        {
            Run(@"mgr:InitUnity3dPath()
                  got = {}
                  function keep(o) got[#got + 1] = o end
                  mgr:LoadAsync('Plain', keep)
                  mgr:LoadAsync('Plain', keep)");
            // Two requests for one asset share a single queued load, and nothing is delivered on
            // the first frame.
            Engine.Step(0.1f);
            Assert.Equal(0.0, Run("return #got"));
            Engine.Step(0.1f);
            // Both callbacks of the one queued load, then a cached asset at once.
            Run("mgr:LoadAsync('Plain', keep)");
            // With Plain cached, a third LoadAsync calls back at once, during the call, which
            // brings the count to three.
            Assert.Equal(3.0, Run("return #got"));
            Assert.Same(Run("return got[1]"), Run("return got[3]"));
            Assert.Same(Run("return got[1]"), Run("return mgr:Load('Plain')"));
            // LoadByType picks the asset of the given type under that name, here a Sprite.
            Assert.IsType<Sprite>(Run("return mgr:LoadByType('blank', UnityEngine.Sprite)"));
            Assert.Equal("TaskPanel", Get<GameObject>("return mgr:LoadFromResources('Prefabs/UI/TaskPanel')").name);
            // The flag drains the whole queue in one frame, then turns itself off.
            Run("mgr.m_execute_all_async_request_now = true mgr:LoadAsync('TexHolder', keep) mgr:LoadAsync('UIMat', keep)");
            Engine.Step(0.1f);
            Assert.Equal(5.0, Run("return #got"));
            Assert.IsType<Material>(Run("return got[5]"));
            // Both queued loads finished in that one frame, the last being UIMat's Material.
            Assert.Equal(false, Run("return mgr.m_execute_all_async_request_now"));
        }

        [Fact]
        public void CachedAssetsExpireSomeAtATimeAndUnloadingABundleDestroysItsAssets()
        {
            Run(@"mgr:InitUnity3dPath()
                  mgr.m_unload_resource_dict_time = 5 mgr.m_unload_unused_asset_time = 10 mgr.m_unload_unused_asset_count = 1
                  plain = mgr:Load('Plain') mgr:Load('TexHolder') mgr:Load('UIMat')
                  idle = mgr:Instantiate('Pooled') mgr:Destroy(idle)
                  function cached(name) local c = false mgr:LoadAsync(name, function() c = true end) return c end");
            // After nine seconds nothing has expired, and this use of Plain restarts its idle
            // time.
            Steps(9, 1);
            Assert.Equal(true, Run("return cached('Plain')"));
            Engine.Step(1);
            // The pass drops one expired entry (TexHolder); Plain's use refreshed it, UIMat waits for the next pass.
            Assert.Equal(new object[] { false, true, true }, new[] { Run("return cached('TexHolder')"), Run("return cached('Plain')"), Run("return cached('UIMat')") });
            // The pass also destroys the idle objects of pools unused for a minute.
            Assert.False(Get<GameObject>("return idle") == null);
            Steps(50, 1);
            // 50 more seconds make a minute without use, and the pool's idle object is destroyed.
            Assert.True(Get<GameObject>("return idle") == null);
            var plain = Get<GameObject>("return plain");
            Run("mgr:UnloadAssetBundle('common')");
            // Unloading the bundle destroys the assets loaded from it, so the next Load makes a
            // new object.
            Assert.True(plain == null);
            Assert.NotSame(plain, Run("return mgr:Load('Plain')"));
            Run("mgr:RemoveAssetPathDict('common')");
            // Removing the bundle's path entries makes its assets unknown.
            Assert.Equal(false, Run("return mgr:HasAsset('Plain')"));
        }

        [Fact]
        public void ResetDropsTheLoadInFlightAndLaterLoadsGetLiveAssets()
        {
            mgr.InitUnity3dPath();
            Object got = null;
            mgr.LoadAsync("Plain", o => got = o);
            Engine.Step(0.1f);
            // Reset comes while the first load is in flight; its callback must not deliver a stale
            // or destroyed asset.
            mgr.Reset();
            mgr.InitUnity3dPath();
            mgr.LoadAsync("Plain", o => got = o);
            Steps(2);
            Assert.False(got == null);
            // The load after the reset delivers the same live object that a synchronous Load
            // returns.
            Assert.Same(got, mgr.Load("Plain"));
        }

        [Fact]
        public void InstantiatesAndDestroysPooledAndPlainObjects()
        {
            Run("mgr:InitUnity3dPath() a = mgr:Instantiate('Pooled') p = mgr:Instantiate('Plain') q = mgr:Instantiate(mgr:Load('Plain'))");
            var a = Get<GameObject>("return a");
            Assert.True(a.activeInHierarchy);
            // q goes through Destroy with a delay of one second, which the later steps show.
            Run("mgr:Destroy(a) mgr:Destroy(p) mgr:Destroy(q, 1)");
            Engine.Step(0.1f);
            // The pooled object is parked under the pool handler, the plain one destroyed.
            Assert.False(a.activeSelf);
            Assert.Equal("ObjectPool", a.transform.parent.name);
            Assert.True(Get<GameObject>("return p") == null);
            Assert.False(Get<GameObject>("return q") == null);
            Steps(10);
            // Ten steps of 0.1 s pass the one-second delay, and q is destroyed.
            Assert.True(Get<GameObject>("return q") == null);
            Assert.Same(a, Run("return mgr:Instantiate('Pooled')"));
            // The pool hands the same object back, active and no longer under the pool handler.
            Assert.True(a.activeInHierarchy && a.transform.parent == null);
        }

        [Fact]
        public void AsyncInstantiationRunsBatchesBeforeOnePerFrame()
        {
            Run(@"mgr:InitUnity3dPath()
                  got = {}
                  function made(o, p) if o then got[#got + 1] = p end end
                  mgr:InstantiateOnePerFrame('Nope', made, 'lost1')
                  mgr:InstantiateAsyncSlowly('Nope', made, 'lost2')
                  mgr:InstantiateAsync('Plain', made, 'async')
                  mgr:InstantiateOnePerFrame('Plain', made, 'one1')
                  mgr:InstantiateOnePerFrame('Plain', made, 'one2')
                  mgr:InstantiateAsyncSlowly('Plain', made, 'slow1')
                  mgr:InstantiateAsyncSlowly('Plain', made, 'slow2')
                  mgr.m_instatiate_number_per_frame = 1");
            string id = null;
            // A C# caller of a missing asset gets null together with its own parameter.
            mgr.InstantiateAsync("Nope", (o, i) => id = o == null ? i : "made", "csharp");
            var order = new string[6];
            for (int i = 0; i < 6; i++)
            {
                Engine.Step(0.1f);
                order[i] = (string)Run("return table.concat(got, ' ')");
            }
            // The missing asset's requests come back as nil in the first two frames without holding up the
            // queues; Plain loads in the third. The batch queue makes one object a frame, and the
            // one-per-frame queue waits for frames in which the batch made none.
            Assert.Equal(new[] { "", "", "async slow1", "async slow1 slow2", "async slow1 slow2 one1", "async slow1 slow2 one1 one2" }, order);
            Assert.Equal("csharp", id);
        }

        [Fact]
        public void ReplacesTexturesFromHolderPrefabsAndExternalFiles()
        {
            var image = Add<Image>("image");
            image.color = new Color(1, 1, 1, 0);
            var renderer = Add<SpriteRenderer>("renderer");
            Set("image", image);
            Set("renderer", renderer);
            Run("mgr:InitUnity3dPath() mgr:ReplaceTextureAsync('TexHolder', renderer)");
            // The asynchronous replace has not finished yet, so the renderer has no sprite.
            Assert.Null(renderer.sprite);
            Steps(2);
            Assert.Equal("blank", renderer.sprite.name);
            Run("mgr:ReplaceTexture('TexHolder', image)");
            Assert.Same(renderer.sprite, image.sprite);
            // ReplaceTexture also turns the image fully opaque.
            Assert.Equal(1, image.color.a);

            var external = Add<Image>("external");
            Set("external", external);
            Set("png", Path.Combine(Application.streamingAssetsPath, "common.lb", "blank.png"));
            Assert.Equal(true, Run("return mgr:ReplaceExternalTexture(external, png)"));
            // A good PNG becomes a sprite the size of the image, here one pixel.
            Assert.Equal(new Vector2(1, 1), external.sprite.rect.size);
            var sprite = external.sprite;
            Assert.Equal(false, Run("return mgr:ReplaceExternalTexture(external, data .. '/bad.png')"));
            Assert.Equal(false, Run("return mgr:ReplaceExternalTexture(external, data .. '/none.png')"));
            // A bad or missing file returns false and leaves the previous sprite in place.
            Assert.Same(sprite, external.sprite);
        }

        [Fact]
        public void LoadsShadersAndDebugAudioClipsFromAFolder()
        {
            Run("mgr:InitUnity3dPath() mgr:LoadAllShader('common')");
            // A bundle name without shaders raises an error whose message names it.
            Assert.Contains("noshaders", Assert.Throws<LuaException>(() => Run("mgr:LoadAllShader('noshaders')")).Message);
            Run("mgr:LoadExtraDebugAudioFile(data .. '/DebugAudio')");
            // The folder is scanned in the background, so the clip shows up only after a frame.
            Assert.Null(ResourceMgr.CheckDebugAudioClip("click"));
            Engine.Step(0.1f);
            Assert.Equal(0.01f, ResourceMgr.CheckDebugAudioClip("click").length, 4);
            // nil scans the last folder again; a missing folder only drops the clips.
            Run("mgr:LoadExtraDebugAudioFile(nil)");
            Assert.Null(ResourceMgr.CheckDebugAudioClip("click"));
            Engine.Step(0.1f);
            Assert.NotNull(ResourceMgr.CheckDebugAudioClip("click"));
            Run("mgr:LoadExtraDebugAudioFile(data .. '/none')");
            Engine.Step(0.1f);
            Assert.Null(ResourceMgr.CheckDebugAudioClip("click"));
        }

        [Theory]
        [InlineData("Nope")] // not in the dictionary
        [InlineData("Lost")] // its bundle is missing
        [InlineData("Ghost")] // not in its bundle
        public void MissingAssetsLoadAsNil(string name)
        {
            Set("name", name);
            Run(@"mgr:InitUnity3dPath() extra()
                  got = {}
                  function keep(o) got[#got + 1] = tostring(o) end
                  mgr:LoadAsync(name, keep)");
            // Two frames give the queued request time to finish.
            Steps(2);
            // The flag makes the second request drain in its own frame.
            Run("mgr.m_execute_all_async_request_now = true mgr:LoadAsync(name, keep)");
            Steps(2);
            Assert.Null(Run("return mgr:Load(name)"));
            Assert.Null(Run("return mgr:LoadByType(name, UnityEngine.Sprite)"));
            Assert.Null(Run("return mgr:LoadFromResources(name)"));
            Assert.Null(Run("return mgr:Instantiate(name)"));
            // Both asynchronous requests called back, each with nil.
            Assert.Equal("nil nil", Run("return table.concat(got, ' ')"));
        }

        [Fact]
        public void PoolHandlerParksIdleObjectsAndEmptiesThePoolsWhenDestroyed()
        {
            mgr.InitUnity3dPath();
            var handler = ObjectPoolMgr.GetInstance().m_handler;
            var a = (GameObject)mgr.Instantiate("Pooled");
            mgr.Destroy(a);
            Assert.Same(handler.transform, a.transform.parent);
            // Destroying the handler also destroys the objects parked under it and empties the
            // pools.
            Object.Destroy(handler);
            Engine.Step(0.1f);
            Assert.True(a == null);
            // Instantiate still works afterwards and makes a new object.
            Assert.False(mgr.Instantiate("Pooled") == null);
        }

        [Fact]
        public void AutoDespawnGoesBackToItsPoolAfterItsDelayEachTimeItSpawns()
        {
            mgr.InitUnity3dPath();
            var a = (GameObject)mgr.Instantiate("Pooled");
            // The delay lies between 1.5 s and 2.5 s: the object is active after 15 steps of 0.1 s
            // and back in its pool after 25.
            Steps(15);
            Assert.True(a.activeSelf);
            Steps(10);
            Assert.False(a.activeSelf);
            // Spawning again from the pool restarts the despawn timer.
            Assert.Same(a, mgr.Instantiate("Pooled"));
            Steps(15);
            Assert.True(a.activeSelf);
            Steps(10);
            Assert.False(a.activeSelf);
        }

        [Fact]
        public void BuildingIconTurnsOpaqueWhenItRespawns()
        {
            Run("mgr:InitUnity3dPath() extra()");
            var icon = (GameObject)mgr.Instantiate("RssIcon");
            var image = icon.GetComponent<Image>();
            Assert.Equal(1, image.color.a);
            image.color = new Color(1, 1, 1, 0);
            mgr.Destroy(icon);
            // Respawning hands back the same icon, fully opaque again after its alpha was set to
            // 0.
            Assert.Same(icon, mgr.Instantiate("RssIcon"));
            Assert.Equal(1, image.color.a);
        }

        [Fact]
        public void ResourceNumberPopupIsRemovedWhenItsAnimationEnds()
        {
            var popup = new GameObject("popup");
            var number = new GameObject("number");
            number.transform.SetParent(popup.transform);
            number.AddComponent<CityResNumAnimation>();
            // AnimationEnd on the number removes its parent popup, and the number with it, at the
            // next frame.
            number.SendMessage("AnimationEnd");
            Engine.Step(0.1f);
            Assert.True(popup == null && number == null);
        }

        [Fact]
        public void TestButtonOpensTheTaskPanelUnderIt()
        {
            var test = Add<uguiTest>("ui");
            test.btn = Add<Button>("button");
            // One frame lets the test component start and wire up the button.
            Engine.Step(0.1f);
            test.btn.onClick.Invoke();
            var panel = (RectTransform)test.transform.GetChild(0);
            Assert.StartsWith("TaskPanel", panel.name);
            // The panel is created as the first child and gets a zero sizeDelta.
            Assert.Equal(Vector2.zero, panel.sizeDelta);
        }
    }
}
