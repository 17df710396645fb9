// Stand-in for the Unity player loop: frame stepping, messages, coroutines, destruction and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static readonly List<(Object obj, float time)> _destroyQueue = new List<(Object, float)>();
        private static readonly List<Action> _endOfFrame = new List<Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        public static float DeltaTime = 1f / 60f;

        public static void Reset(string persistentDataPath, string streamingAssetsPath, string dataPath, int seed)
        {
            foreach (var go in _roots.ToList()) DestroyNow(go);
            _roots.Clear();
            _destroyQueue.Clear();
            _endOfFrame.Clear();
            Time.Reset();
            Random.InitState(seed);
            Application.Reset(persistentDataPath, streamingAssetsPath, dataPath);
            PlayerPrefs.Reload();
            Resources.Reset();
            SceneManagement.SceneManager.Reset();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / DeltaTime);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Time.BeginFrame(DeltaTime);
            var behaviours = Live().ToList();
            foreach (var b in behaviours.Where(b => !b._started && b.isActiveAndEnabled))
            {
                b._started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b._started && b.isActiveAndEnabled)) Call(b, "Update");
            foreach (var m in behaviours.OfType<MonoBehaviour>()) TickMono(m);
            foreach (var b in behaviours.Where(b => b._started && b.isActiveAndEnabled)) Call(b, "LateUpdate");
            var eof = _endOfFrame.ToList();
            _endOfFrame.Clear();
            foreach (var a in eof) a();
            SceneManagement.SceneManager.Tick();
            foreach (var d in _destroyQueue.Where(d => d.time <= Time.time).ToList())
            {
                _destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }

        private static IEnumerable<Behaviour> Live() =>
            AllObjects().SelectMany(g => g._components.OfType<Behaviour>()).Where(b => b && b._awoken);

        internal static IEnumerable<GameObject> AllObjects() =>
            _roots.ToList().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject);

        internal static void AddRoot(GameObject go)
        {
            if (!_roots.Contains(go)) _roots.Add(go);
        }
        internal static void RemoveRoot(GameObject go) => _roots.Remove(go);

        internal static void UnloadScene()
        {
            foreach (var go in _roots.Where(r => !r._dontDestroy).ToList()) DestroyNow(go);
        }

        // Messages --------------------------------------------------------------------------
        internal static object Call(object target, string method, params object[] args)
        {
            var type = target.GetType();
            if (!_methods.TryGetValue((type, method), out var mi))
            {
                for (var t = type; t != null && mi == null; t = t.BaseType)
                    mi = t.GetMethods(Flags | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                _methods[(type, method)] = mi;
            }
            if (mi == null) return null;
            try
            {
                var result = mi.Invoke(target, args);
                // Here any message whose method returns an IEnumerator, Awake and Update included,
                // is started as a coroutine; Unity does this only for some messages, such as
                // Start.
                if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
                return result;
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                return null;
            }
        }

        public static void SendToAll(string method, params object[] args)
        {
            foreach (var b in Live().Where(b => b.isActiveAndEnabled).ToList()) Call(b, method, args);
        }

        internal static void Awaken(Behaviour b)
        {
            if (b._awoken || !b.gameObject.activeInHierarchy) return;
            b._awoken = true;
            Call(b, "Awake");
            if (b && b._enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var b in go._components.OfType<Behaviour>().ToList())
            {
                if (active)
                {
                    if (!b._awoken) Awaken(b);
                    else if (b._enabled) Call(b, "OnEnable");
                }
                else if (b._awoken && b._enabled)
                {
                    if (b is MonoBehaviour m) m.StopAllCoroutines();
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject._activeSelf) ActiveChanged(child.gameObject, active);
        }

        // Destruction -----------------------------------------------------------------------
        internal static void Destroy(Object obj, float t)
        {
            if (obj) _destroyQueue.Add((obj, Time.time + t));
        }

        public static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                foreach (var t in go.transform.SelfAndDescendants().Reverse().ToList())
                    foreach (var c in t.gameObject._components.ToList()) Kill(c);
                foreach (var t in go.transform.SelfAndDescendants().ToList()) t.gameObject._destroyed = true;
                go.transform.DetachForDestroy();
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c)
            {
                if (c is Behaviour b && b._awoken && b._enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Kill(c);
                c.gameObject._components.Remove(c);
            }
            else
            {
                Call(obj, "OnDestroy");
                obj._destroyed = true;
            }
        }

        private static void Kill(Component c)
        {
            if (c is MonoBehaviour m) { m.StopAllCoroutines(); m._invokes.Clear(); }
            if (c is Behaviour b && b._awoken) Call(b, "OnDestroy");
            c._destroyed = true;
        }

        // Coroutines ------------------------------------------------------------------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            owner._coroutines.Add(co);
            co.Advance();
            return co;
        }

        private static void TickMono(MonoBehaviour m)
        {
            if (!m || !m.gameObject.activeInHierarchy) return;
            foreach (var co in m._coroutines.ToList()) if (co.Ready()) co.Advance();
            foreach (var inv in m._invokes.Where(i => i.time <= Time.time).ToList())
            {
                m._invokes.Remove(inv);
                if (inv.repeat >= 0) m._invokes.Add((inv.method, Time.time + inv.repeat, inv.repeat));
                Call(m, inv.method);
            }
        }

        internal static void AtEndOfFrame(Action a) => _endOfFrame.Add(a);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour _owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private Func<bool> _wait;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            Done = true;
            _owner._coroutines.Remove(this);
        }

        internal bool Ready() => !Done && (_wait == null || _wait());

        internal void Advance()
        {
            _wait = null;
            while (!Done && _stack.Count > 0)
            {
                bool moved;
                try { moved = _stack.Peek().MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
                if (!moved) { _stack.Pop(); continue; }
                object y = _stack.Peek().Current;
                switch (y)
                {
                    case null: { int frame = Time.frameCount; _wait = () => Time.frameCount > frame; return; }
                    case WaitForSeconds w: { float until = Time.time + w.Seconds; _wait = () => Time.time >= until; return; }
                    case WaitForEndOfFrame _:
                        _wait = () => false;
                        EngineHost.AtEndOfFrame(() => { if (!Done) Advance(); });
                        return;
                    case Coroutine c: _wait = () => c.Done; return;
                    case AsyncOperation op: _wait = () => op.isDone; return;
                    case IEnumerator e: _stack.Push(e); continue;
                    default: { int frame = Time.frameCount; _wait = () => Time.frameCount > frame; return; }
                }
            }
            if (_stack.Count == 0) Stop();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete()
        {
            progress = 1f;
            isDone = true;
        }
    }

    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldStays, Action<GameObject> place = null)
        {
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            var cloneGo = CloneTree(srcGo, map);
            cloneGo.name = srcGo.name + "(Clone)";
            cloneGo._activeSelf = false;
            if (parent != null) cloneGo.transform.SetParent(parent, worldStays);
            foreach (var pair in map.ToList())
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
            place?.Invoke(cloneGo);
            cloneGo._activeSelf = srcGo._activeSelf;
            if (cloneGo.activeInHierarchy) EngineHost.ActiveChanged(cloneGo, true);
            return original is GameObject ? cloneGo : (Object)map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true, src.transform is RectTransform);
            go._activeSelf = src._activeSelf;
            go.tag = src.tag;
            map[src] = go;
            var st = src.transform;
            var t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr && t is RectTransform r)
            {
                r.anchoredPosition = sr.anchoredPosition; r.sizeDelta = sr.sizeDelta;
            }
            foreach (var c in src._components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                if (c is Behaviour b) ((Behaviour)copy)._enabled = b._enabled;
                map[c] = copy;
            }
            foreach (Transform child in st)
            {
                CloneTree(child.gameObject, map).transform.SetParent(t, false);
            }
            return go;
        }

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            // Walks only types outside the assembly that holds Object, so fields of the stubbed
            // engine components are never copied, whereas Unity's Instantiate copies their state
            // too; CloneTree carries over by hand only position, rotation, scale,
            // anchoredPosition, sizeDelta and the tag.
            for (var t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(EngineHost.Flags | BindingFlags.DeclaredOnly)) yield return f;
        }

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType()).Where(IsSerialized))
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array arr:
                    {
                        var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                        for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map), i);
                        return copy;
                    }
                case IList list when v.GetType().IsGenericType:
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) copy.Add(CopyValue(e, map));
                        return copy;
                    }
            }
            var type = v.GetType();
            // A value of a class type without [Serializable] is passed over as the same reference,
            // so the clone and the original share it; Unity does not serialize such a field, and
            // its clone keeps what its own constructor set.
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || !type.IsDefined(typeof(SerializableAttribute), false)) return v;
            var obj = Activator.CreateInstance(type, true);
            CopyFields(v, obj, map);
            return obj;
        }
    }
}
