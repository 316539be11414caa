// Stand-in for Unity's modules UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement and
// UnityEngine.Analytics: only what src/ calls. Analytics events print one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> m_Listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void RemoveAllListeners() { m_Listeners.Clear(); }
        public void Invoke() { m_Listeners.ToList().ForEach(call => call()); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = string.Empty; }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Component { public Events.UnityEvent onClick = new Events.UnityEvent(); }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// This returns nothing and sends nothing, while Unity's CustomEvent returns an
        /// AnalyticsResult and sends the event to its service.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics: " + customEventName + " "
                + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
        }
    }
}
