// Stand-in for the Unity player: the scene's objects, the frame loop that calls the scripts'
// messages, Invoke, coroutines, trigger contacts and scene loading. The host program (the start,
// and the tests) registers the scenes' builders and advances game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();
        internal static double clock;
        internal static bool quitRequested;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static bool building;
        static bool inFrame;
        static int frameCount;
        static string pendingScene;

        class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public double due;
            public float rate;
        }

        class Routine
        {
            public MonoBehaviour behaviour;
            public IEnumerator steps;
            public int frame;
            public double resumeAt;
            public AsyncOperation load;
        }

        /// <summary>
        /// True once a script has called Application.Quit.
        /// </summary>
        public static bool QuitRequested { get { return quitRequested; } }

        public static void RegisterScene(string sceneName, Action builder)
        {
            scenes[sceneName] = builder;
        }

        /// <summary>
        /// Every object of the scene, active or not, with that name.
        /// </summary>
        public static GameObject Find(string objectName)
        {
            return objects.FirstOrDefault(o => o.name == objectName);
        }

        /// <summary>
        /// Runs the frame loop for that many seconds of unscaled time, in frames of FrameTime.
        /// </summary>
        public static void Advance(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void HoldKey(KeyCode key)
        {
            Input.held.Add(key);
        }

        internal static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
            if (inFrame)
            {
                pendingScene = sceneName;
                return;
            }
            // Objects of the old scene are only marked destroyed, so their scripts get no
            // OnDisable or OnDestroy, unlike a scene load in Unity.
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            pendingAwake.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            tweens.Clear();
            loads.Clear();
            contacts.Clear();
            // Awake and OnEnable wait until the whole scene is built, as when Unity loads a scene
            // whose serialized fields are all set.
            building = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                building = false;
            }
            foreach (MonoBehaviour behaviour in pendingAwake.ToArray())
            {
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    Awaken(behaviour);
                }
            }
            pendingAwake.Clear();
            Debug.Log("Scene " + sceneName + " loaded");
        }

        internal static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
            AsyncOperation load = new AsyncOperation { sceneName = sceneName };
            loads.Add(load);
            return load;
        }

        static void Frame()
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Runs(behaviour, false))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, even while Time.timeScale is 0. In Unity it
            // runs once per fixed step, and not at all while the time scale is 0.
            Broadcast("FixedUpdate");
            Triggers();
            // LateUpdate is never sent, so a script's LateUpdate method does not run here. Unity
            // calls it after Update each frame.
            Broadcast("Update");
            Invokes();
            Routines();
            foreach (Func<float, bool> tween in tweens.ToArray())
            {
                if (!tween(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
            Input.held.Clear();

            foreach (GameObject gameObject in pendingDestroy.ToArray())
            {
                DestroyNow(gameObject);
            }
            pendingDestroy.Clear();
            foreach (AsyncOperation load in loads.ToArray())
            {
                // Progress rises by a fixed 0.3 per frame rather than with real loading as in
                // Unity. It reaches 0.3, 0.6 and 0.9 after three frames; the fourth frame marks it
                // done and loads the scene at that frame's end.
                if (load.progress < 0.9f)
                {
                    load.progress = Math.Min(0.9f, load.progress + 0.3f);
                }
                else
                {
                    pendingScene = load.sceneName;
                    load.progress = 1f;
                    load.isDone = true;
                }
            }
            inFrame = false;
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
        }

        static bool Runs(MonoBehaviour behaviour, bool mustHaveStarted)
        {
            return !behaviour.IsDestroyed && behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy
                && (behaviour.started || !mustHaveStarted);
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (Runs(behaviour, true))
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Calls the script's method of that name, public or private, if it has one. An exception
        /// inside it is logged and the loop goes on, as in Unity.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message + " (in " + behaviour.GetType().Name + "." + message + ")");
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((type, name), out method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        internal static void Added(MonoBehaviour behaviour)
        {
            if (building)
            {
                pendingAwake.Add(behaviour);
            }
            else if (behaviour.gameObject.activeInHierarchy)
            {
                Awaken(behaviour);
            }
        }

        static void Awaken(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Activated(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken)
                {
                    if (!building)
                    {
                        Awaken(behaviour);
                    }
                }
                else if (behaviour.enabled)
                {
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activated(child.gameObject);
                }
            }
        }

        internal static void Deactivated(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                routines.RemoveAll(r => r.behaviour == behaviour);
                if (behaviour.awoken && behaviour.enabled)
                {
                    Send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivated(child.gameObject);
                }
            }
        }

        internal static void Destroy(GameObject gameObject)
        {
            if (gameObject == null)
            {
                return;
            }
            if (inFrame)
            {
                pendingDestroy.Add(gameObject);
            }
            else
            {
                DestroyNow(gameObject);
            }
        }

        /// <summary>
        /// Neither OnDisable nor OnDestroy is sent to the scripts of the object or its children,
        /// unlike Unity's Destroy.
        /// </summary>
        static void DestroyNow(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
        }

        internal static void AddInvoke(MonoBehaviour behaviour, string method, float time, float rate)
        {
            invokes.Add(new Invocation { behaviour = behaviour, method = method, due = clock + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour behaviour, string method)
        {
            invokes.RemoveAll(i => i.behaviour == behaviour && i.method == method);
        }

        static bool Due(double time)
        {
            return clock + 1e-6 >= time;
        }

        static void Invokes()
        {
            foreach (Invocation invocation in invokes.ToArray())
            {
                while (invokes.Contains(invocation) && Due(invocation.due))
                {
                    if (invocation.rate <= 0f || invocation.behaviour.IsDestroyed)
                    {
                        invokes.Remove(invocation);
                    }
                    else
                    {
                        invocation.due += invocation.rate;
                    }
                    // An inactive object gets no call; a repeating one keeps its schedule.
                    if (!invocation.behaviour.IsDestroyed && invocation.behaviour.gameObject.activeInHierarchy)
                    {
                        Send(invocation.behaviour, invocation.method);
                    }
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour behaviour, IEnumerator steps)
        {
            Routine routine = new Routine { behaviour = behaviour, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Routines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.behaviour.IsDestroyed || !routine.behaviour.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routines.Contains(routine) && frameCount >= routine.frame && Due(routine.resumeAt)
                    && (routine.load == null || routine.load.isDone))
                {
                    Resume(routine);
                }
            }
        }

        static void Resume(Routine routine)
        {
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message + " (in a coroutine of " + routine.behaviour.GetType().Name + ")");
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            object wait = routine.steps.Current;
            routine.frame = frameCount + 1;
            // Only WaitForSeconds and AsyncOperation hold a coroutine longer. Any other yielded
            // value, such as WaitUntil, WaitForSecondsRealtime or a nested IEnumerator, resumes it
            // the next frame, while Unity waits on each of these.
            routine.resumeAt = wait is WaitForSeconds seconds ? clock + seconds.seconds : 0;
            routine.load = wait as AsyncOperation;
        }

        static bool Touches(Collider collider)
        {
            return collider.enabled && !collider.IsDestroyed && collider.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit for the pairs of enabled colliders,
        /// one of them a trigger, whose boxes overlap. A contact that ends because a collider was
        /// disabled, deactivated or destroyed is dropped without OnTriggerExit, as in Unity.
        /// </summary>
        static void Triggers()
        {
            Collider[] colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // No Rigidbody is needed for a pair to trigger here. Unity sends trigger
                    // messages only when at least one of the two objects has a Rigidbody.
                    if ((!a.isTrigger && !b.isTrigger) || !Touches(a) || !Touches(b) || !a.bounds.Intersects(b.bounds))
                    {
                        continue;
                    }
                    (Collider, Collider) pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                    string message = contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                    SendToObject(a.gameObject, message, b);
                    SendToObject(b.gameObject, message, a);
                }
            }
            foreach ((Collider a, Collider b) in contacts)
            {
                if (!now.Contains((a, b)) && Touches(a) && Touches(b))
                {
                    SendToObject(a.gameObject, "OnTriggerExit", b);
                    SendToObject(b.gameObject, "OnTriggerExit", a);
                }
            }
            contacts = now;
        }

        static void SendToObject(GameObject gameObject, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.awoken && gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, argument);
                }
            }
        }
    }
}
