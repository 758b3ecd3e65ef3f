using UnityEngine;

/// <summary>
/// A cubic Bezier curve from p0 to p3 with control points p1 and p2.
/// </summary>
public class Bezier
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;

	public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	/// <summary>
	/// The point at parameter t (0 start, 1 end); t outside [0, 1] extends the curve.
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		float u = 1f - t;
		float uu = u * u;
		float tt = t * t;
		return p0 * (uu * u) + p1 * (3f * uu * t) + p2 * (3f * u * tt) + p3 * (tt * t);
	}
}
