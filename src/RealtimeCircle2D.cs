/*
 * Holds a circle as a 2D center and radius and tests it against points, other circles and
 * axis-aligned rectangles. For Vector3 targets only x and y are used.
 */
using UnityEngine;

/// <summary>
/// 원 형태의 는 실시간 판정
/// </summary>
public class RealtimeCircle2D
{
    public float           radius              = 0f;
    public Vector2         center              = Vector2.zero;

    /// 정보를 전달받아 반환해주는 전투 계산용 함수
    public bool     PickingTest( ref Vector2 vPickPos )
    {
        // The test is inclusive, so a point exactly on the edge counts as picked.
        return Vector2.Distance(center, vPickPos) <= this.radius;
    }
    
    public bool     DamageHitTest( ref Vector3 targetPos, float targetRadius )
    {
        //원과 원의 충돌
        Vector2 vDir = new Vector2( center.x - targetPos.x, center.y - targetPos.y);
        
        // Two circles touch when the distance between centers is at most the sum of the radii;
        // radius 2, target radius 1 and distance 3 is a hit.
        return (vDir.magnitude <= this.radius + targetRadius);
    }

    public bool     DamageHitTest( ref Rect targetRect)
    {
        //원과 사각형의 충돌
        bool hit = false;
        // Three checks run in order: the center is inside the rectangle, a corner lies within the
        // radius, or the circle's top, bottom, left or right point lies inside the rectangle. This
        // last check covers a circle that crosses an edge without reaching a corner.
        hit = targetRect.Contains(center);
        
        Vector2 min = targetRect.min;
        Vector2 max = targetRect.max;

        if(!hit)
        {
            Vector2 point_a = new Vector2(min.x, max.y);
            Vector2 point_b = new Vector2(max.x, min.y);
            
            
            Vector2?[] point_array = new Vector2?[]
            {
				point_a,
                min,
                max,
                point_b,
            };
            
            
            for (int i = 0; i < point_array.Length; i++)
            {
                if (Vector2.Distance(center, point_array[i].Value) <= this.radius)
                {
                    hit = true;
                    break;
                }
            }
            
        }
        
        if(!hit)
        {
            float center_left = center.x - this.radius;
            float center_right = center.x + this.radius;
            float center_bottom = center.y - this.radius;
            float center_up = center.y + this.radius;
            
            // The vertical extreme points are tested only when one of them falls within the
            // rectangle's y range.
            if ((center_bottom >= min.y && center_bottom <= max.y) || (center_up >= min.y && center_up <= max.y))
            {
                if(targetRect.Contains(new Vector2(center.x, center_bottom)))
                {
                    hit = true;
                }
                else if(targetRect.Contains(new Vector2(center.x, center_up)))
                {
                    hit = true;
                }
            }
            
            if(!hit)
            {
                if ((center_left >= min.x && center_left <= max.x) || (center_right >= min.x && center_right <= max.x))
                {
                    if(targetRect.Contains(new Vector2(center_left, center.y)))
                    {
                        hit = true;
                    }
                    else if( targetRect.Contains(new Vector2(center_right, center.y)))
                    {
                        hit = true;
                    }
                }
            }
        }
        
        return hit;
    }



    public int      DamageCircle_Distance( ref Vector3 targetPos, float targetRadius)
    {
        Vector2 vDir = new Vector2( center.x - targetPos.x, center.y - targetPos.y);

        // Gives the overlap depth rounded to an int: positive when overlapping, negative for a
        // gap. For example, 2 + 1 - 2.4 = 0.6 becomes 1.
        int iValue = System.Convert.ToInt32(this.radius + targetRadius - vDir.magnitude);

        return iValue;
    }
}
