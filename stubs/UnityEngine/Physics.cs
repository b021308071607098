// Stand-in for the Unity engine's sphere physics and orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component {
	public bool isTrigger;
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit {
	public Vector3 point, normal;
	public float distance;
	public Collider collider;
}

public static class Physics {
	/// <summary>
	/// Only sphere colliders are cast against, unlike Unity, which tests every collider shape.
	/// </summary>
	internal static List<SphereCollider> Colliders(int mask) =>
		Host.objects.Where(g => g.activeInHierarchy && (mask & 1 << g.layer) != 0).SelectMany(g => g.comps.OfType<SphereCollider>()).ToList();

	static IEnumerable<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int mask) {
		foreach (SphereCollider c in Colliders(mask)) {
			Vector3 center = c.transform.position, toCenter = center - origin;
			float reach = radius + c.radius, along = Vector3.Dot(toCenter, direction);
			float d2 = along * along - Vector3.Dot(toCenter, toCenter) + reach * reach;
			float distance = toCenter.magnitude < reach ? 0 : along - (float)System.Math.Sqrt(d2);
			if (d2 < 0 || distance < 0 || distance > maxDistance) continue;
			Vector3 normal = (origin + direction * distance - center).normalized;
			yield return new RaycastHit { point = center + normal * c.radius, normal = normal, distance = distance, collider = c };
		}
	}

	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int mask) => SphereCast(ray, 0, out hit, maxDistance, mask);

	public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float maxDistance, int mask) {
		hit = Cast(ray.origin, radius, ray.direction, maxDistance, mask).Where(h => h.distance > 0).OrderBy(h => h.distance).FirstOrDefault();
		return hit.collider;
	}

	public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int mask) =>
		Cast(origin, radius, direction, maxDistance, mask).ToArray();
}

public class Camera : Behaviour {
	public float orthographicSize = 5;
	/// <summary>
	/// Returns any Camera found; Unity's main is the first enabled camera tagged MainCamera.
	/// </summary>
	public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));

	/// <summary>
	/// Always orthographic and straight along +z, ignoring the camera's rotation, unlike Unity,
	/// which follows the camera's projection and orientation.
	/// </summary>
	public Ray ScreenPointToRay(Vector3 point) {
		float k = orthographicSize * 2 / Screen.height;
		return new Ray(transform.position + new Vector3((point.x - Screen.width / 2f) * k, (point.y - Screen.height / 2f) * k, 0), Vector3.forward);
	}
}
