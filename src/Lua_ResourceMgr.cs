/// <summary>
/// Exposes a ResourceMgr component to Lua through SLua. Most wrappers read the receiver from stack
/// slot 1 and their arguments from the slots after it, and forward them to the matching ResourceMgr
/// member. On success each wrapper pushes a leading true, then any result, and returns how many
/// values it pushed. Overloaded members are resolved inside a single wrapper, by argument types or
/// by argument count, and report false plus a message when no form matches. reg must run against a
/// live Lua state to build the ResourceMgr type table, attach every wrapper and field accessor, and
/// close it with a metatable whose parent is UnityEngine.MonoBehaviour.
/// </summary>
public class Lua_ResourceMgr : SLua.LuaObject {
    public Lua_ResourceMgr() {
    }
    /// <summary>
    /// The attribute marks the method as a native callback so Lua can invoke it under ahead-of-time
    /// compilation; every wrapper below carries it. This one takes no argument beyond the receiver
    /// and returns two values to Lua, for example true followed by the path string.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int getAssetbundlePath(System.IntPtr l) {
        // Any exception inside the try, including a wrong receiver type from checkSelf or a bad
        // argument from checkType, is handed to error instead of leaving the callback, and the
        // count error returns is what Lua receives.
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string ret = self.getAssetbundlePath();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            // The returned count must equal the number of values pushed above; a mismatch would
            // hand the Lua caller the wrong values.
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Arguments start at slot 2 because slot 1 holds the receiver in a colon call such as
    /// mgr:HasAsset(path).
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int HasAsset(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            bool ret = self.HasAsset(path);
            SLua.LuaObject.pushValue(l, true);
            // Lua gets true first and then the boolean answer, so a false answer still arrives
            // after a true first value; callers must read the second value to learn whether the
            // asset exists.
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads a string from slot 2 and an integer from slot 3; because the C# call yields no result,
    /// only the true flag goes back, giving one value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int AddDLCFileToList(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string file;
            SLua.LuaObject.checkType(l, 2, out file);
            int value;
            SLua.LuaObject.checkType(l, 3, out value);
            self.AddDLCFileToList(file, value);
            SLua.LuaObject.pushValue(l, true);
            // One value, matching the single pushValue call.
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Takes one string from slot 2 and returns only the true flag; SetDLCPath below has the same
    /// shape and differs only in the ResourceMgr method it calls.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetObbPath(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.SetObbPath(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The path is forwarded unchanged; any checking of it is left to ResourceMgr.SetDLCPath.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetDLCPath(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.SetDLCPath(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads nothing beyond the receiver, so extra values passed from Lua are ignored.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int InitUnity3dPath(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            self.InitUnity3dPath();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Like InitUnity3dPath, it reads only the receiver and returns the single true flag.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int AppendOperationBundleDict(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            self.AppendOperationBundleDict();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// One string argument at slot 2, no result; the flag reports only that the call returned
    /// without an exception.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OpenShareAssetBundle(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.OpenShareAssetBundle(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Same one-path, no-result shape as OpenShareAssetBundle.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int CacheAssetBundle(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.CacheAssetBundle(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Same one-path, no-result shape; the path is passed to ResourceMgr.CacheAsset as read.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int CacheAsset(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.CacheAsset(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// True is pushed as soon as the C# call returns, so it reports only that no exception was
    /// raised during the call, not that any later work has finished.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int CacheAssetAsync(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.CacheAssetAsync(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// One string at slot 2, handed to RemoveAssetPathDict; no result comes back to Lua.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int RemoveAssetPathDict(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.RemoveAssetPathDict(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// One string at slot 2, handed to UnloadAssetBundle; no result comes back to Lua.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int UnloadAssetBundle(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.UnloadAssetBundle(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The UnityEngine.Object returned by the C# call becomes the second Lua value after true.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int LoadFromResources(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            UnityEngine.Object ret = self.LoadFromResources(path);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Same shape as LoadFromResources: a path at slot 2 in, true and the returned object out.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Load(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            UnityEngine.Object ret = self.Load(path);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The System.Type comes from slot 3, so the Lua caller must pass a value that checkType can
    /// convert to a Type, after the path at slot 2.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int LoadByType(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            System.Type type;
            SLua.LuaObject.checkType(l, 3, out type);
            UnityEngine.Object ret = self.LoadByType(path, type);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// checkDelegate converts the Lua value at slot 3 into a ResourceMgr.CallBackDelegate before
    /// the call; the wrapper itself returns only the true flag, so no loaded object comes back from
    /// this call.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int LoadAsync(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            ResourceMgr.CallBackDelegate callback;
            SLua.LuaDelegation.checkDelegate(l, 3, out callback);
            self.LoadAsync(path, callback);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Chooses between two C# overloads by the type found at slot 2. A string path is tested first,
    /// then a UnityEngine.Object to clone.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Instantiate(System.IntPtr l) {
        try {
            // argc counts every value on the stack, the receiver included, and matchType checks
            // the values from slot 2 against that count.
            int argc = SLua.LuaDLL.lua_gettop(l);
            // Example: mgr:Instantiate("x") gives argc 2 with a string at slot 2 and takes this
            // branch; mgr:Instantiate(prefab) fails this test and falls through to the object
            // test.
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(string))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                string path;
                SLua.LuaObject.checkType(l, 2, out path);
                UnityEngine.Object ret = self.Instantiate(path);
                SLua.LuaObject.pushValue(l, true);
                SLua.LuaObject.pushValue(l, ret);
                return 2;
            }
            // Reached only when slot 2 did not match string; the value is then read as a
            // UnityEngine.Object and passed to the cloning overload.
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(UnityEngine.Object))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                UnityEngine.Object original;
                SLua.LuaObject.checkType<UnityEngine.Object>(l, 2, out original);
                UnityEngine.Object ret = self.Instantiate(original);
                SLua.LuaObject.pushValue(l, true);
                SLua.LuaObject.pushValue(l, ret);
                return 2;
            }
            // When neither branch matches, for example a number at slot 2, the wrapper returns
            // false and a message instead of throwing.
            SLua.LuaObject.pushValue(l, false);
            SLua.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Two C# overloads share this name, each taking a path, a callback and a parameter; the form
    /// with an object parameter is tested first.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int InstantiateAsync(System.IntPtr l) {
        try {
            int argc = SLua.LuaDLL.lua_gettop(l);
            // matchType checks the three values starting at slot 2 against string, the
            // object-parameter callback type and object. Because this test runs first, a call that
            // fits both forms is handled by the object-parameter overload.
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(string), typeof(ResourceMgr.InstantiateAsyncObjectAsParamCallBackHandler), typeof(object))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                string path;
                SLua.LuaObject.checkType(l, 2, out path);
                ResourceMgr.InstantiateAsyncObjectAsParamCallBackHandler callback;
                SLua.LuaDelegation.checkDelegate(l, 3, out callback);
                object param;
                // The slot-4 value is taken as a plain object and passed to InstantiateAsync
                // unchanged.
                SLua.LuaObject.checkType<object>(l, 4, out param);
                self.InstantiateAsync(path, callback, param);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // Reached only when the first form did not match; here the fourth value must be a
            // string and the callback is read as an InstantiateAsyncCallBackHandler.
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(string), typeof(ResourceMgr.InstantiateAsyncCallBackHandler), typeof(string))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                string path;
                SLua.LuaObject.checkType(l, 2, out path);
                ResourceMgr.InstantiateAsyncCallBackHandler callback;
                SLua.LuaDelegation.checkDelegate(l, 3, out callback);
                string param;
                SLua.LuaObject.checkType(l, 4, out param);
                self.InstantiateAsync(path, callback, param);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // No form matched, so false and a message go back instead of a call.
            SLua.LuaObject.pushValue(l, false);
            SLua.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads path, callback and object parameter from slots 2 to 4 with no overload test, unlike
    /// InstantiateAsync; a mismatched argument is left to checkType and checkDelegate to reject.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int InstantiateAsyncSlowly(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            ResourceMgr.InstantiateAsyncObjectAsParamCallBackHandler callback;
            SLua.LuaDelegation.checkDelegate(l, 3, out callback);
            object param;
            SLua.LuaObject.checkType<object>(l, 4, out param);
            self.InstantiateAsyncSlowly(path, callback, param);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Same argument layout as InstantiateAsyncSlowly; the two differ only in the ResourceMgr
    /// method they call.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int InstantiateOnePerFrame(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            ResourceMgr.InstantiateAsyncObjectAsParamCallBackHandler callback;
            SLua.LuaDelegation.checkDelegate(l, 3, out callback);
            object param;
            SLua.LuaObject.checkType<object>(l, 4, out param);
            self.InstantiateOnePerFrame(path, callback, param);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Picks the overload by argument count alone, without checking argument types.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Destroy(System.IntPtr l) {
        try {
            int argc = SLua.LuaDLL.lua_gettop(l);
            // argc 2 means receiver plus object, as in mgr:Destroy(go).
            if (argc == 2) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                UnityEngine.Object obj;
                SLua.LuaObject.checkType<UnityEngine.Object>(l, 2, out obj);
                self.Destroy(obj);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // argc 3 adds a float delay at slot 3; mgr:Destroy(go, 1.5) calls Destroy with a delay
            // of 1.5.
            if (argc == 3) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                UnityEngine.Object obj;
                SLua.LuaObject.checkType<UnityEngine.Object>(l, 2, out obj);
                float delay;
                SLua.LuaObject.checkType(l, 3, out delay);
                self.Destroy(obj, delay);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // Any other count, such as mgr:Destroy() with argc 1 or four values with argc 4,
            // returns false and a message.
            SLua.LuaObject.pushValue(l, false);
            SLua.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Takes the path at slot 2 and the Image at slot 3; ReplaceExternalTexture below takes the
    /// same two values in the opposite order.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int ReplaceTexture(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            UnityEngine.UI.Image image;
            SLua.LuaObject.checkType<UnityEngine.UI.Image>(l, 3, out image);
            self.ReplaceTexture(path, image);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Chooses by the type at slot 3: a SpriteRenderer is tested before a UI Image, and both forms
    /// expect a string path at slot 2.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int ReplaceTextureAsync(System.IntPtr l) {
        try {
            int argc = SLua.LuaDLL.lua_gettop(l);
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(string), typeof(UnityEngine.SpriteRenderer))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                string path;
                SLua.LuaObject.checkType(l, 2, out path);
                UnityEngine.SpriteRenderer renderer;
                SLua.LuaObject.checkType<UnityEngine.SpriteRenderer>(l, 3, out renderer);
                self.ReplaceTextureAsync(path, renderer);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // Reached only when slot 3 was not a SpriteRenderer; the value is read as a
            // UnityEngine.UI.Image.
            if (SLua.LuaObject.matchType(l, argc, 2, typeof(string), typeof(UnityEngine.UI.Image))) {
                ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
                string path;
                SLua.LuaObject.checkType(l, 2, out path);
                UnityEngine.UI.Image image;
                SLua.LuaObject.checkType<UnityEngine.UI.Image>(l, 3, out image);
                self.ReplaceTextureAsync(path, image);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // Neither renderer type matched, so false and a message go back.
            SLua.LuaObject.pushValue(l, false);
            SLua.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Image at slot 2 and path at slot 3, the reverse of ReplaceTexture; the boolean result
    /// follows the true flag as a second value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int ReplaceExternalTexture(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            UnityEngine.UI.Image image;
            SLua.LuaObject.checkType<UnityEngine.UI.Image>(l, 2, out image);
            string path;
            SLua.LuaObject.checkType(l, 3, out path);
            bool ret = self.ReplaceExternalTexture(image, path);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// One string at slot 2, handed to LoadAllShader; only the true flag comes back.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int LoadAllShader(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.LoadAllShader(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// One string at slot 2, handed to LoadExtraDebugAudioFile; only the true flag comes back.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int LoadExtraDebugAudioFile(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            string path;
            SLua.LuaObject.checkType(l, 2, out path);
            self.LoadExtraDebugAudioFile(path);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Never calls checkSelf and reads nothing from the stack; it pushes true and then whatever
    /// ResourceMgr.GetInstance returns.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int GetInstance_s(System.IntPtr l) {
        try {
            ResourceMgr ret = ResourceMgr.GetInstance();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// A static call has no receiver, so the tick is read from slot 1 rather than slot 2.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SyncTickS_s(System.IntPtr l) {
        try {
            float tick;
            SLua.LuaObject.checkType(l, 1, out tick);
            ResourceMgr.SyncTickS(tick);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Getter for a static field: it reads no receiver and returns true plus the field's current
    /// value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_s_ticktick(System.IntPtr l) {
        try {
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ResourceMgr.s_ticktick);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads the new float from slot 2 even though no receiver is checked, so slot 1 is left
    /// unread.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_s_ticktick(System.IntPtr l) {
        try {
            float value;
            SLua.LuaObject.checkType(l, 2, out value);
            ResourceMgr.s_ticktick = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The instance field accessors from here down share one shape: checkSelf on slot 1, then true
    /// plus the value for a getter, or the new value read from slot 2 for a setter.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_execute_all_async_request_now(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_execute_all_async_request_now);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The field is assigned directly, so no ResourceMgr method runs when Lua changes it.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_execute_all_async_request_now(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            bool value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_execute_all_async_request_now = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Returns true and the current boolean field value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_load_pvr_bundle(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_load_pvr_bundle);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads a boolean from slot 2 and stores it straight into the field.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_load_pvr_bundle(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            bool value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_load_pvr_bundle = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Returns true and the current float field value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_unload_resource_dict_time(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_unload_resource_dict_time);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads a float from slot 2 and stores it directly; the value is not range-checked here.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_unload_resource_dict_time(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            float value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_unload_resource_dict_time = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Returns true and the current float field value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_unload_unused_asset_time(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_unload_unused_asset_time);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads a float from slot 2 and stores it directly, without range checks.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_unload_unused_asset_time(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            float value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_unload_unused_asset_time = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Returns true and the current integer field value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_unload_unused_asset_count(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_unload_unused_asset_count);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads an integer from slot 2 and stores it directly; zero or negative values are not
    /// rejected here.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_unload_unused_asset_count(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            int value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_unload_unused_asset_count = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Returns true and the current integer field value.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_instatiate_number_per_frame(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_instatiate_number_per_frame);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads an integer from slot 2 and assigns it without validation.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_instatiate_number_per_frame(System.IntPtr l) {
        try {
            ResourceMgr self = (ResourceMgr)SLua.LuaObject.checkSelf(l);
            int value;
            SLua.LuaObject.checkType(l, 2, out value);
            self.m_instatiate_number_per_frame = value;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Builds the Lua-side ResourceMgr type; until this runs on a state, none of the wrappers above
    /// are reachable from that state's scripts.
    /// </summary>
    public static void reg(System.IntPtr l) {
        // Opens the Lua type table named ResourceMgr; every addMember call below adds to it, so
        // this call must come first.
        SLua.LuaObject.getTypeTable(l, "ResourceMgr");
        // Method wrappers are passed without an explicit name, unlike the field accessors
        // registered further down.
        SLua.LuaObject.addMember(l, getAssetbundlePath);
        SLua.LuaObject.addMember(l, HasAsset);
        SLua.LuaObject.addMember(l, AddDLCFileToList);
        SLua.LuaObject.addMember(l, SetObbPath);
        SLua.LuaObject.addMember(l, SetDLCPath);
        SLua.LuaObject.addMember(l, InitUnity3dPath);
        SLua.LuaObject.addMember(l, AppendOperationBundleDict);
        SLua.LuaObject.addMember(l, OpenShareAssetBundle);
        SLua.LuaObject.addMember(l, CacheAssetBundle);
        SLua.LuaObject.addMember(l, CacheAsset);
        SLua.LuaObject.addMember(l, CacheAssetAsync);
        SLua.LuaObject.addMember(l, RemoveAssetPathDict);
        SLua.LuaObject.addMember(l, UnloadAssetBundle);
        SLua.LuaObject.addMember(l, LoadFromResources);
        SLua.LuaObject.addMember(l, Load);
        SLua.LuaObject.addMember(l, LoadByType);
        SLua.LuaObject.addMember(l, LoadAsync);
        SLua.LuaObject.addMember(l, Instantiate);
        SLua.LuaObject.addMember(l, InstantiateAsync);
        SLua.LuaObject.addMember(l, InstantiateAsyncSlowly);
        SLua.LuaObject.addMember(l, InstantiateOnePerFrame);
        SLua.LuaObject.addMember(l, Destroy);
        SLua.LuaObject.addMember(l, ReplaceTexture);
        SLua.LuaObject.addMember(l, ReplaceTextureAsync);
        SLua.LuaObject.addMember(l, ReplaceExternalTexture);
        SLua.LuaObject.addMember(l, LoadAllShader);
        SLua.LuaObject.addMember(l, LoadExtraDebugAudioFile);
        // GetInstance_s and SyncTickS_s are the only method wrappers that never call checkSelf.
        SLua.LuaObject.addMember(l, GetInstance_s);
        SLua.LuaObject.addMember(l, SyncTickS_s);
        // Field accessors are registered under explicit names with a getter and a setter. The
        // final flag is false only here, for the one static field whose accessors read no
        // receiver, and true for each instance field below.
        SLua.LuaObject.addMember(l, "s_ticktick", get_s_ticktick, set_s_ticktick, false);
        SLua.LuaObject.addMember(l, "m_execute_all_async_request_now", get_m_execute_all_async_request_now, set_m_execute_all_async_request_now, true);
        SLua.LuaObject.addMember(l, "m_load_pvr_bundle", get_m_load_pvr_bundle, set_m_load_pvr_bundle, true);
        SLua.LuaObject.addMember(l, "m_unload_resource_dict_time", get_m_unload_resource_dict_time, set_m_unload_resource_dict_time, true);
        SLua.LuaObject.addMember(l, "m_unload_unused_asset_time", get_m_unload_unused_asset_time, set_m_unload_unused_asset_time, true);
        SLua.LuaObject.addMember(l, "m_unload_unused_asset_count", get_m_unload_unused_asset_count, set_m_unload_unused_asset_count, true);
        SLua.LuaObject.addMember(l, "m_instatiate_number_per_frame", get_m_instatiate_number_per_frame, set_m_instatiate_number_per_frame, true);
        // Closes the sequence opened by getTypeTable, naming ResourceMgr as the type and
        // UnityEngine.MonoBehaviour as its parent; null is passed where a constructor function
        // could go.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(ResourceMgr), typeof(UnityEngine.MonoBehaviour));
    }
}
