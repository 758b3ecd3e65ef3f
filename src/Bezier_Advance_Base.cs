/*
 * Moves a point along a Bezier_Advance curve. Each UpdatePlay call returns the point at the
 * current t, then advances t by a speed plus an acceleration that grows every call.
 * InitBezierAdvance must be called first, because it builds the curve that the other overrides
 * read. When t reaches 1, the end delegate fires once and the updates stop.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Bezier_Advance_Base : BezierBaseInterface
{
    // speed property
    public float MoveSpeed = 0.025f;
    public float MoveAcc = 0f;
    private float fAcc = 0f;

    // calcul param
    private float t = 0f; // t 0,0 - 1.0..
    private float maxT = 1f;

    // delegate
    delegateBezierEnd_Void deleBezierEnd;

    // bezier effect
    private Bezier_Advance bezierAdv = null;

    // update state
    private bool bUpdatePlay = false;

    //-----------------------------------------------
    public override void SetLastPoint(Vector3 pos)
    {
        // Replaces the final control point. The curve must already hold at least one point, and z
        // is dropped when the Vector3 is stored into the Vector2 list.
        int cnt = bezierAdv.listPoint.Count;
        bezierAdv.listPoint[cnt - 1] = pos;
    }

    public void InitBezierAdvance(delegateBezierEnd_Void deleBezierEnd_, Vector2 adjustStartPos, List<Vector2ex> listPos, float moveSpeed, float fAcc)
    {
        deleBezierEnd = deleBezierEnd_;

        bezierAdv = new Bezier_Advance(listPos, adjustStartPos);
        this.MoveSpeed = moveSpeed;
        this.fAcc = fAcc;
        bUpdatePlay = true;
    }

    public override void UpdatePlay(ref Vector3 adjustPos)
    {
        if (bUpdatePlay == false)
            return;

        adjustPos = bezierAdv.GetPointAtTime(t);

        // The acceleration is added to MoveAcc on every update, so the speed grows linearly with
        // the number of calls.
        MoveAcc += fAcc;

        // The step is scaled by TimeUtil.timeScale only, not by the frame time.
        float nDeltaTime = TimeUtil.timeScale;
        t += MoveSpeed * nDeltaTime;
        t += MoveAcc * nDeltaTime;

        // Approximately also ends the run when t stops a rounding error short of 1.
        if (t >= maxT || Mathf.Approximately(t, maxT))
        {
            t = maxT;
            if (deleBezierEnd != null)
                deleBezierEnd();

            bUpdatePlay = false;
        }
    }

    /// <summary>
    /// Looks ahead by one MoveSpeed step, ignoring acceleration and time scale.
    /// </summary>
    public override Vector3 GetNextPosition_PointAtTime()
    {
        return bezierAdv.GetPointAtTime(t + MoveSpeed);
    }

    public override bool bHasBezier()
    {
        return (bezierAdv == null) ? false : true;
    }
}
