// Stand-in for Unity Analytics (UnityEngine.Analytics): there is no analytics server; CustomEvent
// prints the event's name and values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			Engine.Print ("[analytics] " + customEventName + " " + string.Join (" ", eventData.Select (kv => kv.Key + "=" + kv.Value)));
		}
	}
}
