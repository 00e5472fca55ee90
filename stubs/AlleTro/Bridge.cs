// Stand-in for the AlleTro SDK's native bridge: the analytics service, which here logs each event
using UnityEngine;

namespace AlleTro
{
	public class Bridge
	{
		public static void logEventGoogleAnalytics(string category, string action, string label, long? value)
		{
			Debug.Log(string.Format("Analytics event: {0}, {1}, {2}, {3}", category, action, label, value));
		}
	}
}
