// Stand-in for the Unity engine (headless, no rendering): the host's side of the engine.
// The host registers the scenes of the build list, loads one and runs frames; the engine calls the
// scripts' Awake, Start, Update and coroutines, and serializes and clones fields as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        internal static int activeScene = -1, pendingScene = -1;
        static bool building;
        static int tick;

        /// <summary>Exceptions thrown by scripts that the engine ran; Unity logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static float FrameStep = 1 / 60f;

        public static void AddScene(string name, Action build) => buildList.Add((name, build));

        /// <summary>Ends the run: every object goes, kept ones too, and the build list is emptied. PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (var go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); coroutines.Clear(); toDestroy.Clear(); buildList.Clear(); Exceptions.Clear();
            Camera.all.Clear();
            activeScene = pendingScene = -1;
            Time.time = 0;
            Input.Reset();
        }

        /// <summary>A new object that is an asset (a prefab): out of every scene, it never runs; Instantiate copies it.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { asset = true };
            roots.Remove(go);
            return go;
        }

        public static void Frame()
        {
            Time.deltaTime = FrameStep;
            Time.time += FrameStep;
            for (int round = 0; round < 10; round++)
            {
                var toStart = Behaviours().OfType<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList();
                if (toStart.Count == 0) break;
                foreach (var b in toStart)
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    if (Invoke(b, "Start", null) is IEnumerator routine) StartCoroutine(b, routine);
                }
            }
            // Each active, enabled behaviour gets only Update here, once its Start has run.
            // LateUpdate, FixedUpdate, OnEnable, OnDisable and OnDestroy are never sent by this
            // engine, while Unity sends all of them.
            foreach (var b in Behaviours().ToList())
            {
                if (!b.isActiveAndEnabled) continue;
                if (b is MonoBehaviour m && m.started) Invoke(m, "Update", null);
                else if (b is Animator animator) animator.Advance(Time.deltaTime);
            }
            Resume(c => !(c.waitFor is WaitForEndOfFrame) && Time.time >= c.resumeAt);
            Resume(c => c.waitFor is WaitForEndOfFrame);
            Input.EndFrame();
            DestroyQueued();
            if (pendingScene >= 0) LoadPendingScene();
        }

        /// <summary>Runs frames for the given game time.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - FrameStep / 2;
            while (Time.time < end) Frame();
        }

        /// <summary>Runs frames until the condition holds; false if it did not within the given game time.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            float end = Time.time + seconds;
            while (!condition()) { if (Time.time >= end) return false; Frame(); }
            return true;
        }

        static void LoadPendingScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in roots.Where(r => !r.kept).ToList()) DestroyNow(go);
            activeScene = index;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            foreach (var go in roots.ToList()) AwakeIn(go);
            DestroyQueued();
        }

        internal static IEnumerable<GameObject> AllActive()
        {
            var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (go.destroyed || !go.activeSelfValue) continue;
                yield return go;
                for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push(go.transform.children[i].gameObject);
            }
        }

        static IEnumerable<Behaviour> Behaviours() => AllActive().ToList().SelectMany(go => go.components.OfType<Behaviour>().ToList());

        internal static void AwakeIn(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var g in Subtree(go).Where(g => g.activeInHierarchy).ToList())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken && !b.destroyed && g.activeInHierarchy) { b.awoken = true; Invoke(b, "Awake", null); }
        }

        /// <summary>An object that went inactive in the hierarchy loses its coroutines; one that became active wakes.</summary>
        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (wasActive && !go.activeInHierarchy) StopCoroutinesIn(go);
            if (!wasActive && go.activeInHierarchy) AwakeIn(go);
        }

        static IEnumerable<GameObject> Subtree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        // Messages: the named method of any visibility, with the value when it takes one.
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static object Invoke(MonoBehaviour target, string name, object value)
        {
            var method = FindMethod(target.GetType(), name);
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e);
        }

        // Coroutines.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more || c.stopped) { Stop(c); return; }
            c.waitFor = c.routine.Current;
            c.yieldTick = tick;
            // Only WaitForSeconds and WaitForEndOfFrame are told apart. A yielded Coroutine or
            // IEnumerator just waits one frame here, whereas Unity waits until that nested routine
            // has finished.
            c.resumeAt = c.waitFor is WaitForSeconds w ? Time.time + w.seconds : Time.time + FrameStep / 2;
        }

        static void Resume(Func<Coroutine, bool> due)
        {
            tick++;
            foreach (var c in coroutines.ToList())
            {
                if (c.stopped) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Stop(c); continue; }
                if (c.yieldTick < tick && due(c)) Step(c);
            }
        }

        static void Stop(Coroutine c)
        {
            c.stopped = true;
            coroutines.Remove(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName = null)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && (methodName == null || c.methodName == methodName)).ToList()) Stop(c);
        }

        internal static void StopCoroutinesIn(GameObject go)
        {
            var owners = new HashSet<GameObject>(Subtree(go));
            foreach (var c in coroutines.Where(c => owners.Contains(c.owner.gameObject)).ToList()) Stop(c);
        }

        // Destroying: at the end of the frame.
        internal static void QueueDestroy(Object o) { if (o != null) toDestroy.Add(o); }

        static void DestroyQueued()
        {
            var queued = toDestroy.ToList();
            toDestroy.Clear();
            foreach (var o in queued)
            {
                // A Transform is taken off its object like any other component, with no error.
                // Unity refuses to destroy a Transform and logs an error instead.
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); if (c is MonoBehaviour m) StopCoroutines(m); }
                else o.destroyed = true;
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            StopCoroutinesIn(go);
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            roots.Remove(go);
            foreach (var g in Subtree(go).ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) { c.destroyed = true; if (c is Camera cam) Camera.all.Remove(cam); }
            }
        }

        // Serialization: public and [SerializeField] fields.
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] SerializedFields(Type type)
        {
            if (fields.TryGetValue(type, out var found)) return found;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))));
            return fields[type] = list.ToArray();
        }

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace?.StartsWith("System") != true;

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>Gives null serialized fields what Unity's serializer gives them: "", an empty list, a filled instance.</summary>
        internal static void FillDefaults(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                var value = f.GetValue(target);
                if (value == null)
                {
                    if (f.FieldType == typeof(string)) f.SetValue(target, "");
                    else if (IsList(f.FieldType) || IsSerializableClass(f.FieldType)) f.SetValue(target, value = Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType.IsArray) f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                if (value != null && IsSerializableClass(f.FieldType)) FillDefaults(value, depth + 1);
            }
        }

        // Instantiate: the hierarchy with its components; serialized values are copied deeply, and
        // references into the cloned hierarchy point to the clones.
        internal static GameObject Clone(GameObject source, Dictionary<object, object> map, Transform parent, bool worldPositionStays)
        {
            var clone = CloneObjects(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var f in SerializedFields(from.GetType())) f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
            clone.asset = true;
            clone.transform.localPosition = parent == null || worldPositionStays ? source.transform.position : source.transform.localPosition;
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            clone.asset = false;
            if (parent == null) { roots.Add(clone); AwakeIn(clone); }
            return clone;
        }

        static GameObject CloneObjects(GameObject source, Dictionary<object, object> map)
        {
            var go = Prefab(source.name);
            go.asset = false;
            go.tag = source.tag;
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            map[source.transform] = go.transform;
            var t = (RectTransform)go.transform;
            t.localPosition = source.transform.localPosition;
            t.localScale = source.transform.localScale;
            t.rotation = source.transform.rotation;
            t.sizeDelta = ((RectTransform)source.transform).sizeDelta;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                if (copy is Camera camera) Camera.all.Add(camera);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childClone = CloneObjects(child.gameObject, map);
                childClone.transform.parentTransform = t;
                t.children.Add(childClone.transform);
            }
            return go;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
            var type = value.GetType();
            if (IsList(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(CopyValue(item, map));
                return list;
            }
            if (type.IsArray)
            {
                var array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(array.GetValue(i), map), i);
                return array;
            }
            // A public field whose type Unity does not serialize, such as a Dictionary or a class
            // without [Serializable], still gets the original's reference here, so source and
            // clone share one instance. Unity instead leaves such a field as the clone's own field
            // initializer sets it.
            if (!IsSerializableClass(type)) return value;
            var copy = Activator.CreateInstance(type);
            foreach (var f in SerializedFields(type)) f.SetValue(copy, CopyValue(f.GetValue(value), map));
            return copy;
        }
    }
}
