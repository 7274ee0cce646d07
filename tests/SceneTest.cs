using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's static world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and the game's first static state, and ends with no script
// having thrown in its frames.
public abstract class SceneTest : System.IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
		typeof(Constants).TypeInitializer.Invoke(null, null);
		MapController.mapObjects.Clear();
	}

	public void Dispose()
	{
		Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));
	}

	protected static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null) o.transform.SetParent(parent, false);
		return o;
	}

	// A UI button as a scene holds it: its Image, its Button and the script that listens.
	protected static GameObject Button<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject o = Make(name, parent);
		o.AddComponent<Image>();
		o.AddComponent<Button>();
		o.AddComponent<T>();
		return o;
	}

	protected static void Click(string name) { GameObject.Find(name).GetComponent<Button>().onClick.Invoke(); }
	protected static bool InScene(string name) { return GameObject.Find(name) != null; }
	protected static string[] Roots() { return Host.Roots.Select(o => o.name).ToArray(); }
}
