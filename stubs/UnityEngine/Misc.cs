// Stand-in for the Unity engine (no rendering): AndroidJavaClass over C# classes, SceneManager, and types named only by the Lua bind lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

    // Java classes are C# classes of the same full name (nested: '$'); methods match by name and argument count,
    // numeric arguments are converted. Off-device, a missing class throws AndroidJavaException.
    public class AndroidJavaObject : IDisposable
    {
        internal Type m_type;
        internal object m_obj;
        internal AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args) { m_type = Find(className); m_obj = Invoke(m_type, null, null, args); }
        public void Call(string methodName, params object[] args) => Invoke(m_type, m_obj, methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(Invoke(m_type, m_obj, methodName, args));
        /// <summary>
        /// Dispose does nothing in this stub, while Unity's releases the underlying Java object
        /// reference.
        /// </summary>
        public void Dispose() { }

        internal static Type Find(string className)
        {
            var n = className.Replace('$', '+');
            return Engine.FindType(t => t.FullName == n) ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        internal static T Result<T>(object r) => r == null ? default : r is T t ? t : (T)Convert.ChangeType(r, typeof(T), CultureInfo.InvariantCulture);

        // name null: the constructor.
        internal static object Invoke(Type type, object target, string name, object[] args)
        {
            args = args ?? new object[0];
            var flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            IEnumerable<MethodBase> ms = name == null ? type.GetConstructors() : type.GetMethods(flags).Where(m => m.Name == name);
            foreach (var m in ms)
            {
                var ps = m.GetParameters();
                if (ps.Length != args.Length) continue;
                var conv = new object[args.Length];
                int i = 0;
                while (i < args.Length && Conv(args[i], ps[i].ParameterType, out conv[i])) i++;
                if (i < args.Length) continue;
                try { return m is ConstructorInfo c ? c.Invoke(conv) : m.Invoke(target, conv); }
                catch (TargetInvocationException e) { Engine.Rethrow(e); }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + type.FullName + "." + (name ?? "<init>"));
        }

        static bool Conv(object a, Type p, out object r)
        {
            r = a;
            if (a == null) return !p.IsValueType;
            if (p.IsInstanceOfType(a)) return true;
            try { r = System.Convert.ChangeType(a, p, CultureInfo.InvariantCulture); return true; } catch { return false; }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { m_type = Find(className); }
        public void CallStatic(string methodName, params object[] args) => Invoke(m_type, null, methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Invoke(m_type, null, methodName, args));
    }

    // Named only by the Lua bind lists.
    public class Motion : Object { }
    public class AnimationClip : Motion { }
    public class Animation : Behaviour { }
    public class TrackedReference { }
    public class AnimationState : TrackedReference { }
    /// <summary>
    /// RectTransformUtility is empty in this stub, while Unity's offers static helpers such as
    /// ScreenPointToLocalPointInRectangle.
    /// </summary>
    public static class RectTransformUtility { }
    public class CanvasGroup : Behaviour { }
    public class CanvasRenderer : Component { }
    public class Event { }
    /// <summary>
    /// RenderingPath and DepthTextureMode define no values here, while Unity's define values such
    /// as Forward and Depth.
    /// </summary>
    public enum RenderingPath { }
    [Flags] public enum DepthTextureMode { }
}

namespace UnityEngine.Sprites { public static class DataUtility { } }

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All)] public class PreserveAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scene has only a name in this stub, while Unity's struct also has members such as
    /// buildIndex, path and isLoaded.
    /// </summary>
    public struct Scene { public string name { get; internal set; } }

    public class SceneManager
    {
        static string s_active = "";
        // Names of the scenes loaded so far, in order.
        public static readonly List<string> loadedSceneNames = new List<string>();
        public static Scene GetActiveScene() => new Scene { name = s_active };
        // Takes effect at the end of the next (or current) Engine.Step: every root object not kept by DontDestroyOnLoad is destroyed.
        public static void LoadScene(string sceneName) => Engine.loads.Add(sceneName);
        internal static void Loaded(string n) { s_active = n; loadedSceneNames.Add(n); }
        internal static void Reset() { s_active = ""; loadedSceneNames.Clear(); }
    }
}
