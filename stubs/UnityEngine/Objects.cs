// A plain stand-in for the Unity engine: objects, components, behaviours and the frame loop that
// calls their messages. Only what the game's scripts, the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject with copies of its components, as a root at the given place.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            // Unlike Unity, which clones the whole hierarchy and remaps references inside it, this
            // copies only the root's components. Children are not copied, and component fields
            // still point at the original's objects.
            var copy = (GameObject)source.MemberwiseClone();
            copy.components = source.components.Select(component =>
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                // Unity runs Awake inside Instantiate for an active copy; here Awake waits for the
                // next Engine.Frame.
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                if (clone is Animator animator) animator.flags = new Dictionary<string, bool>(animator.flags);
                return clone;
            }).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            Engine.scene.Add(copy);
            return copy as T;
        }

        /// <summary>
        /// Unity also destroys components; here anything other than a GameObject fails the cast.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).Lineage().Last().kept = true;

        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => Lineage().All(g => g.activeSelf);

        internal IEnumerable<GameObject> Lineage()
        {
            for (var t = transform; t != null; t = t.parent) yield return t.gameObject;
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>A RectTransform takes the place of the plain Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public void StartCoroutine(string methodName) => Engine.Advance(Engine.Run(this, (IEnumerator)Send(methodName), 0, methodName));

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Run(this, Repeat(methodName, repeatRate), time);

        IEnumerator Repeat(string methodName, float repeatRate)
        {
            for (;;)
            {
                Send(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    /// <summary>Position, scale and a turn about z; the world values ignore the parents' turns.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;
        public Transform parent;

        IEnumerable<Transform> Children() => Engine.scene.Select(g => g.transform).Where(t => t.parent == this);

        public int childCount => Children().Count();

        public Transform GetChild(int index) => Children().ElementAt(index);

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 offset = value - parent.position, scale = parent.lossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public Vector3 right
        {
            get => new Vector3((float)Math.Cos(localRotation.angle), (float)Math.Sin(localRotation.angle), 0);
            set => localRotation.angle = (float)Math.Atan2(value.y, value.x);
        }

        public void Translate(float x, float y, float z)
        {
            var r = right;
            position += new Vector3(r.x * x - r.y * y, r.y * x + r.x * y, z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>The host's side: the loaded scene's objects and one frame of play.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int sceneToLoad = -1;
        internal static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static float fixedTime;

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float due;
        }

        internal static List<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        public static void Frame(float seconds)
        {
            var behaviours = Live<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            for (fixedTime += seconds * Time.timeScale; fixedTime >= 0.02f; fixedTime -= 0.02f)
            {
                Time.deltaTime = 0.02f;
                Call(behaviours, "FixedUpdate");
                Physics();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Call(behaviours, "Update");
            foreach (var r in routines.ToList()) Advance(r);
            Input.keysDown.Clear();
            Remove(g => g.Lineage().Any(doomed.Contains));
            doomed.Clear();
            if (sceneToLoad < 0) return;
            var index = sceneToLoad;
            sceneToLoad = -1;
            Remove(g => !g.Lineage().Last().kept);
            SceneManager.builders[index]();
        }

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var b in behaviours)
                if (b.enabled && b.gameObject.activeInHierarchy) b.Send(message);
        }

        static void Remove(Func<GameObject, bool> gone)
        {
            var removed = scene.Where(gone).ToList();
            scene.RemoveAll(removed.Contains);
            routines.RemoveAll(r => removed.Contains(r.owner.gameObject));
        }

        internal static Routine Run(MonoBehaviour owner, IEnumerator steps, float delay, string name = null)
        {
            var routine = new Routine { owner = owner, name = name, steps = steps, due = Time.time + delay };
            routines.Add(routine);
            return routine;
        }

        /// <summary>Resumes a routine while its wait is over: WaitForSeconds in scaled time, anything else next frame.</summary>
        internal static void Advance(Routine r)
        {
            while (r.due <= Time.time && r.owner.gameObject.activeInHierarchy)
            {
                if (!r.steps.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
                if (!(r.steps.Current is WaitForSeconds wait))
                {
                    r.due = Time.time;
                    return;
                }
                r.due += wait.seconds;
            }
        }

        /// <summary>Moves the bodies, then tells both sides of each pair of colliders that starts or stops overlapping.</summary>
        static void Physics()
        {
            foreach (var body in Live<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * 0.02f);
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            // Every pair of enabled colliders is treated as a trigger, with no Rigidbody2D or
            // isTrigger needed, unlike Unity.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        touching.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in touching.Except(contacts)) Trigger("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in contacts.Except(touching)) Trigger("OnTriggerExit2D", a, b);
            contacts = touching;
        }

        static void Trigger(string message, Collider2D a, Collider2D b)
        {
            foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, b);
            foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, a);
        }
    }
}
