/*
 * Loads game assets from asset bundles, caches them by asset name with a last-use time, and hands
 * out instances through the object pool when a prefab carries an ObjectPoolItem. InitUnity3dPath
 * must run first: it fills the asset-name-to-bundle map that Load, LoadAsync and the queue runners
 * use to find which bundle to open. Bundles open lazily and stay in a static map until
 * UnloadAssetBundle or Reset. Asynchronous loads go into a request queue that LateUpdate drains
 * one asset per coroutine, or all at once when m_execute_all_async_request_now is set. Loaded
 * objects can then be instantiated at once, in batches per frame, or one per frame, while Update
 * periodically evicts cache entries that have gone unused. Sprites and textures from loose image
 * files, and debug audio clips from a folder, each have their own cache.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SLua;

/// <summary>
/// SLua exports this class to Lua; members marked DoNotToLua are left out of that binding.
/// </summary>
[CustomLuaClass]
public class ResourceMgr : MonoBehaviour
{
    /// <summary>
    /// Set by Awake; with more than one component, the last to wake is the one GetInstance returns,
    /// while the dictionaries below are static and shared by all.
    /// </summary>
    private static ResourceMgr m_instance;
    /// <summary>
    /// Open bundles keyed by bundle name without extension; a name enters only after a successful
    /// open and leaves in UnloadAssetBundle or Reset.
    /// </summary>
    private static Dictionary<string, AssetBundle> m_assetbundle_dict = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Names of bundles opened as shared; entries are only ever added here, and Reset does not
    /// clear it.
    /// </summary>
    private static List<string> m_share_assetbundle_list = new List<string>();

    [DoNotToLua]
    private struct AssetItem
    {
        public Object m_asset_obj;
        public float m_last_load_time;

        public AssetItem(Object obj)
        {
            m_asset_obj = obj;
            m_last_load_time = Time.realtimeSinceStartup;
        }

        public void UpdateLastLoadTime()
        {
            m_last_load_time = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Loaded objects keyed by asset name. AssetItem is a struct, so any change to an entry must be
    /// written back as a modified copy, as LoadFromResourceDict does.
    /// </summary>
    private static Dictionary<string, AssetItem> m_resource_dict = new Dictionary<string, AssetItem>();
    /// <summary>
    /// Bundle file names, extension included, that OpenAssetBundle reads only from the DLC folder;
    /// the version number is stored, but only key presence is checked here.
    /// </summary>
    private static Dictionary<string, int> m_dlcfile_dict = new Dictionary<string, int>();
    /// <summary>
    /// Maps each asset name to the bundle that holds it; filled by InitUnity3dPath and extended by
    /// AppendOperationBundleDict.
    /// </summary>
    private static Dictionary<string, string> m_asset_path_dict = new Dictionary<string, string>();

    /// <summary>
    /// True while a DoLoadNext coroutine owns the head of m_request_seq, so LateUpdate starts no
    /// second one.
    /// </summary>
    private bool m_is_loading = false;

    public delegate void CallBackDelegate(Object obj);
    public delegate void LoadDoneCallBackDelegate();

    /// <summary>
    /// One-shot switch: the next LateUpdate that finds queued requests loads all of them
    /// synchronously and then sets this back to false.
    /// </summary>
    public bool m_execute_all_async_request_now = false;
    /// <summary>
    /// Pending async loads in arrival order, one entry per path; a later request for a queued path
    /// has its callback combined into the existing entry.
    /// </summary>
    private List<KeyValuePair<string, CallBackDelegate>> m_request_seq = new List<KeyValuePair<string, CallBackDelegate>>();

    private readonly string m_assetbundle_extension = ".lb";


    /// <summary>
    /// Seconds of realtime a cache entry must go unused before an eviction pass may remove it.
    /// </summary>
    public float m_unload_resource_dict_time = 60.0f;
    /// <summary>
    /// Interval, in scaled game seconds, between eviction passes in Update.
    /// </summary>
    public float m_unload_unused_asset_time = 60.0f;
    /// <summary>
    /// At most this many cache entries are evicted in one pass.
    /// </summary>
    public int m_unload_unused_asset_count = 10;
    private string m_assetbundle_path = string.Empty;
    private string m_obbfile_path = string.Empty;
    private string m_dlcfile_path = string.Empty;

    public bool m_load_pvr_bundle = false;
    private const string m_pvr_bundle_postfix = "_pvr";


    /// <summary>
    /// Reduced by unscaled frame time in Update and reset by SyncTickS.
    /// </summary>
    public static float s_ticktick = 1.0f;


    [DoNotToLua]
    public string assetbundlePath
    {
        get
        {
            return this.m_assetbundle_path;
        }
        set
        {

        }
    }

    [DoNotToLua]
    public bool isBundleDictReady
    {
        get
        {
            return this.m_is_bundle_dict_ready;
        }
        set
        {
            this.m_is_bundle_dict_ready = value;
        }
    }

    private static Dictionary<string, UnityEngine.Texture2D> m_avatar_texture_dic = new Dictionary<string, UnityEngine.Texture2D>();
    private static Dictionary<string, UnityEngine.Sprite> m_avatar_sprite_dic = new Dictionary<string, UnityEngine.Sprite>();
    private static Dictionary<string, UnityEngine.AudioClip> m_debug_audioclip_dict = new Dictionary<string, UnityEngine.AudioClip>();

    private float m_unload_unused_asset_timer = 0;
    /// <summary>
    /// Cap on InstantiateAsyncSlowly requests served per LateUpdate. The loop compares with !=, so
    /// 0 serves none and a negative value drains the whole queue in one frame.
    /// </summary>
    public int m_instatiate_number_per_frame = 20;

    private bool m_is_bundle_dict_ready = false;

    void Awake()
    {
        ResourceMgr.m_instance = this;
    }

    public string getAssetbundlePath()
    {
        
        return m_assetbundle_path;
    }

    public bool HasAsset(string asset_name)
    {
        return m_asset_path_dict.ContainsKey(asset_name);
    }

    /// <summary>
    /// Removing first lets a second call for the same file replace its version instead of throwing
    /// on a duplicate key. The filename must include the ".lb" extension, because OpenAssetBundle
    /// looks up the bundle name plus that extension.
    /// </summary>
    public void AddDLCFileToList(string filename, int vernum)
    {
        Common.Log("AddDlcFileToLiST:" + filename + " vernum" + vernum);
        if (m_dlcfile_dict.ContainsKey(filename))
        {
            m_dlcfile_dict.Remove(filename);
        }
        m_dlcfile_dict.Add(filename, vernum);
    }

    public void SetObbPath(string obbpath)
    {
        m_obbfile_path = obbpath;
    }

    public void SetDLCPath(string dlcpath)
    {
        m_dlcfile_path = dlcpath;
    }

    /// <summary>
    /// Must run before any bundle load: without the asset map every lookup logs "asset path not
    /// found" and returns null.
    /// </summary>
    public void InitUnity3dPath()
    {
        m_assetbundle_path = Application.streamingAssetsPath;
        m_asset_path_dict = AssetBundleMgr.GetInstance().ReadBundleDict();
        this.isBundleDictReady = true;
    }

    /// <summary>
    /// Replaces the map with the one AssetBundleMgr returns, which receives the current map as
    /// input.
    /// </summary>
    public void AppendOperationBundleDict()
    {
        m_asset_path_dict = AssetBundleMgr.GetInstance().AppendOperationBundleDict(m_asset_path_dict);
    }

    public static ResourceMgr GetInstance()
    {
        return ResourceMgr.m_instance;
    }

    #region AssetBundle Handle
    public void OpenShareAssetBundle(string bundle_name)
    {
        OpenAssetBundle(bundle_name, true);
    }

    /// <summary>
    /// Builds the file path from folder, name and extension; for example folder "X" and bundle
    /// "ui_main" open "X/ui_main.lb". Yields null when Unity cannot load the file.
    /// </summary>
    private AssetBundle DoOpenAssetBundle(string bundle_path, string bundle_name)
    {
        string complete_path = bundle_name + m_assetbundle_extension;
        return AssetBundle.LoadFromFile(Path.Combine(bundle_path, complete_path));
    }

    [DoNotToLua]
    public AssetBundle OpenAssetBundle(string bundle_name, bool is_share_bundle = false)
    {
        if (m_assetbundle_dict.ContainsKey(bundle_name) == false)
        {
            AssetBundle assetbundle = null;
            if (m_dlcfile_dict.ContainsKey(bundle_name + m_assetbundle_extension))
            {
                assetbundle = DoOpenAssetBundle(m_dlcfile_path, bundle_name);
            }
            else
            {
                if (m_obbfile_path != null && m_obbfile_path.Length > 3)
                {
                    assetbundle = DoOpenAssetBundle(m_obbfile_path, bundle_name);
                }
                if (assetbundle == null)
                    assetbundle = DoOpenAssetBundle(m_assetbundle_path, bundle_name);
            }

            if (assetbundle == null)
            {
                return null;
            }

            m_assetbundle_dict.Add(bundle_name, assetbundle);
            // Recorded only on the call that actually opens the bundle; asking for a shared open
            // of a bundle already open does not add it.
            if (is_share_bundle && m_share_assetbundle_list.Contains(bundle_name) == false)
                m_share_assetbundle_list.Add(bundle_name);
        }
        return m_assetbundle_dict[bundle_name];
    }

    /// <summary>
    /// Loads every asset in the bundle, sets each prefab's pool name to its object name, then
    /// creates one instance and passes it straight to Destroy, so pooled prefabs go through one
    /// spawn and one despawn.
    /// </summary>
    public void CacheAssetBundle(string bundle_name)
    {
        AssetBundle assetbundle = OpenAssetBundle(bundle_name, false);
        UnityEngine.Object[] objs = assetbundle.LoadAllAssets<UnityEngine.Object>();
        foreach (UnityEngine.Object i in objs)
        {
            //cache
            UpdateObjectPoolName(i, i.name);
            UnityEngine.Object i_instance = Instantiate(i);
            if (i_instance)
            {
                Destroy(i_instance);
            }
        }
    }

    /// <summary>
    /// The asset is read from its bundle, opening the bundle if needed, but the object is not kept
    /// in m_resource_dict, so a later Load reads it again.
    /// </summary>
    public void CacheAsset(string asset_name)
    {
        LoadFromAssetBundle(asset_name, null);
    }

    /// <summary>
    /// Queues a load with no callback; DoLoadNext or DoLoadAllNow then enters the result in
    /// m_resource_dict.
    /// </summary>
    public void CacheAssetAsync(string asset_name)
    {
        LoadAsync(asset_name, null);
    }

    /// <summary>
    /// Keys are collected first because removing from a Dictionary while enumerating it throws
    /// InvalidOperationException.
    /// </summary>
    public void RemoveAssetPathDict(string bundlename)
    {
        List<string> remove_keys = new List<string>();
        foreach (var i in m_asset_path_dict)
        {
            if (i.Value == bundlename)
            {
                remove_keys.Add(i.Key);
            }
        }

        for (int i = 0; i < remove_keys.Count; ++i)
        {
            if (m_asset_path_dict.ContainsKey(remove_keys[i]))
                m_asset_path_dict.Remove(remove_keys[i]);
        }
    }

    /// <summary>
    /// Drops cache entries for every asset mapped to this bundle before unloading it with true,
    /// which destroys the objects loaded from it, so the cache keeps no destroyed references. The
    /// asset map is left intact, so a later Load reopens the bundle.
    /// </summary>
    public void UnloadAssetBundle(string bundle_name)
    {
        foreach (var i in m_asset_path_dict)
        {
            if (i.Value == bundle_name && m_resource_dict.ContainsKey(i.Key))
            {
                m_resource_dict.Remove(i.Key);
            }
        }

        if (m_assetbundle_dict.ContainsKey(bundle_name))
        {
            m_assetbundle_dict[bundle_name].Unload(true);
            m_assetbundle_dict.Remove(bundle_name);
        }
    }

    [DoNotToLua]
    public void Reset()
    {
        // A load in flight would resume on the cleared queue and cache an asset destroyed below.
        StopAllCoroutines();
        m_is_loading = false;
        m_request_seq.Clear();
        m_instantiate_async_request_seq.Clear();
        m_instantiate_one_per_frame_request_seq.Clear();

        foreach (var ab in m_assetbundle_dict.Values)
        {
            ab.Unload(true);
        }

        m_dlcfile_dict.Clear();
        m_assetbundle_dict.Clear();
        m_resource_dict.Clear();
        m_asset_path_dict.Clear();
    }

    #endregion

    #region Load
    /// <summary>
    /// Uses Unity's Resources folder instead of bundles but shares m_resource_dict, so a name
    /// loaded both ways returns whichever was cached first. A missing asset is logged and cached as
    /// null, and later calls return that null without retrying.
    /// </summary>
    public Object LoadFromResources(string asset_name)
    {
        if (!m_resource_dict.ContainsKey(asset_name))
        {
            Object obj = Resources.Load(asset_name);
            if (obj == null)
            {
                Common.LogError("ResourceMgr - LoadFromResources : can not load = " + asset_name);
            }
            AssetItem asset_item = new AssetItem(obj);
            m_resource_dict.Add(asset_name, asset_item);
        }
        return LoadFromResourceDict(asset_name);
    }

    /// <summary>
    /// A cache hit returns the stored object and refreshes its time. On a miss the asset is read
    /// from its bundle, its ObjectPoolItem pool name set to asset_name, and cached; a failure logs
    /// and returns null without caching, so the next call retries.
    /// </summary>
    public Object Load(string asset_name)
    {
        if (!m_resource_dict.ContainsKey(asset_name))
        {
            Object obj = LoadFromAssetBundle(asset_name);
            if (obj == null)
            {
                Common.LogError("ResourceMgr - Load : can not load = " + asset_name);
                return null;
            }

            UpdateObjectPoolName(obj, asset_name);

            AssetItem asset_item = new AssetItem(obj);
            m_resource_dict.Add(asset_name, asset_item);
        }

        return LoadFromResourceDict(asset_name);
    }

    /// <summary>
    /// The cache is keyed by name only, so once an asset is cached, the type passed later is
    /// ignored and the first loaded object comes back.
    /// </summary>
    public Object LoadByType(string asset_name, System.Type system_type_instance)
    {
        if (!m_resource_dict.ContainsKey(asset_name))
        {
            Object obj = LoadFromAssetBundle(asset_name, system_type_instance);
            if (obj == null)
            {
                Common.LogError("ResourceMgr - Load : can not load = " + asset_name);
                return null;
            }

            UpdateObjectPoolName(obj, asset_name);

            AssetItem asset_item = new AssetItem(obj);
            m_resource_dict.Add(asset_name, asset_item);
        }

        return LoadFromResourceDict(asset_name);
    }

    /// <summary>
    /// Opens the owning bundle on demand; the second ContainsKey check catches a failed open. With
    /// a null type, Unity's untyped LoadAsset is used.
    /// </summary>
    private Object LoadFromAssetBundle(string asset_name, System.Type type = null)
    {

        if (!m_asset_path_dict.ContainsKey(asset_name))
        {
            Common.LogError("ResourceMgr:LoadFromAssetBundle : asset path not found = " + asset_name);
            return null;
        }

        string assetbundle_key = m_asset_path_dict[asset_name];

        if (!m_assetbundle_dict.ContainsKey(assetbundle_key))
        {
            OpenAssetBundle(assetbundle_key);
        }

        if (!m_assetbundle_dict.ContainsKey(assetbundle_key))
        {
            return null;
        }
        if (type != null)
        {
            return m_assetbundle_dict[assetbundle_key].LoadAsset(asset_name, type);
        }

        return m_assetbundle_dict[assetbundle_key].LoadAsset(asset_name);
    }

    /// <summary>
    /// The write back is needed because AssetItem is a struct: UpdateLastLoadTime changes only the
    /// local copy.
    /// </summary>
    private Object LoadFromResourceDict(string asset_name)
    {

        if (m_resource_dict.ContainsKey(asset_name))
        {
            AssetItem asset_item = m_resource_dict[asset_name];
            asset_item.UpdateLastLoadTime();
            m_resource_dict[asset_name] = asset_item;
            return asset_item.m_asset_obj;
        }


        return null;
    }

    #endregion

    #region Load Async

    /// <summary>
    /// A cached path calls back synchronously, before this call returns. Otherwise the request
    /// joins or merges into m_request_seq and is served from a later LateUpdate. Example: two calls
    /// for "fx_hit" before loading starts leave one entry whose callback invokes both delegates in
    /// call order.
    /// </summary>
    public void LoadAsync(string path, CallBackDelegate call_back)
    {
        if (m_resource_dict.ContainsKey(path))
        {
            if (call_back != null)
            {
                call_back(LoadFromResourceDict(path));
            }
            return;
        }

        bool found = false;

        // Entry 0 may be the one DoLoadNext is loading right now; merging into it still works,
        // because DoLoadNext reads the callback from the queue only after the load finishes.
        for (int i = 0; i < m_request_seq.Count; ++i)
        {
            if (m_request_seq[i].Key == path)
            {
                CallBackDelegate callback = m_request_seq[i].Value;
                if (callback != null)
                {
                    callback += call_back;
                }
                else if (call_back != null)
                {
                    callback = call_back;
                }
                m_request_seq[i] = new KeyValuePair<string, CallBackDelegate>(path, callback);
                found = true;
            }
        }
        if (found == false)
        {
            m_request_seq.Add(new KeyValuePair<string, CallBackDelegate>(path, call_back));
        }

    }
    #endregion

    #region Object

    /// <summary>
    /// Only exact GameObject instances are touched; the pool name is what Instantiate and Destroy
    /// use to find this prefab's pool.
    /// </summary>
    private void UpdateObjectPoolName(Object obj, string name)
    {
        if (obj.GetType() == typeof(GameObject))
        {
            GameObject game_object = (GameObject)obj;
            ObjectPoolItem pool_item = game_object.GetComponent<ObjectPoolItem>();
            if (pool_item != null)
            {
                pool_item.poolName = name;
            }
        }
    }

    /// <summary>
    /// Casting a non-GameObject throws and yields null. Prefabs carrying ObjectPoolItem are spawned
    /// from the pool named by that item; others get a plain Unity copy.
    /// </summary>
    public Object Instantiate(Object obj)
    {
        GameObject game_object = null;
        try
        {
            game_object = (GameObject)obj;
        }
        catch
        {
            return null;
        }
        // A failed load, queued as null by the slow and one-per-frame requests, yields null too.
        if (game_object == null)
        {
            return null;
        }
        ObjectPoolItem pool_item = game_object.GetComponent<ObjectPoolItem>();
        if (pool_item != null)
        {
            return ObjectPoolMgr.GetInstance().GetPool(pool_item.poolName).Spawn(pool_item.poolName);
        }

        return GameObject.Instantiate(obj);
    }

    /// <summary>
    /// Uses path itself as the pool name; for assets cached by Load this matches the name
    /// UpdateObjectPoolName wrote. The second Load call below is a cache hit.
    /// </summary>
    public Object Instantiate(string path)
    {
        GameObject game_object = Load(path) as GameObject;
        // Load has logged a missing asset; callers test the result as Instantiate(Object) gives it.
        if (game_object == null)
        {
            return null;
        }
        ObjectPoolItem pool_item = game_object.GetComponent<ObjectPoolItem>();
        if (pool_item != null)
        {
            return ObjectPoolMgr.GetInstance().GetPool(path).Spawn(path);
        }

        return GameObject.Instantiate(Load(path));
    }

    /// <summary>
    /// Eviction counts scaled deltaTime, so with Time.timeScale at 0 no pass runs; exceptions are
    /// logged so that one failure does not stop later frames.
    /// </summary>
    void Update()
    {
        try
        {
            s_ticktick -= Time.unscaledDeltaTime;
            m_unload_unused_asset_timer += Time.deltaTime;
            if (m_unload_unused_asset_timer >= m_unload_unused_asset_time)
            {
                UnloadUnusedAssets();
                m_unload_unused_asset_timer = 0;
            }
        }
        catch (System.Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }

    /// <summary>
    /// Example with defaults: an entry last handed out at realtime 100 s and checked at 170 s has
    /// aged 70 ≥ 60 and is removed; at most 10 go per pass, the rest wait for the next one. Removal
    /// only drops the reference, and Resources.UnloadUnusedAssets afterwards frees objects nothing
    /// else references.
    /// </summary>
    void UnloadUnusedAssets()
    {

        List<string> removekeylist = new List<string>();
        int count = 0;

        // Keys are only collected here, since removing entries while enumerating would throw.
        foreach (string asset_name in m_resource_dict.Keys)
        {
            if (Time.realtimeSinceStartup - m_resource_dict[asset_name].m_last_load_time >= m_unload_resource_dict_time)
            {
                removekeylist.Add(asset_name);
                ++count;
                if (count >= m_unload_unused_asset_count)
                {
                    break;
                }
            }
        }

        for (int i = 0; i < removekeylist.Count; ++i)
        {
            Common.Log("ResourceMgr : unload asset = " + removekeylist[i]);
            m_resource_dict.Remove(removekeylist[i]);
        }

        ObjectPoolMgr.GetInstance().TryCleanPool();

       UnityEngine.Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Runs after every Update, so requests queued during this frame start loading now.
    /// </summary>
    void LateUpdate()
    {
        try
        {
            // Only one load is in flight at a time: m_is_loading stays true until DoLoadNext
            // removes its head entry.
            if (m_is_loading == false && m_request_seq.Count > 0)
            {
                if (m_execute_all_async_request_now)
                {
                    DoLoadAllNow();
                    m_execute_all_async_request_now = false;
                }
                else
                {
                    m_is_loading = true;
                    StartCoroutine(DoLoadNext());
                }
            }

            int counter = 0;
            bool all_per_frame = false;

            // Serves up to m_instatiate_number_per_frame InstantiateAsyncSlowly requests, oldest
            // first, each one instantiated and handed to its callback.
            while (m_instantiate_async_request_seq.Count > 0 && counter != m_instatiate_number_per_frame)
            {
                InstantiateAsyncRequest request = m_instantiate_async_request_seq[0];
                ++counter;
                request.m_callback(Instantiate(request.obj), request.m_callback_obj);
                m_instantiate_async_request_seq.RemoveAt(0);
                all_per_frame = true;
            }

            // The one-per-frame queue gets a turn only on frames when the batch queue served
            // nothing, so it waits while batch requests remain.
            if (all_per_frame == false && m_instantiate_one_per_frame_request_seq.Count > 0)
            {
                InstantiateAsyncRequest request = m_instantiate_one_per_frame_request_seq[0];
                request.m_callback(Instantiate(request.obj), request.m_callback_obj);
                m_instantiate_one_per_frame_request_seq.RemoveAt(0);
            }
        }
        catch (System.Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }
    #endregion

    #region Instantiate

    #region Instantiate Async

    /// <summary>
    /// Holds the request until LateUpdate instantiates it.
    /// </summary>
    private void RequestInstantiateAsync(InstantiateAsyncRequest request)
    {
        m_instantiate_async_request_seq.Add(request);
    }

    public delegate void InstantiateAsyncCallBackHandler(Object obj, string id);
    public delegate void InstantiateAsyncObjectAsParamCallBackHandler(Object obj, System.Object call_back_obj);

    /// <summary>
    /// A queued instantiate: the loaded object, possibly null, with the callback and the caller's
    /// value to pass back.
    /// </summary>
    private struct InstantiateAsyncRequest
    {
        public InstantiateAsyncObjectAsParamCallBackHandler m_callback;
        public Object obj;
        public System.Object m_callback_obj;
    }
    private List<InstantiateAsyncRequest> m_instantiate_async_request_seq = new List<InstantiateAsyncRequest>();
    private List<InstantiateAsyncRequest> m_instantiate_one_per_frame_request_seq = new List<InstantiateAsyncRequest>();

    /// <summary>
    /// Instantiates as soon as the load completes, which is at once when the asset is cached; a
    /// failed load calls back with null and the id.
    /// </summary>
    public void InstantiateAsync(string path, InstantiateAsyncCallBackHandler call_back, string id)
    {
        CallBackDelegate local_call_back = delegate (Object obj)
        {
            if (call_back != null)
            {
                if (obj == null)
                {
                    call_back(null, id);
                }
                else
                {
                    call_back(Instantiate(obj), id);
                }
            }
        };

        LoadAsync(path, local_call_back);
    }

    /// <summary>
    /// Same as the id form, but passes an arbitrary caller object back instead of a string.
    /// </summary>
    public void InstantiateAsync(string path, InstantiateAsyncObjectAsParamCallBackHandler call_back, System.Object call_back_obj)
    {
        CallBackDelegate local_call_back = delegate (Object obj)
        {
            if (call_back != null)
            {
                if (obj == null)
                {
                    call_back(null, call_back_obj);
                }
                else
                {
                    call_back(Instantiate(obj), call_back_obj);
                }
            }
        };

        LoadAsync(path, local_call_back);
    }

    /// <summary>
    /// Defers instantiation to the LateUpdate batch instead of doing it inside the load callback; a
    /// null call_back skips queuing entirely.
    /// </summary>
    public void InstantiateAsyncSlowly(string path, InstantiateAsyncObjectAsParamCallBackHandler call_back, System.Object call_back_obj)
    {
        CallBackDelegate local_call_back = delegate (Object obj)
        {
            if (call_back != null)
            {
                InstantiateAsyncRequest request;
                request = new InstantiateAsyncRequest();
                request.m_callback = call_back;
                request.m_callback_obj = call_back_obj;
                request.obj = obj;

                RequestInstantiateAsync(request);
            }
        };

        LoadAsync(path, local_call_back);
    }

    private void RequestInstantiateOnePerFrame(InstantiateAsyncRequest request)
    {
        m_instantiate_one_per_frame_request_seq.Add(request);
    }

    /// <summary>
    /// Like InstantiateAsyncSlowly, but the request goes to the queue served at most once per
    /// frame.
    /// </summary>
    public void InstantiateOnePerFrame(string path, InstantiateAsyncObjectAsParamCallBackHandler call_back, System.Object call_back_obj)
    {
        CallBackDelegate local_call_back = delegate (Object obj)
        {
            if (call_back != null)
            {
                InstantiateAsyncRequest request;
                request = new InstantiateAsyncRequest();
                request.m_callback = call_back;
                request.m_callback_obj = call_back_obj;
                request.obj = obj;

                RequestInstantiateOnePerFrame(request);
            }
        };

        LoadAsync(path, local_call_back);
    }

    #endregion
    #endregion

    #region Destroy
    /// <summary>
    /// Pooled objects return to the pool named by their ObjectPoolItem; others go to Unity's
    /// Destroy. A non-GameObject is logged and left alone.
    /// </summary>
    public void Destroy(Object obj)
    {
        GameObject game_object;
        try
        {
            game_object = (GameObject)obj;
        }
        catch
        {
            if (obj)
            {
                Common.LogError("ResourceMgr:Destroy !!! \"" + obj.name +
                        "\" cannot be casted as gameobject, please pass a gameobject to me.");
            }
            else
                Common.LogError("ResourceMgr:Destroy !!! trying to destroy null object");
            return;
        }
        ObjectPoolItem pool_item = game_object.GetComponent<ObjectPoolItem>();
        if (pool_item != null)
        {
            ObjectPoolMgr.GetInstance().GetPool(pool_item.poolName).DeSpawn(game_object, pool_item.poolName);
        }
        else
        {
            GameObject.Destroy(obj);
        }
    }

    /// <summary>
    /// Waits t scaled seconds in a coroutine, so StopAllCoroutines in Reset cancels pending
    /// destroys.
    /// </summary>
    public void Destroy(Object obj, float t)
    {
        StartCoroutine(DoDestroyCoroutine(obj, t));
    }

    IEnumerator DoDestroyCoroutine(Object obj, float t)
    {
        yield return new WaitForSeconds(t);
        try
        {
            Destroy(obj);
        }
        catch (System.Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }

    #endregion

    #region Load From Queue

    /// <summary>
    /// Requests appended by callbacks during this loop are served too, since Count is read on every
    /// pass; the queue is cleared only after all have run. If the bundle lacks the asset, the null
    /// asset makes UpdateObjectPoolName throw, and the catch still calls back with null, leaving
    /// nothing cached.
    /// </summary>
    void DoLoadAllNow()
    {
        for (int request_index = 0; request_index < m_request_seq.Count; ++request_index)
        {
            Object asset = null;
            string asset_path = m_request_seq[request_index].Key;
            string asset_name = asset_path;

            if (!m_asset_path_dict.ContainsKey(asset_name))
            {
                Common.LogError("ResourceMgr : key not found in bundle dict, key = " + asset_name);
                if (m_request_seq[request_index].Value != null)
                {
                    m_request_seq[request_index].Value(asset);
                }
                continue;
            }

            string assetbundle_key = m_asset_path_dict[asset_name];

            if (!m_assetbundle_dict.ContainsKey(assetbundle_key))
            {
                OpenAssetBundle(assetbundle_key, false);
            }

            if (m_assetbundle_dict.ContainsKey(assetbundle_key))
                asset = m_assetbundle_dict[assetbundle_key].LoadAsset(asset_name);

            try
            {
                if (!m_resource_dict.ContainsKey(asset_name))
                {
                    UpdateObjectPoolName(asset, asset_name);

                    AssetItem asset_item = new AssetItem(asset);
                    m_resource_dict.Add(asset_name, asset_item);
                }

                if (m_request_seq[request_index].Value != null)
                {
                    m_request_seq[request_index].Value(asset);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                Common.LogError("ResourceMgr - DoLoadNext - name = " + asset_path);
                if (m_request_seq[request_index].Value != null)
                {
                    m_request_seq[request_index].Value(asset);
                }
            }

        }
        m_request_seq.Clear();
        m_is_loading = false;
    }

    /// <summary>
    /// Serves only the head of the queue and, on every path, removes it before clearing
    /// m_is_loading, so LateUpdate can start the next load.
    /// </summary>
    IEnumerator DoLoadNext()
    {
        Object asset = null;
        string asset_path = m_request_seq[0].Key;
        string asset_name = asset_path;

        if (!m_asset_path_dict.ContainsKey(asset_name))
        {
            Common.LogError("ResourceMgr : key not found in bundle dict, key = " + asset_name);
            if (m_request_seq[0].Value != null)
            {
                m_request_seq[0].Value(asset);
            }
            m_request_seq.RemoveAt(0);
            m_is_loading = false;
            yield break;
        }

        string assetbundle_key = m_asset_path_dict[asset_name];

        if (!m_assetbundle_dict.ContainsKey(assetbundle_key))
        {
            OpenAssetBundle(assetbundle_key);
        }

        if (!m_assetbundle_dict.ContainsKey(assetbundle_key))
        {
            if (m_request_seq[0].Value != null)
            {
                m_request_seq[0].Value(null);
            }
            m_request_seq.RemoveAt(0);
            m_is_loading = false;
            yield break;
        }

        // While this load is pending, LoadAsync may append entries or merge callbacks into the
        // head; index 0 is still this path when the load finishes, since Reset, the only thing
        // that clears the queue mid-load, also stops this coroutine.
        AssetBundleRequest request = m_assetbundle_dict[assetbundle_key].LoadAssetAsync(asset_name);

        yield return request;

        asset = request.asset;

        try
        {
            // A missing asset leaves asset null, UpdateObjectPoolName throws on it, and the catch
            // below still calls back with null and dequeues, so nothing is cached.
            if (!m_resource_dict.ContainsKey(asset_name))
            {
                UpdateObjectPoolName(asset, asset_name);

                AssetItem asset_item = new AssetItem(asset);
                m_resource_dict.Add(asset_name, asset_item);
            }

            if (m_request_seq[0].Value != null)
            {
                m_request_seq[0].Value(asset);
            }
            m_request_seq.RemoveAt(0);
            m_is_loading = false;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            Common.LogError("ResourceMgr - DoLoadNext - name = " + asset_path);
            if (m_request_seq[0].Value != null)
            {
                m_request_seq[0].Value(asset);
            }

            m_request_seq.RemoveAt(0);
            m_is_loading = false;
        }
    }
    #endregion

    #region Replace Texture

    /// <summary>
    /// Expects the asset to be a GameObject with a ReplaceTextureItem whose sprite is copied onto
    /// the image.
    /// </summary>
    public void ReplaceTexture(string sprite_id, Image replace_image)
    {
        Object sprite_obj = Load(sprite_id);
        DoReplaceTexture(sprite_obj, replace_image);
    }

    public void ReplaceTextureAsync(string sprite_id, Image replace_image)
    {
        CallBackDelegate local_call_back = delegate (Object sprite_obj)
        {
            DoReplaceTexture(sprite_obj, replace_image);
        };

        LoadAsync(sprite_id, local_call_back);
    }

    public void ReplaceTextureAsync(string sprite_id, SpriteRenderer replace_sprite_renderer)
    {
        CallBackDelegate local_call_back = delegate (Object sprite_obj)
        {
            DoReplaceTexture(sprite_obj, replace_sprite_renderer);
        };

        LoadAsync(sprite_id, local_call_back);
    }

    /// <summary>
    /// Sets alpha to 1 so the image shows its new sprite fully opaque while keeping its RGB tint.
    /// When the asset is missing, an error is logged only if an image was given.
    /// </summary>
    private void DoReplaceTexture(Object sprite_obj, Image replace_image)
    {
        GameObject sprite_go = (GameObject)sprite_obj;
        if (sprite_go)
        {
            ReplaceTextureItem texture_item = sprite_go.GetComponent<ReplaceTextureItem>();
            if (texture_item)
            {
                if (replace_image)
                {
                    replace_image.sprite = texture_item.m_sprite;
                    Color alpha_color = replace_image.color;
                    alpha_color.a = 1;
                    replace_image.color = alpha_color;
                }
                else
                {
                    Common.LogWarning("DoReplaceTexture : replace image is null = " + sprite_obj.name);
                }
            }
        }
        else if (replace_image != null)
        {
            Common.LogError("ResourceMgr : DoReplaceTexture = replace texture not found. target image is = " + replace_image.name);
        }
    }

    /// <summary>
    /// Same lookup as the Image form, without the alpha reset or the missing-asset error.
    /// </summary>
    private void DoReplaceTexture(Object sprite_obj, SpriteRenderer replace_sprite_renderer)
    {
        GameObject sprite_go = (GameObject)sprite_obj;
        if (sprite_go)
        {
            ReplaceTextureItem texture_item = sprite_go.GetComponent<ReplaceTextureItem>();
            if (texture_item)
            {
                if (replace_sprite_renderer)
                {
                    replace_sprite_renderer.sprite = texture_item.m_sprite;
                }
                else
                {
                    Common.LogWarning("DoReplaceTexture : replace target renderer is null = " + sprite_obj.name);
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when the file gives no sprite; a null image still returns true, with the
    /// sprite loaded and cached.
    /// </summary>
    public bool ReplaceExternalTexture(Image replace_image, string file_path)
    {
        Sprite new_sprite = LoadNewSprite(file_path);
        if (new_sprite == null)
            return false;

        if (replace_image == null)
            return true;

        replace_image.sprite = new_sprite;
        Color alpha_color = replace_image.color;
        alpha_color.a = 1;
        replace_image.color = alpha_color;
        return true;
    }

    [DoNotToLua]
    public Sprite LoadNewSprite(string FilePath)
    {
        if (m_avatar_sprite_dic.ContainsKey(FilePath))
        {
            Sprite avatar = m_avatar_sprite_dic[FilePath];
            if (avatar != null)
                return avatar;
        }

        Sprite newSprites = new Sprite();
        Texture2D texture2d = LoadTexture(FilePath);
        if (texture2d == null)
            return null;
        newSprites = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height),
                                   new Vector2(0, 0));
        m_avatar_sprite_dic[FilePath] = newSprites;
        return newSprites;
    }

    [DoNotToLua]
    public Texture2D LoadTexture(string FilePath)
    {
        if (m_avatar_texture_dic.ContainsKey(FilePath))
        {
            Texture2D Avatartexture2d = m_avatar_texture_dic[FilePath];
            if (Avatartexture2d != null)
                return Avatartexture2d;
        }
        try
        {
            FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            fileStream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[fileStream.Length];
            fileStream.Read(bytes, 0, (int)fileStream.Length);
            fileStream.Close();
            fileStream.Dispose();
            fileStream = null;
            Texture2D texture2d = new Texture2D(2, 2, TextureFormat.RGB565, false);
            if (texture2d.LoadImage(bytes))
            {
                m_avatar_texture_dic[FilePath] = texture2d;
                return texture2d;
            }
        }
        catch
        {
            return null;
        }
        return null;
    }

    #endregion

    /// <summary>
    /// Scales by 0.001, so 500 becomes 0.5 in the unit Update subtracts from.
    /// </summary>
    public static void SyncTickS(float TickInterval)
    {
        ResourceMgr.s_ticktick = TickInterval * 0.001f;
    }

    /// <summary>
    /// Opens the bundle as shared if needed, loads every asset in it, then warms up all shaders
    /// loaded so far.
    /// </summary>
    public void LoadAllShader(string shaderBundle)
    {
        if (!m_assetbundle_dict.ContainsKey(shaderBundle))
        {
            OpenAssetBundle(shaderBundle, true);
        }
        AssetBundle assetbundle = m_assetbundle_dict[shaderBundle];
        assetbundle.LoadAllAssets();
        Shader.WarmupAllShaders();
    }

    [DoNotToLua]
    public static AudioClip CheckDebugAudioClip(string keyvalue)
    {
        if (m_debug_audioclip_dict.ContainsKey(keyvalue))
        {
            return m_debug_audioclip_dict[keyvalue];
        }

        return null;
    }

    [DoNotToLua]
    IEnumerator GetAudioClip(string filepath, AudioType t, string keyvalue)
    {
        string file_url = "file://" + filepath;
        using (UnityWebRequest uwr = UnityWebRequestMultimedia.GetAudioClip(file_url, t))
        {
            yield return uwr.Send();
            if (uwr.isHttpError)
            {
                Debug.LogError("load music " + filepath + " error !!!!!!");
            }
            else
            {
                AudioClip myClip = DownloadHandlerAudioClip.GetContent(uwr);
                // Set, not added: two files of one name, or a rescan, give the key twice.
                if (keyvalue != null)
                    m_debug_audioclip_dict[keyvalue] = myClip;
            }
        }
    }

    /// <summary>
    /// Last scanned folder, reused when LoadExtraDebugAudioFile gets null; its starting value is
    /// checked with Directory.Exists like any other path.
    /// </summary>
    private static string preExtraDebugAudioFilePath = "nonfolder";

    /// <summary>
    /// Clears the clip dictionary, then starts one coroutine per .ogg, .mp3 or .wav file, so clips
    /// arrive over later frames; files matching none are skipped.
    /// </summary>
    public void LoadExtraDebugAudioFile(string scanfilepath)
    {

        if (scanfilepath == null)
        {
            scanfilepath = preExtraDebugAudioFilePath; //可能audiomanager先加载（16.07.04　解决重启加载不了音效问题）
        }
        else
        {
            preExtraDebugAudioFilePath = scanfilepath;
        }

        m_debug_audioclip_dict.Clear();
        if (System.IO.Directory.Exists(scanfilepath) == false)
            return;
        string[] f = System.IO.Directory.GetFiles(scanfilepath);
        for (int i = 0; i < f.Length; i++)
        {
            // Keeps the part after the last "/"; with no "/" the index is -1 and the whole string
            // is kept.
            int index = f[i].LastIndexOf("/");
            string filename = f[i].Remove(0, index + 1);
            AudioType audio_type = AudioType.UNKNOWN;
            // The tests use Contains and run in order, so a later match overrides an earlier one:
            // "a.ogg.wav" gets WAV.
            if (filename.Contains(".ogg"))
            {
                audio_type = AudioType.OGGVORBIS;
            }
            if (filename.Contains(".mp3"))
            {
                audio_type = AudioType.MPEG;
            }
            if (filename.Contains(".wav"))
            {
                audio_type = AudioType.WAV;
            }
            if (audio_type == AudioType.UNKNOWN)
            {
                continue;
            }
            // Cuts from the last dot, so "hit.wav" is keyed "hit"; a dot always exists, because
            // one of the extensions matched.
            index = filename.LastIndexOf(".");
            string keyname = filename.Remove(index);
            StartCoroutine(GetAudioClip(f[i], audio_type, keyname));
        }
    }
}
