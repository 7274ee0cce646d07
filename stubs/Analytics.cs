// Stand-in for the analytics plug-in (Analytics.MonoSingleton<T> and Flurry). No analytics service is
// reachable here, so an event goes to the engine stand-in's log.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
	{
		static T instance;

		// Made on first use, on an object that lives through scene loads.
		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(instance.gameObject);
				}
				return instance;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public void LogEvent(string eventName) { Debug.Log("Flurry event " + eventName); }
	}
}
