/*
 * Moves a point along a cubic Bezier defined by four control points. Each UpdatePlay call rebuilds
 * the curve from the current points, so a point changed through the setters takes effect on the
 * next call. The call returns the position at t and then advances t by a speed and an accumulated
 * acceleration, scaled by the time scale and a frame-time factor. When t reaches 1 it is clamped
 * there and the end delegate is called. Any later call only logs and returns.
 */
using UnityEngine;
public class Bezier_Base : BezierBaseInterface
{
    // points for control
    public Vector3 pointA = Vector3.zero;
    public Vector3 pointB = Vector3.zero;
    public Vector3 pointC = Vector3.zero;
    public Vector3 pointD = Vector3.zero;

    // speed property
    public float MoveSpeed = 0.025f;
    public float MoveAcc = 0f;
    public float fAcc = 0f;

    // calcul param
    private float t = 0f; // t 0,0 - 1.0..
    private float maxT = 1f;

    // delegate
    delegateBezierEnd_Void deleBezierEnd;
    
    // bezier effect
    public Bezier bezier = null;

    //-----------------------------------------------
    public override void SetPointA(Vector3 posA) { pointA = posA; }   
    public override void SetPointB(Vector3 posB) { pointB = posB; }  
    public override void SetPointC(Vector3 posC) { pointC = posC; }   
    public override void SetPointD(Vector3 posD) { pointD = posD; } 
    
    public override void SetLastPoint(Vector3 pos)
    {
        pointD = pos;
    }
    private void InitPoint(Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_)
    {
        // set for calcul
        pointA = pointA_;
        pointB = pointB_;
        pointC = pointC_;
        pointD = pointD_;

        // calcul param
        t = 0f;
        maxT = 1f;
    }

    /// <summary>
    /// Adds to the current callback chain. A later InitBezier call replaces the whole chain with
    /// its single delegate.
    /// </summary>
    public void AddBezierEndDelegate(delegateBezierEnd_Void deleAddBezier)
    {
        deleBezierEnd += deleAddBezier;
    }

    public void InitBezier(delegateBezierEnd_Void deleBezierEnd_, Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_)
    {
        InitPoint(pointA_, pointB_, pointC_, pointD_);
        deleBezierEnd = deleBezierEnd_;
    }

    /// <summary>
    /// Unlike the shorter overload, this one also sets MoveSpeed and fAcc.
    /// </summary>
    public void InitBezier(delegateBezierEnd_Void deleBezierEnd_, Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_, float MoveSpeed_, float fAcc_ = 0f)
    {
        InitBezier(deleBezierEnd_, pointA_, pointB_, pointC_, pointD_);
        this.MoveSpeed = MoveSpeed_;
        this.fAcc = fAcc_;    
    }

    public override void UpdatePlay(ref Vector3 adjustPos)
    {
        // Exact equality works here because finishing assigns maxT to t.
        if (t == maxT)
        {
            Debug.Log("Error.. ");
            Debug.Log(adjustPos);
            return;
        }

        // update t per-frame
        CalculateBezier();
        // The point is sampled before t is advanced, so the first call returns pointA's end of the
        // curve.
        adjustPos = bezier.GetPointAtTime(t);

        MoveAcc += fAcc;

        // The factor is 1 up to a deltaTime of 0.02 s, and deltaTime / 0.02 above that.
        // Examples: 0.03 gives 1.5, 0.05 gives 2.5.
        float fDeltaTime = 1;

        if (TimeUtil.deltaTime > 0.02f)
            fDeltaTime = TimeUtil.deltaTime / 0.02f;

        float nDeltaTime = TimeUtil.timeScale * fDeltaTime;
        // Example: MoveSpeed 0.025, time scale 1 and a deltaTime of 0.04 give a factor of 2, so t
        // grows by 0.05 plus twice MoveAcc.
        t += MoveSpeed * nDeltaTime;
        t += MoveAcc * nDeltaTime;

        // end play bezier
        if (t >= maxT)
        {
            // The end delegate fires in the same call that clamps t, and the guard at the top
            // blocks every later call.
            t = maxT;
            if (deleBezierEnd != null)
                deleBezierEnd();
        }
    }

    private void CalculateBezier()
    {
        bezier = new Bezier(pointA, pointB, pointC, pointD);
    }

    /// <summary>
    /// Needs a curve built by at least one UpdatePlay call. Until then bHasBezier returns false.
    /// </summary>
    public override Vector3 GetNextPosition_PointAtTime()
    {
        return bezier.GetPointAtTime(t + MoveSpeed);
    }

    public override bool bHasBezier()
    {
        return (bezier == null) ? false : true;
    }
}
