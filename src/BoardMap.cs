/*
 * Handles the board pieces that sit under one root transform. InitResources must run first: it
 * fills the board array from the root's children in order, and gives each child that has a
 * BoxCollider its own click trigger. The trigger calls the given handler with that child's
 * GameObject as the first parameter. The other methods read that array: lookup, count, a jump
 * tween, and index checks. IsMoveStage also keeps the last stage value (0 or 1) in _StageNum, so
 * its result depends on earlier calls.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class BoardMap : CachingMonoBehaviour
{    
    [SerializeField]
    private Transform _BoardRoot;
    private Transform[]  _BoardsTransformArray;
    /// <summary>
    /// Last stage value seen by IsMoveStage. It starts at 0, so a first call that stays in stage 0
    /// reports no move.
    /// </summary>
    private byte _StageNum = 0;

    protected override void OnDestroy()
    {
        if(_BoardRoot != null)
        {
            _BoardRoot = null;
        }

        if(_BoardsTransformArray != null)
        {
            _BoardsTransformArray = null;
        }

        base.OnDestroy();
    }

    public void InitResources(EventDelegate eventFunc)
    {
        // The array holds every child, with or without a collider, so board indexes match sibling
        // order under the root.
        int numberOfBoards = _BoardRoot.childCount;
        _BoardsTransformArray = new Transform[numberOfBoards];

        int idx = 0;
        for(int i=0; i<numberOfBoards; ++i)
        {
            Transform tfChild = _BoardRoot.GetChild(i);

            if(tfChild.GetComponent<BoxCollider>() != null)
            {
                var go = tfChild.gameObject;

                // Each clickable board gets its own copy of the delegate. A shared instance would
                // carry one parameter value, and every board would report the same GameObject. The
                // target method needs at least one parameter, because parameters[0] is written.
                EventDelegate copyEventFunc = new EventDelegate(eventFunc.target, eventFunc.methodName);
                copyEventFunc.parameters[0] = MakeParameter(go, typeof(GameObject));
                EventDelegate.Add(go.AddComponent<UIEventTrigger>().onClick, copyEventFunc);
            }

            _BoardsTransformArray[idx] = tfChild;
            ++idx;
        }
    }

    EventDelegate.Parameter MakeParameter(UnityEngine.Object obj, Type type)
    {
        return new EventDelegate.Parameter() {
            obj = obj,
            expectedType = type,
        };
    }

    public Transform GetBoard(int index)
    {
        // An index at or past the count gives null instead of an out-of-range exception.
        if (GetAllBoardCount() <= index)
        {
            return null;
        }

        return _BoardsTransformArray[index];
    }

    public int GetAllBoardCount()
    {
        return _BoardsTransformArray.Length;
    }
    	
	public void BoardJumpAnimation(int index)
	{
        // Jumps from the current local position back to the same point. The jump power is -10, so
        // the arc dips below the resting position; it does one jump in 0.5 seconds.
        _BoardsTransformArray[index].DOLocalJump(_BoardsTransformArray[index].localPosition, -10.0f, 1, 0.5f);
    }

    /// <summary>
    /// 보드와 현재보드 스테이지 체크 확인 함수
    /// </summary>
    private byte CheckStage(byte index)
    {
        byte stagenum = 0;
        int stagecount = _BoardsTransformArray.Length;
        // Splits the boards into two stages at (count >> 1) - 1. For 10 boards the threshold is 4:
        // index 3 gives 0 and index 4 gives 1. With a single board the threshold is -1, so every
        // index gives 1.
        if ( index >= (stagecount >> 1) - 1 )
        {
            stagenum++;
        }

        Debug.LogFormat("Board[]: {0} < {1}, stagecount: {2}", _BoardsTransformArray.Length, index, stagecount);
        Debug.LogFormat("CurStageNum: {0}", stagenum);

        return stagenum;
    }


    public bool IsMoveStage(byte index)
    {
        // Returns true only when the stage differs from the stored one, and stores the new value.
        // Repeated calls with indexes in the same half return false.
        byte curStageNum = CheckStage(index);
        if (_StageNum != curStageNum)
        {
            _StageNum = curStageNum;
            return true;
        }

        return false;
    }

    public bool IsComplete(int index)
    {
        // Completion means the index of the last board, count - 1.
        return ((GetAllBoardCount() - 1) == index);
    }

    public static bool IsBattleField(int index)
    {
        // Odd indexes (1, 3, 5...) count as battle fields. The check uses only the index and no
        // board data.
        return ((index & 1) == 1);
    }
}
