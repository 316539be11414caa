// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that src/ and
// the example call. Nothing is drawn; transforms, colliders, time, input and resources work for real,
// sounds and animator triggers print one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            // Gives an empty object whose name ends in (Clone); Unity copies the original together
            // with all its components.
            return new GameObject(original.name + "(Clone)");
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once and only if it is a GameObject; Unity also destroys
            // components and waits until the end of the frame.
            Host.Objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        /// <summary>
        /// Sets only this flag: children stay active and no OnEnable or OnDisable is sent, unlike
        /// Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            m_Components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
    }

    public class MonoBehaviour : Component
    {
        class Routine { public IEnumerator Body; public float ResumeAt; }
        List<Routine> m_Routines = new List<Routine>();
        internal bool m_Started;

        public static void print(object message) { Console.WriteLine(message); }

        // 이름으로 찾은 코루틴은 다음 프레임부터 돈다
        public void StartCoroutine(string methodName)
        {
            // Unity instead runs the coroutine at once, up to its first yield.
            m_Routines.Add(new Routine { Body = (IEnumerator)Call(methodName) });
        }

        internal void StepRoutines()
        {
            foreach (var routine in m_Routines.ToArray())
            {
                if (Time.time < routine.ResumeAt) continue;
                if (!routine.Body.MoveNext()) { m_Routines.Remove(routine); continue; }
                var wait = routine.Body.Current as WaitForSeconds;
                routine.ResumeAt = wait == null ? 0 : Time.time + wait.m_Seconds;
            }
        }

        // Unity 는 Awake, Update 같은 메시지를 private 메소드라도 이름으로 부른다
        internal object Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return null;
            try { return method.Invoke(this, args); }
            catch (System.Reflection.TargetInvocationException Ex) { print(Ex.InnerException); return null; }
        }
    }

    public class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class Transform : Component
    {
        List<Transform> m_Children = new List<Transform>();
        Vector3 m_EulerAngles;
        // 그리는 것이 없으니 위치는 부모를 따라 합성하지 않는다
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position { get { return localPosition; } set { localPosition = value; } }

        public Vector3 eulerAngles
        {
            get { return m_EulerAngles; }
            set { m_EulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(m_EulerAngles.x, m_EulerAngles.y, m_EulerAngles.z); }
            set { eulerAngles = value.m_EulerAngles; }
        }

        static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

        public void Rotate(float x, float y, float z) { eulerAngles = m_EulerAngles + new Vector3(x, y, z); }

        /// <summary>
        /// The child is not removed from an earlier parent and keeps no parent link, unlike Unity.
        /// </summary>
        public void SetParent(Transform parent) { parent.m_Children.Add(this); }

        /// <summary>
        /// Matches direct children by name only; Unity also follows a path with slashes.
        /// </summary>
        public Transform FindChild(string name) { return m_Children.Find(child => child.gameObject.name == name); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Quaternion
    {
        internal Vector3 m_EulerAngles;
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { m_EulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static System.Random m_Random = new System.Random();

        public static int Range(int min, int max) { return m_Random.Next(min, max); }

        public static Vector3 insideUnitSphere
        {
            get
            {
                var v = new Vector3((float)m_Random.NextDouble() * 2 - 1, (float)m_Random.NextDouble() * 2 - 1, (float)m_Random.NextDouble() * 2 - 1);
                return v.x * v.x + v.y * v.y + v.z * v.z <= 1 ? v : insideUnitSphere;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() { Console.WriteLine("Sound: " + clip.name); }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) { Console.WriteLine("Animator: " + name); }
    }

    public static class Resources
    {
        // <dataPath>/Resources/<path>.<확장자> 파일이 있으면 읽고, 없으면 null
        public static Object Load(string path)
        {
            if (!Exists(path)) return null;
            // Unity returns the loaded asset. Here the file's contents are not read, and the
            // result is an empty object kept out of the scene.
            var prefab = new GameObject(Path.GetFileName(path));
            Host.Objects.Remove(prefab);
            return prefab;
        }

        public static T Load<T>(string path) where T : Object, new()
        {
            return Exists(path) ? new T { name = Path.GetFileName(path) } : null;
        }

        static bool Exists(string path)
        {
            var folder = Path.GetDirectoryName(Path.Combine(Application.dataPath, "Resources", path));
            return Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
        }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get
            {
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                    : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>
        /// Unity gives a separate writable folder; here saves land in the program's own folder.
        /// </summary>
        public static string persistentDataPath { get { return dataPath; } }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed, while Unity reports the device's real screen.
        /// </summary>
        public static int width = 720, height = 1280;
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch { public TouchPhase phase; }

    // 호스트가 다음 프레임에 줄 입력을 넣고, 프레임이 끝나면 비운다
    public static class Input
    {
        public static KeyCode keyDown;
        public static bool mouseUp;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                var camera = Host.Objects.Find(o => o.activeSelf && o.tag == "MainCamera");
                return camera == null ? null : camera.GetComponent<Camera>();
            }
        }

        // 직교 카메라: 화면 중앙이 카메라 위치, 화면 높이가 orthographicSize 의 두 배
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            return new Vector3(transform.position.x + (position.x - Screen.width / 2f) * unit,
                transform.position.y + (position.y - Screen.height / 2f) * unit, position.z);
        }
    }

    public class Collider2D : Component
    {
        public Vector2 size;

        /// <summary>
        /// Ignores rotation, scale and offset. Unity keeps size on BoxCollider2D, not on
        /// Collider2D.
        /// </summary>
        internal bool Holds(Vector2 point)
        {
            var center = transform.position;
            return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public struct Ray2D
    {
        public Vector2 origin, direction;
        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit2D { public Collider2D collider; }

    public static class Physics2D
    {
        // 길이 없는 광선: origin 점을 담은 첫 번째 켜진 콜라이더
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored; Unity casts along it with no distance limit and returns
            // the nearest hit.
            var hit = Host.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>())
                .FirstOrDefault(c => c != null && c.Holds(origin));
            return new RaycastHit2D { collider = hit };
        }
    }
}
