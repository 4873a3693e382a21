// Stand-in for the Spline path helper: MoveOnPath carries a position along a polyline path at a given speed.
// The position leads: it is projected onto the nearest point of the path, moved speed * deltaTime further
// along it (keeping its offset from the path, so a sideways glide still works), and pathPosition is set to
// where it now stands (0..1 of the length). Smoothing and easing are not modelled.
using UnityEngine;

public static class Spline {

	public class Path {
		public Vector3[] points;

		public static implicit operator Path (Vector3[] points) {
			Path path = new Path();
			path.points = points;
			return path;
		}

		public Vector3 At (float distance) {
			for (int i = 0; i < points.Length - 1; i++) {
				float length = (points[i + 1] - points[i]).magnitude;
				if (distance <= length && length > 0f) return Vector3.Lerp(points[i], points[i + 1], distance / length);
				distance -= length;
			}
			return points[points.Length - 1];
		}
	}

	public static Vector3 MoveOnPath (Path path, Vector3 current, ref float pathPosition, float speed, float smoothnessFactor, EasingType ease, bool easeIn = true, bool easeOut = true) {
		Vector3[] p = path.points;
		float total = 0f, nearest = 0f, best = float.MaxValue;
		for (int i = 0; i < p.Length - 1; i++) {
			Vector3 seg = p[i + 1] - p[i];
			float length = seg.magnitude;
			Vector3 d = current - p[i];
			float f = length > 0f ? Mathf.Clamp01(Vector3.Dot(d, seg) / (length * length)) : 0f;
			float dist = (d - seg * f).magnitude;
			if (dist < best - 1e-4f) { best = dist; nearest = total + f * length; }
			total += length;
		}
		if (total <= 0f) return current;
		float moved = Mathf.Min(total, nearest + speed * Time.deltaTime);
		pathPosition = moved / total;
		return current + path.At(moved) - path.At(nearest);
	}
}
