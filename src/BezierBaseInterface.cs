/*
 * A base class for curve movers whose virtual members all do nothing by default. Bezier_Base and
 * Bezier_Advance_Base override the members they support.
 */
using UnityEngine;

//------------------------------------------------------------------

public class BezierBaseInterface
{
    public virtual void SetPointA(Vector3 posA) {   }   
    public virtual void SetPointB(Vector3 posB) {   }  
    public virtual void SetPointC(Vector3 posC) {   }   
    public virtual void SetPointD(Vector3 posD) {   }
    public virtual void UpdatePlay(ref Vector3 adjustPos) { }
    public virtual void SetLastPoint(Vector3 pos) { }

    /// <summary>
    /// The defaults return a zero vector and false, so a plain instance reports that it has no
    /// curve.
    /// </summary>
    public virtual Vector3  GetNextPosition_PointAtTime() {return default(Vector3);}
    public virtual bool     bHasBezier() { return false;}
}
