/*
 * Evaluates a Bézier curve of any degree from a list of 2D control points, each shifted by a start
 * offset when the list is built. GetPointAtTime sums the Bernstein terms for every control point.
 */
using System.Collections.Generic;
using UnityEngine;

//------------------------------------------
[System.Serializable]
public class Bezier_Advance 
{   
    public List<Vector2> listPoint = new List<Vector2>();

    public Bezier_Advance(List<Vector2ex> listPos, Vector2 adjustStartPos)
    {
        listPoint.Clear();
        for(int i = 0; i < listPos.Count; ++i)
            listPoint.Add((Vector2)listPos[i] + adjustStartPos);
    }

    /// <summary>
    /// The degree i is the point count minus one. An empty list makes i equal -1, so the loop never
    /// runs and the zero vector is returned.
    /// </summary>
    public Vector3 GetPointAtTime(double t)
    {
        int i = listPoint.Count - 1;

        Vector3 point = Vector3.zero;
        double temp = 1;
        // temp holds t^k. ttt starts at (1-t)^i and drops one power of (1-t) on each step.
        double tt, ttt = Mathf.Pow((1 - (float)t), i);
        int n, k, j;

        for (k = 0; k <= i; ++k)
        {
            n = i;
            j = k;
            // dif is copied before the inner loop counts it down, so the Pow call below still sees
            // the original exponent i-k.
            int dif = i - k;
            tt = temp * ttt;
            temp *= t;

            ttt = Mathf.Pow((1 - (float)t), dif - 1);
            // The loop multiplies by i! while dividing by k! and (i-k)!, so tt becomes
            // C(i,k)·t^k·(1-t)^(i-k). Example: i=2, k=1 gives tt = 2·t·(1-t).
            while (n >= 1)
            {
                tt *= n;
                n--;
                if (j > 1)
                {
                    tt /= j;
                    j--;
                }
                if (dif > 1)
                {
                    tt /= dif;
                    dif--;
                }
            }

            point.x += listPoint[k].x * (float)tt;
            point.y += listPoint[k].y * (float)tt;
            point.z += listPoint[k].y * (float)tt;
        }
        return point;
    }
}
