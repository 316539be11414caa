/*
 * Sends one custom analytics event named by the category, with action, label and value as its
 * parameters.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsManager
{
    public void LogEvent(string _Category, string _Action, string _Label, long _Value)
    {
        Analytics.CustomEvent(_Category, new Dictionary<string, object>
        {
            { "action", _Action },
            { "label", _Label },
            { "value", _Value },
        });
    }
}
