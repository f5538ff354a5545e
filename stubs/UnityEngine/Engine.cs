// Stand-in for Unity's player loop: messages by name, waking, coroutines, Invoke, destroying,
// cloning and scene loads. The host drives it with Frame, Run, Quit and Reset.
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
        public const float FrameTime = 0.02f;

        internal static List<GameObject> allObjects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static string activeScene = "";
        internal static int frameCount;
        static bool building, cloning;
        static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Exceptions thrown by scripts; each is also written out, and the frame goes on, as in Unity.
        /// </summary>
        public static List<Exception> errors = new List<Exception>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal static bool IsAwakeTime(GameObject go)
        {
            return !building && !cloning && go.activeInHierarchy;
        }

        /// <summary>
        /// Calls the named message on a behaviour: its own method or an inherited one, public or
        /// private, with or without the argument.
        /// </summary>
        internal static void Send(Behaviour b, string message, object arg = null)
        {
            string key = b.GetType().FullName + "." + message;
            MethodInfo method;
            if (!methodCache.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); method == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                methodCache[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void WakeComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>
        /// An object that became active: per component Awake (once) then OnEnable, then its active
        /// children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                WakeComponent(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
            }
        }

        /// <summary>
        /// An object that became inactive: OnDisable, and its coroutines end.
        /// </summary>
        internal static void Sleep(GameObject go)
        {
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true))
            {
                if (b.awoken && b.enabled && IsActiveBefore(b.gameObject, go)) Send(b, "OnDisable");
            }
            foreach (Coroutine c in coroutines)
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
            }
        }

        static bool IsActiveBefore(GameObject child, GameObject top)
        {
            for (Transform t = child.transform; t != null; t = t.parent)
            {
                if (t.gameObject != top && !t.gameObject.activeSelf) return false;
                if (t.gameObject == top) return true;
            }
            return true;
        }

        /// <summary>
        /// Resumes a coroutine until its next yield.
        /// </summary>
        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.clock + (wait != null ? wait.seconds : 0) - 1e-6;
            c.resumeFrame = frameCount + 1;
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Sleep(go);
                foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true))
                {
                    if (b.awoken) Send(b, "OnDestroy");
                }
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                {
                    t.gameObject.destroyed = true;
                    allObjects.Remove(t.gameObject);
                    foreach (Component c in t.gameObject.components)
                    {
                        c.destroyed = true;
                        if (c is Behaviour) behaviours.Remove((Behaviour)c);
                    }
                }
                go.transform.SetParent(null);
                return;
            }
            Component component = (Component)obj;
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && behaviour.awoken)
            {
                if (behaviour.enabled && component.gameObject.activeInHierarchy) Send(behaviour, "OnDisable");
                Send(behaviour, "OnDestroy");
                behaviours.Remove(behaviour);
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        internal static T Clone<T>(T original, Transform parent, Pose? pose) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            cloning = true;
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (pose.HasValue)
            {
                copy.transform.position = pose.Value.position;
                copy.transform.rotation = pose.Value.rotation;
            }
            else if (parent == null)
            {
                copy.transform.position = source.transform.position;
                copy.transform.rotation = source.transform.rotation;
            }
            cloning = false;
            if (IsAwakeTime(copy)) Wake(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
        {
            if (source is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
            for (Type t = source.GetType(); !engineBases.Contains(t); t = t.BaseType)
            {
                CopyDeclaredFields(t, source, copy, map);
            }
        }

        static void CopyDeclaredFields(Type t, object source, object copy, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(copy, Remap(f.GetValue(source), map));
            }
        }

        /// <summary>
        /// References into the cloned hierarchy point to the clones; arrays, lists and
        /// serializable classes are copied.
        /// </summary>
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            Array array = value as Array;
            if (array != null)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            Type type = value.GetType();
            if (value is IList && type.IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) result.Add(Remap(item, map));
                return result;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !(value is Object) && !(value is string) && !(value is Delegate))
            {
                object result = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType) CopyDeclaredFields(t, value, result, map);
                return result;
            }
            return value;
        }

        static void CallStarts()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        static void CallAll(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
            }
        }

        /// <summary>
        /// One frame: FixedUpdate and physics, Update, due Invokes and coroutines, LateUpdate,
        /// pending destroys, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.clock += Time.deltaTime;
            CallStarts();
            if (Time.deltaTime > 0)
            {
                CallAll("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            CallStarts();
            CallAll("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.clock + 1e-6) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                if (!c.done && frameCount >= c.resumeFrame && Time.clock >= c.resumeAt) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            CallAll("LateUpdate");
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            foreach (AsyncOperation op in asyncLoads.ToArray())
            {
                if (op.progress >= 1f)
                {
                    asyncLoads.Remove(op);
                    pendingScene = op.sceneName;
                }
                op.progress = Math.Min(1f, op.progress + 0.25f);
            }
            if (pendingScene != null) LoadNow();
        }

        /// <summary>
        /// Runs frames for the given seconds of unscaled time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in allObjects.ToArray())
            {
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            }
            asyncLoads.Clear();
            activeScene = name;
            int first = allObjects.Count;
            building = true;
            try
            {
                sceneBuilders[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in allObjects.Skip(first).ToArray())
            {
                if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
            }
        }

        /// <summary>
        /// Loads a scene at once, outside a frame (the host's first scene).
        /// </summary>
        public static void LoadFirstScene(string name)
        {
            pendingScene = name;
            LoadNow();
        }

        /// <summary>
        /// The application quits: OnApplicationQuit on every awake behaviour of an active object.
        /// </summary>
        public static void Quit()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.awoken && b.gameObject.activeInHierarchy) Send(b, "OnApplicationQuit");
            }
        }

        /// <summary>
        /// Destroys everything and starts time again, for a new run in the same process.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in allObjects.ToArray())
            {
                if (go.transform.parent == null) DestroyNow(go);
            }
            allObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            asyncLoads.Clear();
            errors.Clear();
            pendingScene = null;
            activeScene = "";
            Time.clock = 0;
            Time.timeScale = 1f;
            PlayerPrefs.Unload();
        }
    }
}
