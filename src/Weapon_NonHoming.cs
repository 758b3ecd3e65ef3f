/*
 * Moves a weapon in a straight line toward TargetPos, which is computed from Target and eHitPos,
 * at Speed units per second. With no target it removes itself from its owner's skill-weapon list
 * and deactivates on arrival. With a target it applies damage once on arrival. Nothing runs while
 * bSkillPause is set or the owner is gone.
 */
using UnityEngine;


public class Weapon_NonHoming : Weapon
{
    protected bool bNonHoming;


    public void SetbNonHoming(bool bNonHoming_)
    {
        bNonHoming = bNonHoming_;

        // Recomputes TargetPos right away from the current Target and hit position.
        UpdateTargetPos();
    }

    protected override void UpdateTargetPos()
    {
        TargetPos = EffectManager.CalculatePos(Target, eHitPos);
    }

    protected override void Update()
    {
        if (bSkillPause)
            return;

        if (MyChar == null)
            return;

        if( MyChar == null || Target == null ) // 一体가 Target이 없을 때
        {
            // Example: Speed 10 and deltaTime 0.02 move the weapon 0.2 units. MoveTowards lands
            // exactly on TargetPos once it is within one step, so the equality check is reached.
            this.transform.position = Vector3.MoveTowards(this.transform.position, TargetPos, Speed * TimeUtil.deltaTime);
            if (this.transform.position == TargetPos )
            {
                Char _Char = MyChar as Char;
                if ( _Char != null )
                    _Char.DelUseSkillWeaponList(this);

                SetInActiveWeapon(false);
            }
        }
        else // Target이 있을 때
        {
            UpdateAngle(false);

            this.transform.position = Vector3.MoveTowards(this.transform.position, TargetPos, Speed * TimeUtil.deltaTime);
            // bDamageEnd makes the hit apply once, even though the weapon stays at TargetPos on
            // later frames.
            if (this.transform.position == TargetPos && !bDamageEnd)
            {
                SetWeaponDamage_NonTarget();

                bDamageEnd = true;
            }
        }
    }


}
