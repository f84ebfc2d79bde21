// A stand-in for the Unity engine, which is not on this machine and is not rebuilt: only the members
// that the game's scripts call, a scene of objects, the frame loop, a plain 2D physics step, keyboard
// and mouse state and scene loading, for a host (the example, the tests) to drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        static int count;
        readonly int id = ++count;
        public int GetInstanceID() => id;
        public static void Destroy(Object obj) => World.destroyed.Add(obj);

        /// <summary>
        /// This stub copies every instance field declared in the script classes, not only
        /// serialized ones. It copies no child objects, whereas Unity clones the whole hierarchy
        /// under the original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            var parts = source.components.Skip(1).ToList();
            foreach (var part in parts) map[part] = copy.AddComponent(part.GetType());
            foreach (var part in parts)
                for (var t = part.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(World.anyInstance | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(part);
                        f.SetValue(map[part], value != null && map.TryGetValue(value, out var own) ? own : value);
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            World.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => World.objects.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        public Vector3 up => rotation * new Vector3(0, 1);
        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    /// <summary>A turn about z alone, in degrees counter-clockwise: the game is 2D.</summary>
    public struct Quaternion
    {
        public float angle;
        public Quaternion(float angle) { this.angle = angle; }
        public static Quaternion identity => new Quaternion(0);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.angle * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 down => new Vector2(0, -1);
        public Vector2 normalized => ((Vector3)this).normalized;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 every frame here; in Unity, deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static readonly float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { A, D, S, W }

    /// <summary>The host sets which keys are held and where the mouse is, in screen pixels.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// Gives -1, 0 or 1 at once and reads any other name as vertical; Unity smooths keyboard
        /// axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    /// <summary>A body is a circle of radius 0.5 with mass and inertia 1; angles are in degrees.</summary>
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Nothing but scripts changes velocity here: no gravity, drag or collision response. A
        /// Unity Rigidbody2D falls under gravity by default.
        /// </summary>
        public Vector2 velocity;
        public float angularVelocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public float rotation
        {
            get => transform.rotation.angle;
            set => transform.rotation = new Quaternion(value);
        }

        /// <summary>
        /// Moves the body at once; Unity moves it during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) => this.position = position;
        /// <summary>
        /// Adds the torque as it is; Unity applies it as a force over the physics step, scaled by
        /// the body's inertia.
        /// </summary>
        public void AddTorque(float torque) => angularVelocity += torque;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>An orthographic camera of size 5 on an 800 x 600 screen: 60 pixels a unit.</summary>
    public class Camera : Component
    {
        public static Camera main => World.objects.FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 400) / 60, (position.y - 300) / 60, position.z);
    }

    public class AudioClip : Object
    {
        public string name;
    }

    /// <summary>There is no sound device: a clip that plays is written to the console.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine(gameObject.name + " plays " + clip.name);
    }

    /// <summary>The one scene and the frame loop that sends the scripts their messages.</summary>
    public static class World
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
        internal const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly HashSet<(Rigidbody2D, Rigidbody2D)> touching = new HashSet<(Rigidbody2D, Rigidbody2D)>();

        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            SceneManager.next = null;
        }

        /// <summary>Empties the scene and has the build action registered under this name make the new one.</summary>
        public static void Load(string scene)
        {
            Clear();
            SceneManager.build[scene]();
        }

        /// <summary>Runs one frame, with one physics step.</summary>
        public static void Step()
        {
            Send("FixedUpdate");
            Physics();
            Send("Update");
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (SceneManager.next != null) Load(SceneManager.next);
        }

        /// <summary>
        /// Only Start and the named message are sent; Unity also sends Awake and OnEnable, which
        /// this stub never calls.
        /// </summary>
        static void Send(string message)
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started)) Call(script, message);
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            try
            {
                script.GetType().GetMethod(message, anyInstance)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static void Physics()
        {
            var bodies = objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            foreach (var body in bodies)
            {
                body.position += body.velocity * Time.fixedDeltaTime;
                body.rotation += body.angularVelocity * Time.fixedDeltaTime;
            }
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    Touch(bodies[i], bodies[j]);
        }

        static void Touch(Rigidbody2D a, Rigidbody2D b)
        {
            if (((Vector3)(a.position - b.position)).magnitude >= 1) touching.Remove((a, b));
            else if (touching.Add((a, b)))
            {
                Hit(a.gameObject, b.gameObject);
                Hit(b.gameObject, a.gameObject);
            }
        }

        static void Hit(GameObject self, GameObject other)
        {
            foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
                Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build settings: the host registers the action that makes each scene.</summary>
        public static readonly Dictionary<string, Action> build = new Dictionary<string, Action>();
        internal static string next;

        public static void LoadScene(string sceneName)
        {
            if (build.ContainsKey(sceneName)) next = sceneName;
            else Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
    }
}
