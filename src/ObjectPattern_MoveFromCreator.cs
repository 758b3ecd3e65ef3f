/*
 * Moves the object along movePatternList offsets anchored at the creator character's position when
 * the pattern starts, mirrored by the creator's flip direction. Each frame steps toward the next
 * offset at fMoveSpeed per second, then stops or loops per iMovePatternLoop.
 */
using UnityEngine;

public class ObjectPattern_MoveFromCreator : ObjectPattern_Base
{
    int moveTargetIndex;
    /// <summary>
    /// Comes from the creator's GetFlipDirection and keeps its earlier value when no Char_Object is
    /// found.
    /// </summary>
    float fFlip;

    Vector3 vecStartPos = Vector3.zero;

    void InitValue()
    {
        moveTargetIndex = 1;

        Char_Object charObject = cachingGO.GetComponent<Char_Object>();

        // Without a Char_Object on this object, neither the start position nor the flip is
        // updated.
        if (charObject != null)
        {
            fFlip = charObject.CreatorChar.GetFlipDirection();

            Vector3 vecGap = (Vector3)addObjectBase.movePatternList[0];
            // Only x of the first offset is mirrored, placing the start on the creator's facing
            // side.
            vecGap.x *= fFlip;

            vecStartPos = charObject.CreatorChar.cachingTR.position + vecGap;
            cachingTR.position = vecStartPos;
        }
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
        Transform tr = cachingTR;
        Vector3 vecPos = tr.position;

        // The target is taken from the start position, so each frame moves up to speed*dt toward
        // start + offset.
        vecPos = Vector3.MoveTowards(vecPos
            , vecStartPos + (Vector3)addObjectBase.movePatternList[moveTargetIndex] * fFlip
            , addObjectBase.fMoveSpeed * Time.deltaTime
            );

        tr.position = vecPos;

        // Arrival is judged against the same start + offset target.
        if (vecPos == vecStartPos + (Vector3)addObjectBase.movePatternList[moveTargetIndex] * fFlip)
        {
            moveTargetIndex++;

            if (moveTargetIndex >= addObjectBase.movePatternList.Count)
            {
                // Loop 0 disables the component and with it skill firing; loop 1 goes back to
                // offset 0.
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
