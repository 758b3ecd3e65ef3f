/*
 * Each frame after Init, moves this object to the position EffectManager.GetEffectPos writes into
 * new_pos from the stored order data and characters. It destroys the object when the returned
 * position is zero or the target is dead.
 */
using UnityEngine;

public class UpdateEffectPosition : MonoBehaviour {

    EffectManager.ORDERTYPE eEffectOrderType;
    Vector3ex vEffectOrderPos = new Vector3ex();

    Char MyChar;
    Char TargetChar;

    Vector3 MyCharPos;

    bool	 bInitEffectPosition = false;
	
    public void Init( EffectManager.ORDERTYPE orderType, Vector3ex orderPos, Char myChar, Char targetChar )
	{
        this.eEffectOrderType   = orderType;
        this.vEffectOrderPos    = orderPos;
        this.MyChar			    = myChar;
        // The caster position is read once here, so later caster movement never reaches
        // GetEffectPos through it.
        this.MyCharPos          = myChar.cachingTR.position;
        this.TargetChar		    = targetChar;
        this.bInitEffectPosition= true;
	}
	
	void Update () 
	{
		if( this.bInitEffectPosition == true )
		{
			// 이펙트 파라미터로 들어온 값에 따른 위치값을 받아와서 설정한다.
			Vector3 new_pos = Vector3.zero;
            Vector3 is_destroy_pos = EffectManager.GetEffectPos(ref new_pos, this.eEffectOrderType, (Vector3)this.vEffectOrderPos, this.MyChar, this.TargetChar, this.MyCharPos);


            // 파괴를 시켜준다.
            if (Mathf.Approximately(Vector3.Distance(is_destroy_pos, Vector3.zero), 0f))
            {
                this.bInitEffectPosition = false;

                Destroy(this.gameObject);
            }

			// This still runs after a destroy request above, because Unity removes the object only
			// at the end of the frame.
			this.transform.position = new_pos;


            if (this.TargetChar.IsDead() == true)
                Destroy(this.gameObject);
		}
	}
}
