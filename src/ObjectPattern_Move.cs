/*
 * Moves the object through the movePatternList offsets around the game camera, starting at the
 * first offset and heading to each next one at fMoveSpeed per second while the base class fires
 * skills.
 */
using UnityEngine;

public class ObjectPattern_Move : ObjectPattern_Base
{
    int moveTargetIndex;

    Vector3 vecCenterPos = Vector3.zero;

    void InitValue()
    {
        moveTargetIndex = 1;

        vecCenterPos = CameraEffector.GetGameCameraPosition();
        // The center takes the camera's y as its z as well.
        vecCenterPos.z = vecCenterPos.y;

        float fixedPosX = 1f;      //캐릭터 스킬 맥스 레벨때문에.. 수치 정함.

        // InitValue runs in both Init and StartPattern, so each start re-reads the camera and
        // resets to point 0 with target 1.
        cachingTR.position = vecCenterPos + (Vector3)addObjectBase.movePatternList[0] * fixedPosX;
    }

    public override void Init(Info_AddObject.cAddObject_Base addObjectBase_)
    {
        base.Init(addObjectBase_);

        InitValue();
    }

    public override void StartPattern(Char callChar, int calledSkillID)
    {
        InitValue();

        base.StartPattern(callChar, calledSkillID);
    }

    protected override void UpdatePlay()
    {
        float fixedPosX = 1f;      //캐릭터 스킬 맥스 레벨때문에.. 수치 정함.

        Transform tr = cachingTR;
        Vector3 vecPos = tr.position;

        vecPos = Vector3.MoveTowards(vecPos, vecCenterPos + (Vector3)addObjectBase.movePatternList[moveTargetIndex] * fixedPosX, addObjectBase.fMoveSpeed * fixedPosX * Time.deltaTime);

        tr.position = vecPos;

        // MoveTowards returns the target itself once it is within one step, so arrival is seen on
        // that frame.
        if (vecPos == vecCenterPos + (Vector3)addObjectBase.movePatternList[moveTargetIndex] * fixedPosX)
        {
            moveTargetIndex++;

            if (moveTargetIndex >= addObjectBase.movePatternList.Count)
            {
                // Loop 0 disables the component, which also stops skill firing; loop 1 restarts at
                // point 0.
                if (addObjectBase.iMovePatternLoop == 0)
                {
                    enabled = false;
                }
                else if (addObjectBase.iMovePatternLoop == 1)
                {
                    moveTargetIndex = 0;
                }
            }
        }
    }
}
