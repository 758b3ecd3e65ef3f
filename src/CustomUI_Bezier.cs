/*
 * Moves this object's local position along a cubic Bézier curve, one step per frame, then reports
 * the end through a callback. Either InitCustomBezier_ method copies the waypoints, takes the
 * current local position as the start and the target as the end, and enables the component. Update
 * then samples CalculateBezierPoint at t, advances t by MoveSpeed scaled by TimeUtil.timeScale,
 * and on passing maxT disables itself and fires the stored delegate once with the int it was
 * given. Awake keeps the component disabled until it is initialised. GetPointAtTime evaluates a
 * curve of any degree over the stored waypoints without moving anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomUI_Bezier : CachingMonoBehaviour
{
	public delegate void delegateBezierEnd_Card(int _to);
	
	protected float t;
	int iDelegeteParam;
	Vector3 p0;
	Vector3 p1;
	Vector3 p2;
	Vector3 p3;
	delegateBezierEnd_Card deleBezierEnd_Card;
	
	public float MoveSpeed = 0.02f;
	protected float maxT = 1f;
	public int CurveValue = 20;
	protected Vector3 vecTargetPosition = Vector3.zero;
	List<Vector2> listPoint = new List<Vector2>();
	
	///////////////////////////////////////////////////////////////////////
	public void InitCustomBezier_Card(delegateBezierEnd_Card _deleBezierEnd, int _to, List<Vector2ex> listPos, Vector3 targetPosition, int curveValue, float moveSpeed)
	{
		initBezier(_deleBezierEnd, _to, listPos, targetPosition, curveValue, moveSpeed);
	}
	public void InitCustomBezier_Cost(delegateBezierEnd_Card _deleBezierEnd, int _to, List<Vector2ex> listPos, Vector3 targetPosition, int curveValue, float moveSpeed)
	{
		initBezier(_deleBezierEnd, _to, listPos, targetPosition, curveValue, moveSpeed);
	}
	void initBezier(delegateBezierEnd_Card _deleBezierEnd, int _to, List<Vector2ex> listPos, Vector3 targetPosition, int curveValue, float moveSpeed)
	{
		// Resetting t lets the same component be reused for a new flight, and enabled = true turns
		// Unity's Update calls back on.
		t = 0;
		enabled = true;
		iDelegeteParam = _to;
		deleBezierEnd_Card = _deleBezierEnd;
		vecTargetPosition = targetPosition;
		CurveValue = curveValue;
		MoveSpeed = moveSpeed;
		
		listPoint.Clear();
		for( int i=0; i<listPos.Count; ++i )
		{
			listPoint.Add( (Vector2)listPos[i] );
		}
		
		// listPos must hold at least two entries, because only the first two become the inner
		// control points and indexing throws with fewer; any extra entries are used only by
		// GetPointAtTime.
		p0 = cachingTR.localPosition;
		p1 = listPoint[0];
		p2 = listPoint[1];
		p3 = targetPosition;
	}
	protected virtual void Awake()
	{
		t = 0;
		enabled = false;
	}
	protected virtual void Update()
	{
		Vector3 pos = CalculateBezierPoint(t);
		cachingTR.localPosition = pos;
		
		// With MoveSpeed 0.02 and a time scale of 1, t passes maxT after about 50 frames; a zero
		// speed or time scale leaves the object parked.
		t += MoveSpeed * TimeUtil.timeScale;
		if( t > maxT )
		{
			t = maxT;
			enabled = false;
			// The delegate is cleared after its call, so re-enabling without a fresh init cannot
			// fire it a second time.
			if( deleBezierEnd_Card != null )
			{
				deleBezierEnd_Card(iDelegeteParam);
				iDelegeteParam = 0;
				deleBezierEnd_Card = null;
				enabled = false;
			}
		}
	}
	protected override void OnDestroy()
	{
		deleBezierEnd_Card = null;
		base.OnDestroy();
	}
	///////////////////////////////////////////////////////////////////////
	Vector3 CalculateBezierPoint(float t)
	{
		// Cubic Bernstein form: at t = 0.5 the weights for p0 to p3 are 0.125, 0.375, 0.375 and
		// 0.125.
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;
		
		Vector3 p = uuu * p0;
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p += ttt * p3;
		return p;
	}
	/// <summary>
	/// Sums each waypoint weighted by C(n,k)·t^k·(1-t)^(n-k), building tPow and uPow step by step
	/// and the binomial factor in the inner loop; for n = 2 and k = 1 it multiplies by 2 and then 1
	/// and divides by nothing, giving 2.
	/// </summary>
	public Vector3 GetPointAtTime(double t)
	{
		int n = listPoint.Count - 1;
		Vector3 point = Vector3.zero;
		double tPow = 1d;
		double uPow = Mathf.Pow(1f - (float)t, (float)n);
		for( int k=0; k<=n; ++k )
		{
			int nn = n;
			int kn = k;
			int nkn = n - k;
			double blend = tPow * uPow;
			tPow *= t;
			uPow /= 1d - t;
			while( nn >= 1 )
			{
				blend *= nn;
				nn--;
				if( kn > 1 )
				{
					blend /= kn;
					kn--;
				}
				if( nkn > 1 )
				{
					blend /= nkn;
					nkn--;
				}
			}
			point.x += listPoint[k].x * (float)blend;
			point.y += listPoint[k].y * (float)blend;
			point.z += listPoint[k].y * (float)blend;
		}
		return point;
	}
}
