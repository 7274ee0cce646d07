// Stand-in for the Unity engine (UnityEngine): time, input, application, resources, player prefs,
// the log, audio, lights, cameras and rigid bodies, as far as the game's scripts call them. Not
// Unity's code: a plain replacement written from the scripts. There are no physics steps: the host
// sends OnCollisionEnter, OnTriggerEnter and OnTriggerStay with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
		public static float timeSinceLevelLoad { get { return Host.levelTime; } }
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.MouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.MouseUp; }
		public static bool GetKeyUp(KeyCode key) { return Host.KeysUp.Contains(key); }
		public static float GetAxis(string axisName)
		{
			float value;
			return Host.Axes.TryGetValue(axisName, out value) ? value : 0;
		}
		public static int touchCount { get { return Host.Touches.Count; } }
		public static Touch GetTouch(int index) { return Host.Touches[index]; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static void OpenURL(string url)
		{
			Host.Urls.Add(url);
			Console.WriteLine("OpenURL " + url);
		}
		public static void Quit() { Host.QuitCalled = true; }
		// The scene swaps once progress reaches 1, a quarter more each frame.
		public static AsyncOperation LoadLevelAsync(int index) { return Host.LoadLevelAsync(index); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.Load(path, null); }
		public static Object Load(string path, Type systemTypeInstance) { return Host.Load(path, systemTypeInstance); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1, isDone = true }; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.Add(message.ToString()); }
		public static void LogError(object message) { Host.Log.Add("Error: " + message); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float wake;
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Host.Log.Add("PlayOneShot " + clip.name); }
	}

	// A plain orthographic camera looking along z, its view centred on its position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? fixedAspect;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2, w = h * aspect;
			return new Vector3((position.x - c.x) / w + 0.5f, (position.y - c.y) / h + 0.5f, position.z - c.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	// A force acts for one physics step of 0.02 s, changing the velocity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * (0.02f / mass); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude > explosionRadius) return;
			velocity += away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) * 0.02f / mass);
		}
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}
	}

	public class BoxCollider : Collider { }

	// What the host hands OnCollisionEnter: the object hit.
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}
}
