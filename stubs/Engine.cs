// Stand-in for Unity's player loop, which is not part of the scripts: the host (the example, a
// test) builds a scene and calls Engine.Frame or Engine.Run; Engine.Tap gives the player's taps.
// Messages (Awake, Start, Update, OnMouseDown, OnTriggerEnter2D, OnCollisionEnter2D) are called by
// name, as Unity does. Also holds Instantiate's copy, Destroy, DontDestroyOnLoad and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
    }

    public static class Engine
    {
        // The build list, scene names in build order.
        public static List<string> Scenes = new List<string>();
        // Builds a scene by name; given by the host.
        public static Action<string> SceneBuilder;
        // Exceptions thrown by scripts: logged and kept, and the frame goes on, as in Unity.
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static string pendingScene;
        static int tapPhase;
        internal static string sceneName = "";
        internal static int frameCount;
        internal static double time;
        internal static Vector3 mouse;
        internal static bool mouseDown, mouseUp;

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            coroutines.Clear();
            toDestroy.Clear();
            kept.Clear();
            contacts.Clear();
            ignoredLayers.Clear();
            taps.Clear();
            Errors.Clear();
            pendingScene = null;
            tapPhase = 0;
            sceneName = "";
            frameCount = 0;
            time = 0;
            mouse = Vector3.zero;
            mouseDown = mouseUp = false;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Social.Clear();
            Advertisements.Advertisement.nextResult = Advertisements.ShowResult.Finished;
            Purchasing.UnityPurchasing.paid.Clear();
        }

        // The mouse (and one touch) goes down at the point on the next frame and up on the one after.
        public static void Tap(Vector2 at)
        {
            taps.Enqueue(at);
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
            for (int i = 0; i < frames; i++) Frame(dt);
        }

        /// <summary>
        /// The order differs from Unity's player loop. Here Awake and Start run first, then
        /// OnMouseDown, Update and coroutines, and physics moves bodies and sends contact messages
        /// last, once per frame with this frame's time step. Unity runs physics in fixed steps
        /// before Update.
        /// </summary>
        public static void Frame(float dt = 1f / 60f)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            NextInput();
            StartComponents();
            if (mouseDown)
            {
                Collider2D hit = Physics2D.Raycast(mouse, Vector2.zero).collider;
                if (hit != null) SendToObject(hit.gameObject, "OnMouseDown", null);
            }
            foreach (Component c in AllComponents())
            {
                if (c is MonoBehaviour b && b.started && b.enabled && Alive(b)) Send(b, "Update", null);
            }
            RunCoroutines();
            Physics();
            EndOfFrame();
        }

        static void NextInput()
        {
            mouseDown = mouseUp = false;
            if (tapPhase == 1)
            {
                mouseUp = true;
                tapPhase = 2;
            }
            else if (taps.Count > 0)
            {
                mouse = taps.Dequeue();
                mouseDown = true;
                tapPhase = 1;
            }
            else
            {
                tapPhase = 0;
            }
        }

        internal static int TouchCount
        {
            get { return mouseDown || mouseUp ? 1 : 0; }
        }

        static bool Alive(Component c)
        {
            return !c.destroyed && !c.owner.destroyed && c.owner.activeInHierarchy;
        }

        static List<Component> AllComponents()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.destroyed && o.activeInHierarchy) all.AddRange(o.components);
            }
            return all;
        }

        /// <summary>
        /// Awake here waits for the next Frame and runs in the same pass as Start. Unity calls
        /// Awake at once when an active object is created or gets the component.
        /// </summary>
        static void StartComponents()
        {
            bool ran = true;
            while (ran)
            {
                ran = false;
                foreach (Component c in AllComponents())
                {
                    if (c.awoken || !Alive(c)) continue;
                    c.awoken = true;
                    ran = true;
                    Send(c, "Awake", null);
                }
                foreach (Component c in AllComponents())
                {
                    if (c.started || !Alive(c) || c is Behaviour b && !b.enabled) continue;
                    c.started = true;
                    ran = true;
                    Send(c, "Start", null);
                }
            }
        }

        static MethodInfo Message(Type type, string method)
        {
            string key = type.FullName + "." + method;
            if (messages.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == method && m.GetParameters().Length <= 1) found = m;
                }
            }
            messages[key] = found;
            return found;
        }

        internal static void Send(Component c, string method, object argument)
        {
            MethodInfo m = Message(c.GetType(), method);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        static void SendToObject(GameObject o, string method, object argument)
        {
            foreach (Component c in o.components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed) Send(c, method, argument);
            }
        }

        internal static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // Runs the routine to its first yield now, then on later frames as it asks.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) coroutines.Add(c);
            return c;
        }

        static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
            c.resumeFrame = frameCount + 1;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!Alive(c.owner))
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (frameCount < c.resumeFrame || time < c.resumeAt - 1e-6) continue;
                if (!Step(c)) coroutines.Remove(c);
            }
        }

        static Rigidbody2D Body(Collider2D c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
                if (rb != null) return rb;
            }
            return null;
        }

        internal static List<Collider2D> Colliders()
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Component c in AllComponents())
            {
                if (c is Collider2D col && col.enabled && !c.destroyed) found.Add(col);
            }
            return found;
        }

        /// <summary>
        /// Bodies here only fall by gravityScale and drift at their velocity, without the drag or
        /// collision response Unity gives them. Solid colliders pass through each other, and only
        /// enter messages are sent, never Stay or Exit.
        /// </summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (Component c in AllComponents())
            {
                if (!(c is Rigidbody2D rb) || c.destroyed || dt <= 0f) continue;
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y - 9.81f * rb.gravityScale * dt);
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
            }
            List<Collider2D> cols = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = Body(a), rb = Body(b);
                    if (ra == null && rb == null || ra == rb) continue;
                    if (ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b))) entered.Add((a, b));
                }
            }
            contacts = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                    SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                    SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                }
            }
        }

        internal static void Destroy(Object o)
        {
            if (o) toDestroy.Add(o);
        }

        /// <summary>
        /// No OnDestroy message is sent here. Unity sends OnDestroy to each script of a destroyed
        /// object.
        /// </summary>
        static void DestroyNow(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
            kept.Remove(o);
            foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
        }

        internal static void Keep(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component).gameObject;
            kept.Add(g);
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
        }

        static void EndOfFrame()
        {
            foreach (Object o in toDestroy.ToArray())
            {
                if (o.destroyed) continue;
                if (o is GameObject g)
                {
                    if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                    DestroyNow(g);
                }
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            toDestroy.Clear();
            if (pendingScene == null) return;
            string next = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.destroyed && o.transform.parent == null && !kept.Contains(o)) DestroyNow(o);
            }
            sceneName = next;
            if (SceneBuilder != null) SceneBuilder(next);
        }

        // Instantiate: copies the object with its children and components; public fields are copied,
        // and references into the copied tree point at the copy.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParentLocal(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Only public fields are copied here. Unity's Instantiate also copies private fields
        /// marked SerializeField, and gives the copy its own instance of each serializable class
        /// held in a field, which this stub shares with the original.
        /// </summary>
        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly) f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o != null && map.TryGetValue(o, out Object mapped) ? mapped : value;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
