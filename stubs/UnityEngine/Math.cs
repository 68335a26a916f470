// Stands in for the Unity engine: vectors, layer masks, Mathf and Random, with the members that src/ calls.
namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
	public static Quaternion identity => new Quaternion();
}

public struct LayerMask {
	public int value;
	public static implicit operator int(LayerMask mask) => mask.value;
	public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf {
	public const float Infinity = float.PositiveInfinity;
	public static float SmoothStep(float from, float to, float t) {
		t = Clamp(t, 0, 1);
		return from + (to - from) * t * t * (3 - 2 * t);
	}
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
	public static float Sign(float f) => f >= 0 ? 1 : -1;
	public static float Abs(float f) => Math.Abs(f);
}

public static class Random {
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}
}
