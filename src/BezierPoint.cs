/*
 * Serializable holder for a list of Vector2ex points, which starts out empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class BezierPoint
{
    public List<Vector2ex> vecPoint = new List<Vector2ex>();
}
