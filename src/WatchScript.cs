/*
 * Turns three clock hands to the system time on each physics step, with the hour and minute hands
 * moving smoothly; any unassigned hand is skipped.
 */
using UnityEngine;

public class WatchScript : MonoBehaviour
{
    public GameObject m_Hour;
    public GameObject m_Min;
    public GameObject m_Second;
    void Start ()
    {
	}

    void FixedUpdate()
    {
        // For example, at 3:30 the hour hand gets -(90 + 15) = -105 degrees.
        float H = System.DateTime.Now.Hour / 12f;
        float M = System.DateTime.Now.Minute / 60f;
        float S = System.DateTime.Now.Second / 60f;

        if (m_Hour != null)
            m_Hour.transform.rotation = Quaternion.Euler(0, 0, -((H * 360f) + (M * 30f)));
        if (m_Min != null)
            m_Min.transform.rotation = Quaternion.Euler(0, 0, -((M * 360f) + (S * 6f)));
        if (m_Second != null)
            m_Second.transform.rotation = Quaternion.Euler(0, 0, -180 - S * 360f);
    }
}
