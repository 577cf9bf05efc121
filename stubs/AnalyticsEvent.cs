// Stands in for the analytics service: prints each event.
using UnityEngine;

public static class AnalyticsEvent
{
	public static void LogEvent(string name, string a, string b, long value)
	{
		Debug.Log("[analytics] " + name + " " + a + " " + b + " " + value);
	}
}
