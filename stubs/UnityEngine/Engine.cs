// Stands in for the Unity engine: the frame loop, Invoke timers, keys and level loading, driven by the start.
namespace UnityEngine {

public static class Engine {
	public static List<GameObject> objects = new();
	public static Dictionary<string, Action> levels = new();
	internal static List<Timer> timers = new();
	internal static double now;
	internal static string pending;

	internal record Timer(MonoBehaviour who, string method, double due, float rate);

	public static void Load(string level) {
		objects.Clear();
		timers.Clear();
		pending = null;
		Application.loadedLevelName = level;
		levels[level]();
	}

	public static void Frame(params KeyCode[] held) {
		Input.Hold(held);
		Wake(Alive<MonoBehaviour>());
		foreach (var b in Alive<MonoBehaviour>()) if (b && !b.started) {
			b.started = true;
			b.Call("Start");
		}
		Each("FixedUpdate");
		Physics2D.Step(Time.fixedDeltaTime);
		Each("Update");
		now += Time.fixedDeltaTime;
		foreach (var t in timers.ToArray()) if (t.due <= now + 1e-6) {
			timers.Remove(t);
			if (!t.who) continue;
			if (t.rate > 0) timers.Add(t with { due = t.due + t.rate });
			t.who.Call(t.method);
		}
		objects.RemoveAll(o => !o);
		Time.frameCount++;
		if (pending != null) Load(pending);
	}

	internal static void Wake(Component[] components) {
		foreach (var b in components.OfType<MonoBehaviour>()) if (b && !b.awake) {
			b.awake = true;
			b.Call("Awake");
		}
	}

	static void Each(string message) {
		foreach (var b in Alive<MonoBehaviour>()) if (b && b.started) b.Call(message);
	}

	internal static T[] Alive<T>() where T : Component => objects.Where(o => o).SelectMany(o => o.components.OfType<T>()).Where(c => c).ToArray();
}

public enum KeyCode { Return, UpArrow, LeftArrow, RightArrow, C, X, Z }

public static class Input {
	static HashSet<KeyCode> held = new(), before = new();
	internal static void Hold(KeyCode[] keys) {
		before = held;
		held = new(keys);
	}
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
	// Only the "Horizontal" axis: -1, 0 or 1 from the arrow keys.
	public static float GetAxisRaw(string axisName) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
}

public static class Application {
	public static int targetFrameRate;
	public static string loadedLevelName;
	public static void LoadLevel(string name) => Engine.pending = name;
}

public static class Screen {
	public static bool showCursor = true;
}

public static class Time {
	public static float fixedDeltaTime = 0.02f;
	public static int frameCount;
}
}
