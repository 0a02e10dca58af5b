// Stand-in only, not a Unity API: the host's side of the engine stand-in. A scene load, the
// Inspector and the player loop are Unity's part; here the host builds objects, sets their
// serialized fields with Set, and runs frames with Frame. Reset clears the whole stand-in state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>One frame: advances Time, runs Start, FixedUpdate and Update, then due Invoke and Destroy calls.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var mb in live)
                if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate runs exactly once per Frame, with that frame's deltaTime, just before
            // Update. Unity runs it on its own fixed timestep, so it can run zero or several times
            // in one frame.
            foreach (var mb in live)
                if (Running(mb) && mb.started) Call(mb, "FixedUpdate");
            foreach (var mb in live)
                if (Running(mb) && mb.started) Call(mb, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
            {
                invokes.Remove(due);
                if (!due.target.destroyed) Call(due.target, due.method);
            }
            foreach (var due in destroys.Where(d => d.time <= Time.time).ToArray())
            {
                destroys.Remove(due);
                DestroyNow(due.target);
            }
            Input.EndFrame();
        }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        /// <summary>Sets a field as the Inspector would, private [SerializeField] ones included.</summary>
        public static void Set(object target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, Members);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + field);
        }

        /// <summary>A prefab asset: in no scene, so it gets no messages; Instantiate makes live copies.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            var go = new GameObject(name, components.Where(t => typeof(Transform).IsAssignableFrom(t)).ToArray());
            go.asset = true;
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) go.AddComponent(type);
            return go;
        }

        /// <summary>Destroys every object and clears time, input, logs, PlayerPrefs (in memory) and the platform.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            Time.time = Time.deltaTime = 0;
            Input.EndFrame();
            Debug.history.Clear();
            PlayerPrefs.DeleteAll();
            Application.platform = RuntimePlatform.LinuxEditor;
            SceneManagement.SceneManager.active = "";
        }

        static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            if (!methods.TryGetValue((mb.GetType(), name), out var method))
            {
                for (var t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(mb.GetType(), name)] = method;
            }
            if (method == null) return;
            // An exception thrown by a script message is rethrown here with its original stack
            // trace, so it stops the whole Frame. Unity logs such an exception and carries on
            // sending messages to the other scripts.
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awake)
            {
                mb.awake = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>Sends the messages of an object and its active children becoming active or inactive.</summary>
        internal static void Activate(GameObject go, bool on)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.destroyed) return;
                if (on) Wake(mb);
                else if (mb.awake && mb.enabled) Call(mb, "OnDisable");
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.active) Activate(child.gameObject, on);
        }

        internal static void InvokeLater(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.time + delay));
        }

        internal static void DestroyLater(Object target, float delay)
        {
            destroys.Add((target, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                DestroyTree(go, go.activeInHierarchy);
            }
            else if (obj is Component c)
            {
                Retire(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go, bool wasActive)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject, wasActive && child.gameObject.active);
            foreach (var c in go.components.ToArray()) Retire(c, wasActive);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Retire(Component c, bool wasActive)
        {
            if (c is MonoBehaviour mb && mb.awake && !mb.destroyed)
            {
                if (wasActive && mb.enabled) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        /// <summary>Instantiate: copies the object's tree and the serialized fields, pointing references inside the tree at the copies.</summary>
        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            root.transform.position = position;
            root.transform.rotation = rotation;
            root.active = source.active;
            if (root.activeInHierarchy) Activate(root, true);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform.GetType());
            go.active = false;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform);
                childCopy.active = child.gameObject.active;
            }
            var from = source.transform;
            var to = go.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.sizeDelta = rf.sizeDelta;
                rt.anchoredPosition = rf.anchoredPosition;
            }
            return go;
        }

        static void CopyFields(Component from, Object to, Dictionary<Object, Object> map)
        {
            // Each field gets the same reference or value that the original holds. Only Object
            // references and arrays of Object are pointed at the copies, so a List, another kind
            // of array or a serializable class instance is shared between original and clone.
            // Unity's Instantiate gives the clone its own copies of these and remaps Object
            // references inside lists too.
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Members))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
                return result;
            }
            return value;
        }
    }
}
