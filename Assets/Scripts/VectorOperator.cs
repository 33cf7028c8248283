using UnityEngine;

public class VectorOperator {

	/// <summary>
	/// p in t's axes, in world units: turned but not scaled.
	/// </summary>
	public static Vector3 getLocalPosition(Transform t, Vector3 p) {
		return Quaternion.Inverse(t.rotation) * (p - t.position);
	}

	/// <summary>
	/// True when the sphere lies inside the unit cube scaled by lossyScale; a negative radius
	/// asks whether the sphere touches it.
	/// </summary>
	public static bool sphereInCube(Vector3 centre, float radius, Transform cube) {
		Vector3 p = getLocalPosition(cube, centre);
		Vector3 half = 0.5f * cube.lossyScale;
		return System.Math.Abs(p.x) <= half.x - radius && System.Math.Abs(p.y) <= half.y - radius && System.Math.Abs(p.z) <= half.z - radius;
	}
}
