// Stand-in for the Flurry analytics plug-in: it logs the event.
using UnityEngine;

public class FlurryAgent
{
	public static FlurryAgent Instance = new FlurryAgent();

	public void logEvent(string eventName)
	{
		Debug.Log("Flurry: " + eventName);
	}
}
