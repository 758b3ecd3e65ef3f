using UnityEngine;
using System;
using glib;

/// <summary>
/// Moves the object along a cubic curve from its current local position to a stored target, and
/// calls the end delegate once when t passes maxT.
/// </summary>
public class CustomBezier : CachingMonoBehaviour {

    public Bezier        myBezier;
    protected float      t = 0;
    protected float      maxT = 1;
    public float         MoveSpeed = 0.02f;

    public bool          UpDown = true;
    public int           CurveValue = 20;
    public int           KnockBackValue = 0;

    protected Vector3    objectPositionBackup = Vector3.zero;

    delegateBezierEnd    deleBezierEnd_;
    Char                 _targetChar;

    /// <summary>
    /// 베지어 시작 위치에서 역위치로 베지어 운동하게 세팅하는 함수.[현재 넉백때 사용]
    /// </summary>
    /// <param name="deleBezierEnd"></param>
    /// <param name="targetChar"></param>
    /// <param name="targetPosition">타겟 위치</param>
    /// <param name="curveValue"></param>
    /// <param name="moveSpeed"></param>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, Vector3 targetPosition, int curveValue, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        objectPositionBackup = targetPosition;
        CurveValue = curveValue;
        MoveSpeed = moveSpeed;
        enabled = true;
    }

    /// <summary>
    /// 기존의 넉백 형태
    /// </summary>
    /// <param name="deleBezierEnd"></param>
    /// <param name="targetChar"></param>
    /// <param name="dir">이동</param>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, float dir)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;

        if (0 < dir)
            dir = 1;
        else
            dir = -1;

        Vector3 pos = cachingTR.localPosition;
        // Knock-back target is KnockBackValue units along the sign of dir; dir of zero counts as
        // negative.
        objectPositionBackup = new Vector3(pos.x + KnockBackValue * dir, pos.y, pos.z);
        t = 0;
        enabled = true;
    }

    /// <summary>
    /// 베지어 곡선을 이용해 보스몬스터 등장.
    /// </summary>
    /// <param name="deleBezierEnd"></param>
    /// <param name="targetChar"></param>
    /// <param name="curveValue"></param>
    /// <param name="maxTime"></param>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition)
    {
        InitCustomBezier(deleBezierEnd, targetChar, curveValue, maxTime, adjustPosition, 0.02f);
    }

    /// <summary>
    /// 베지어 곡선을 이용해 보스몬스터 등장.
    /// </summary>
    /// <param name="deleBezierEnd"></param>
    /// <param name="targetChar"></param>
    /// <param name="curveValue"></param>
    /// <param name="maxTime"></param>
    /// <param name="adjustPosition">타겟포지션에서 상대 번차값으로 위치 정함.</param>
    /// <param name="moveSpeed">캐릭이 베지어 지나가는 곡선 이용해 가려고 할때 x위치 이동시된다.</param>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        CurveValue = curveValue;
        maxT = maxTime;
        MoveSpeed = moveSpeed;
        objectPositionBackup = cachingTR.localPosition + adjustPosition;
        enabled = true;
    }

    /// <summary>
    /// 베지어 곡선을 이용해 보스몬스터 리셋 등장.
    /// </summary>
    /// <param name="deleBezierEnd"></param>
    /// <param name="targetChar"></param>
    /// <param name="curveValue"></param>
    /// <param name="maxTime"></param>
    public void BezierResetting(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition)
    {
        BezierResetting(deleBezierEnd, targetChar, curveValue, maxTime, adjustPosition, 0.02f);
    }

    public void BezierResetting(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        CurveValue = curveValue;
        maxT = maxTime;
        MoveSpeed = moveSpeed;
        t = 0;
        objectPositionBackup = cachingTR.localPosition + adjustPosition;
        enabled = true;
    }

    // Use this for initialization
    protected virtual void Awake () {
        t=0;
        enabled = false;
    }

    // Update is called once per frame
    protected virtual void Update () {
        CalculateBezier();
        Vector3 objectPosition = myBezier.GetPointAtTime(t);
        cachingTR.localPosition = objectPosition;
        // A fixed step per frame, so a curve lasts about maxT / MoveSpeed frames, e.g. 1 / 0.02 =
        // 50 frames.
        t += MoveSpeed;//*주의, GameSpeed 에 따라 값 변경하면 안됨. 다른 캐릭도 가는데 그 캐릭 속도만 느려지게됨.*

        if (t > maxT)
        {
        	t = maxT;
            enabled = false;

            if (deleBezierEnd_ != null)
            {
                // The delegate is cleared after the call, so it fires only once per Init.
                deleBezierEnd_(this, _targetChar);
                deleBezierEnd_ = null;
				enabled = false;
            }
        }
	}

    protected override void OnDestroy()
    {
        myBezier = null;
        deleBezierEnd_ = null;
        _targetChar = null;
        
        base.OnDestroy();
    }
    protected void CalculateBezier()
    {
        // The curve is rebuilt from the current position every frame, so each step eases toward
        // the target instead of following a fixed path.
        Vector3 startPoint = cachingTR.localPosition;
        Vector3 endPoint = objectPositionBackup;

        myBezier = new Bezier(startPoint,
                              new Vector3(startPoint.x, startPoint.y + CurveValue, startPoint.z),
                              new Vector3(startPoint.x, startPoint.y + CurveValue, startPoint.z),
                              endPoint);
    }
}
