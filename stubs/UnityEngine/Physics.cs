// Stands in for the Unity engine: a small 2D physics step of boxes, with gravity, drag, ground support and
// enter messages; cameras, renderers and the clip of a particle. It draws nothing.
namespace UnityEngine {

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float drag, angularDrag = 0.05f, angularVelocity;
	public bool fixedAngle, isKinematic;
	Vector2 force;
	float torque;

	public void AddForce(Vector2 f) => force = new Vector2(force.x + f.x, force.y + f.y);
	public void AddTorque(float t) => torque += t;

	internal void Step(float dt) {
		float slow = 1 / (1 + dt * drag);
		velocity = new Vector2((velocity.x + force.x * dt) * slow, (velocity.y + (force.y - 9.81f) * dt) * slow);
		angularVelocity = (angularVelocity + torque * dt) / (1 + dt * angularDrag);
		force = new Vector2();
		torque = 0;
		transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0);
		if (!fixedAngle) transform.localEulerAngles += new Vector3(0, 0, angularVelocity * dt);
	}
}

public class Collider2D : Component {
	public Vector2 size = new Vector2(1, 1);
	public bool isTrigger;
	internal Vector2 Half => new Vector2(MathF.Abs(size.x * transform.localScale.x) / 2, MathF.Abs(size.y * transform.localScale.y) / 2);
}

public class Collision2D {
	public GameObject gameObject;
}

public class Camera : Component {
	public float orthographicSize = 5;
}

public class Renderer : Component {
	public int sortingOrder;
	public bool isVisible => Engine.Alive<Camera>().Any(c =>
		MathF.Abs(transform.position.x - c.transform.position.x) <= c.orthographicSize * 16 / 9 &&
		MathF.Abs(transform.position.y - c.transform.position.y) <= c.orthographicSize);
}

public class Animation : MonoBehaviour {
	public float length = 0.5f;
	public string eventName;
	void Awake() => Invoke(nameof(End), length);
	void End() => gameObject.Send(eventName);
}

public static class Physics2D {
	static HashSet<(Collider2D, Collider2D)> touching = new();

	public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) => Engine.Alive<Collider2D>().Where(c => {
		var p = c.transform.position;
		float dx = MathF.Max(MathF.Abs(point.x - p.x) - c.Half.x, 0), dy = MathF.Max(MathF.Abs(point.y - p.y) - c.Half.y, 0);
		return (layerMask >> c.gameObject.layer & 1) == 1 && dx * dx + dy * dy <= radius * radius;
	}).ToArray();

	internal static void Step(float dt) {
		foreach (var b in Engine.Alive<Rigidbody2D>()) if (!b.isKinematic) b.Step(dt);
		var boxes = Engine.Alive<Collider2D>();
		var now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < boxes.Length; i++)
			for (int j = i + 1; j < boxes.Length; j++)
				if (Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
		foreach (var (a, b) in now) {
			Support(a, b);
			Support(b, a);
		}
		foreach (var (a, b) in now) {
			if (touching.Contains((a, b)) || !a || !b) continue;
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.Send("OnTriggerEnter2D", b);
				b.gameObject.Send("OnTriggerEnter2D", a);
			} else {
				a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
				b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
			}
		}
		touching = now;
	}

	static bool Overlap(Collider2D a, Collider2D b) =>
		MathF.Abs(a.transform.position.x - b.transform.position.x) < a.Half.x + b.Half.x &&
		MathF.Abs(a.transform.position.y - b.transform.position.y) < a.Half.y + b.Half.y;

	// A body sunk into a solid box without a body is set back on top of it.
	static void Support(Collider2D body, Collider2D ground) {
		var r = body.rigidbody2D;
		if (body.isTrigger || ground.isTrigger || !r || r.isKinematic || ground.rigidbody2D) return;
		var p = body.transform.position;
		body.transform.position = new Vector3(p.x, ground.transform.position.y + ground.Half.y + body.Half.y, p.z);
		r.velocity.y = MathF.Max(r.velocity.y, 0);
	}
}
}
