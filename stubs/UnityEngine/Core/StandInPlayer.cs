// Stand-in for Unity's player loop (not Unity): the host sets it up and drives frames through it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
namespace UnityEngine
{
    public static class StandInPlayer
    {
        internal enum Phase { Start, Fixed, Update, EndOfFrame }
        internal class Invocation { public string name; public float at, rate; }

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static readonly Stopwatch s_clock = Stopwatch.StartNew();
        /// <summary>
        /// Game time moves by this fixed step every frame, while in Unity deltaTime follows the
        /// real time between frames.
        /// </summary>
        public const float FrameStep = 1f / 30f;

        public static void Setup(string persistentDataPath, string streamingAssetsPath)
        {
            Directory.CreateDirectory(persistentDataPath);
            Application.s_persistent = persistentDataPath;
            Application.s_streaming = streamingAssetsPath;
            Application.s_data = Path.GetDirectoryName(Path.GetFullPath(streamingAssetsPath).TrimEnd('/'));
            PlayerPrefs.Load();
        }

        public static IList<GameObject> Roots
        {
            get { var l = new List<GameObject>(); foreach (var g in s_objects) if (!g.m_destroyed && g.transform.m_parent == null) l.Add(g); return l; }
        }
        internal static GameObject[] AllObjects() { return s_objects.FindAll(g => !g.m_destroyed).ToArray(); }
        internal static void Register(GameObject go)
        {
            if (go.m_asset || go.m_registered) return;
            go.m_registered = true;
            s_objects.Add(go);
            foreach (var c in go.transform.m_children) Register(c.gameObject);
        }
        internal static void Track(MonoBehaviour mb) { if (!mb.m_tracked) { mb.m_tracked = true; s_behaviours.Add(mb); } }

        internal static void MarkDestroy(Object o, float t) { s_pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }

        public static void RunFrame()
        {
            Time.Advance(FrameStep);
            var mbs = s_behaviours.ToArray();
            foreach (var mb in mbs)
                if (Live(mb) && mb.m_onEnabled && !mb.m_started) { mb.m_started = true; Call(mb, "Start", null); }
            // FixedUpdate runs exactly once per frame in this stub, while Unity calls it zero or
            // more times per frame to keep pace with Time.fixedDeltaTime.
            foreach (var mb in mbs) if (Live(mb) && mb.m_started && mb.m_onEnabled) Call(mb, "FixedUpdate", null);
            Resume(mbs, Phase.Fixed);
            Physics.Step();
            foreach (var mb in mbs) if (Live(mb) && mb.m_started && mb.m_onEnabled) Call(mb, "Update", null);
            foreach (var mb in mbs) RunInvokes(mb);
            Resume(mbs, Phase.Update);
            NavMeshAgent.Step();
            foreach (var mb in mbs) if (Live(mb) && mb.m_started && mb.m_onEnabled) Call(mb, "LateUpdate", null);
            Resume(s_behaviours.ToArray(), Phase.EndOfFrame);
            var due = s_pendingDestroy.FindAll(p => p.Value <= Time.time);
            s_pendingDestroy.RemoveAll(p => p.Value <= Time.time);
            foreach (var p in due) if (p.Key) p.Key.DestroyNow();
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
            s_objects.RemoveAll(g => g.m_destroyed);
            if (s_level != null) LoadPendingLevel();
            Input.EndFrame();
        }
        static string s_level;
        static AsyncOperation s_levelOp;
        /// <summary>Called after a level load destroyed the old scene, with the level name, so the host can build what that scene holds.</summary>
        public static event Action<string> LevelLoaded;
        internal static AsyncOperation RequestLevel(string name)
        {
            s_level = name;
            return s_levelOp = new AsyncOperation { m_done = false };
        }
        static void LoadPendingLevel()
        {
            string name = s_level;
            s_level = null;
            foreach (var go in Roots) if (!go.m_keep) go.DestroyNow();
            Application.loadedLevelName = name;
            s_levelOp.m_done = true;
            if (LevelLoaded != null) LevelLoaded(name);
        }
        static bool Live(MonoBehaviour mb) { return !mb.m_destroyed; }
        static void Resume(MonoBehaviour[] mbs, Phase phase)
        {
            foreach (var mb in mbs)
                foreach (var c in mb.m_routines.ToArray())
                    if (!mb.m_destroyed && c.Ready(phase)) c.Step(phase);
        }
        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (var i in mb.m_invokes.ToArray())
            {
                if (mb.m_destroyed || i.at > Time.time || !mb.m_invokes.Contains(i)) continue;
                if (i.rate >= 0f) i.at += Mathf.Max(i.rate, FrameStep * 0.5f); else mb.m_invokes.Remove(i);
                Call(mb, i.name, null);
            }
        }

        public static void Quit()
        {
            foreach (var mb in s_behaviours.ToArray()) if (!mb.m_destroyed) Call(mb, "OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
        public static void Pause(bool paused)
        {
            foreach (var mb in s_behaviours.ToArray()) if (!mb.m_destroyed) Call(mb, "OnApplicationPause", paused);
        }

        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo Method(Type t, string name, int args)
        {
            string key = t.FullName + "." + name + "/" + args;
            MethodInfo m;
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out m)) return m;
                for (Type b = t; b != null && m == null && b != typeof(MonoBehaviour); b = b.BaseType)
                    foreach (var mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
                s_methods[key] = m;
            }
            return m;
        }
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            if (mb == null || mb.m_destroyed) return false;
            MethodInfo m = arg != null ? Method(mb.GetType(), name, 1) : null;
            if (m == null) m = Method(mb.GetType(), name, 0);
            if (m == null) return false;
            var ps = m.GetParameters();
            try
            {
                object r = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                if (r is System.Collections.IEnumerator) mb.StartCoroutine((System.Collections.IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            Type t;
            lock (s_types)
            {
                if (s_types.TryGetValue(name, out t)) return t;
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
                    foreach (var x in ts) if (x != null && (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
                    if (t != null) break;
                }
                s_types[name] = t;
            }
            return t;
        }
    }
}
