// Stand-in for Unity's player, the host side: not Unity API. It keeps the loaded scene and does what
// the player does with it: load (Awake), one frame (Start, Update, FixedUpdate, coroutines), a message
// to all (OnApplicationPause), unload (OnDestroy).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static bool QuitRequested;

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.m_Components.OfType<MonoBehaviour>()).ToList();
        }

        public static void Load()
        {
            Time.time = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            Send("Awake");
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.m_Started))
            {
                behaviour.m_Started = true;
                behaviour.Call("Start");
            }
            Send("Update");
            Send("FixedUpdate");
            Behaviours().ForEach(b => b.StepRoutines());
            Input.keyDown = KeyCode.None;
            Input.mouseUp = false;
            Input.touches = new Touch[0];
        }

        public static void Send(string message, params object[] args)
        {
            Behaviours().ForEach(b => b.Call(message, args));
        }

        public static void Unload()
        {
            Send("OnDestroy");
            Objects.Clear();
        }
    }
}
