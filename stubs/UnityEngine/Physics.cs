// Stand-in for the Unity engine (UnityEngine): bodies, box colliders and ray casts, with only the
// members that the game's scripts call. There is no simulation: nothing moves by itself.
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public bool useGravity = true;
		public float drag;
		public Vector3 velocity;

		/// <summary>A force acts for one frame on a unit mass; an impulse at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.deltaTime);
		}
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class Collision {
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider, on an object whose layer is in the mask, whose box the ray
		/// crosses within maxDistance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in GameObject.scene.Where(g => (layerMask & (1 << g.layer)) != 0)) {
				foreach (Collider c in g.components.OfType<Collider>().Where(c => c.enabled)) {
					float distance;
					if (Crosses(c.bounds, origin, direction, out distance) && distance <= nearest) {
						nearest = distance;
						hitInfo.collider = c;
						hitInfo.point = origin + direction * distance;
					}
				}
			}
			return hitInfo.collider != null;
		}

		static bool Crosses(Bounds box, Vector3 origin, Vector3 direction, out float enter) {
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
			enter = 0f;
			float exit = Mathf.Infinity;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0f) {
					if (o[i] < min[i] || o[i] > max[i]) { return false; }
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				enter = System.Math.Max(enter, System.Math.Min(t1, t2));
				exit = System.Math.Min(exit, System.Math.Max(t1, t2));
			}
			return enter <= exit;
		}
	}
}
