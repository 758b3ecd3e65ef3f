/*
 * Turns combat numbers and status strings into floating HUD texts for one linked character and
 * spaces them out over time. Each public setter formats its text and picks an animation and a text
 * type, then ShowHUDText queues an entry with a delay for that animation. A coroutine drains the
 * queue, handing each entry to HudMgr.AddDamageText and then waiting its delay, or one frame and a
 * gold drop for gold text. LinkToChar must run first, since the coroutine passes the owner and the
 * player flag along. Unity stops coroutines when the GameObject deactivates, so leftover entries
 * wait in the queue until OnEnable restarts the drain.
 */
using UnityEngine;
using System.Collections;

public class DamageText : CachingMonoBehaviour
{
	/// <summary>
	/// Values are cast to byte and used by HudDamageTextMgr as indexes into its per-animation text
	/// array, so the order must match the linker's prefab order; END is the count.
	/// </summary>
	public enum EANIMATION : byte
	{
		DAMAGE = 0,
		CRITICAL,
		VARIATION_ENERGY,
		VARIATION_STATE,
		BATTLE_END,
		ABILITY_TEXT,
		ADD_DAMAGE,
		DEL_DAMAGE,
		IMMUNE_MISS,
		END
	}

	/// <summary>
	/// Only GOLD changes behaviour in the drain coroutine; these values are never forwarded to
	/// HudMgr.
	/// </summary>
	public enum ETEXTTYPE : byte
	{
		DAMAGE = 0,
		DAMAGE_CRITICAL,
		RECOVERY_HP, 
		VARIATION_MP,
		BUFF,
		DEBUFF,
		GOLD,
		ABILITY,
		
		DAMAGE_ADD,
		DAMAGE_DEL,
		END
	}
	
	protected struct sDelayedText
	{
		public EANIMATION aniType;
		public ETEXTTYPE textType;
		public string text;
		public float time;
		public bool useBackGroundEffect;
	}
	///////////////////////////////////////////////////////////////////////
	protected bool _isPlayer;
	ICharObj _ownerCharObj = null;
	/// <summary>
	/// Pending texts, oldest first; a non-empty queue means a drain is already pending, either
	/// running or waiting for OnEnable.
	/// </summary>
	System.Collections.Generic.Queue<sDelayedText> _queDelayedText = new System.Collections.Generic.Queue<sDelayedText>();
	///////////////////////////////////////////////////////////////////////
	public void LinkToChar(ICharObj ownerChar)
	{
		_isPlayer = ownerChar.IsPlayerTag();
		_ownerCharObj = ownerChar;
		_queDelayedText.Clear();
	}
	public void Clear()
	{
		_ownerCharObj = null;
		_queDelayedText.Clear();
	}
	protected override void OnDestroy ()
	{
		_ownerCharObj = null;
		if( _queDelayedText != null )
		{
			_queDelayedText.Clear();
			_queDelayedText = null;
		}
		base.OnDestroy ();
	}
	
	void OnEnable()
	{
		if( _queDelayedText != null && _queDelayedText.Count > 0 )
		{
			// Without an owner there is nothing to anchor the texts to, so pending entries are
			// dropped instead of shown.
			if( _ownerCharObj == null )
			{
				_queDelayedText.Clear();
				return;
			}
			startShowDelayHudText();
		}
	}
	
	public void SetHealText( int value )
	{
		SetVariationEnergyText( value, ETEXTTYPE.RECOVERY_HP );
	}
	///////////////////////////////////////////////////////////////////////
	public void SetVariationMPText( int value )
	{
		SetVariationEnergyText( value, ETEXTTYPE.VARIATION_MP );
	}
	public void SetRecoveryHPText( int iHP )
	{
		SetVariationEnergyText( iHP, ETEXTTYPE.RECOVERY_HP );
	}
	
	public void AddDamageText( int damage )
	{
		EANIMATION aniType = EANIMATION.ADD_DAMAGE;
		ETEXTTYPE textType = ETEXTTYPE.DAMAGE_ADD;
		showDamageText( damage, aniType, textType );
	}
	public void DelDamageText( int damage )
	{
		EANIMATION aniType = EANIMATION.DEL_DAMAGE;
		ETEXTTYPE textType = ETEXTTYPE.DAMAGE_DEL;
		showDamageText( damage, aniType, textType );
	}
	
	public void SetDamageText( int damage, bool bCritical )
	{
		EANIMATION aniType = EANIMATION.DAMAGE;
		ETEXTTYPE textType = ETEXTTYPE.DAMAGE;
		if( bCritical )
		{
			aniType = EANIMATION.CRITICAL;
			textType = ETEXTTYPE.DAMAGE_CRITICAL;
		}
		
		showDamageText( damage, aniType, textType );
	}
	/// <summary>
	/// Only the magnitude is shown: -12 and 12 both become "12", and int.MinValue makes Math.Abs
	/// throw OverflowException.
	/// </summary>
	void showDamageText( int damage, EANIMATION aniType, ETEXTTYPE textType )
	{
		// 음수값는 벽에 충돌했다는 리턴값임.
		damage = System.Math.Abs( damage );
		ShowHUDText( damage.ToString(), aniType, textType );
	}
	///////////////////////////////////////////////////////////////////////
	public void SetDamageMissText( string text, bool bPlayer )
	{
		ETEXTTYPE textType = bPlayer ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF;
		ShowHUDText( text, EANIMATION.IMMUNE_MISS, textType );
	}
	public void SetVariationEnergyText( int value, ETEXTTYPE textType )
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// Zero gets a plus sign: 0 gives "+0", -5 gives "-5" and 7 gives "+7".
		if( value < 0 )
		{
			stringBuilder.AppendFormat("-{0}", System.Math.Abs( value ));
		}
		else
		{
			stringBuilder.AppendFormat("+{0}", value);
		}
		ShowHUDText( stringBuilder.ToString(), EANIMATION.VARIATION_ENERGY, textType );
	}
	public void SetVariationStateText(string text, bool bBuff)
	{
		ETEXTTYPE textType = bBuff ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF;
		ShowHUDText( text, EANIMATION.VARIATION_STATE, textType );
	}
	public void SetBattleEndText(int ivalue, bool bPlayer)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// The fixed prefix is shown as it stands, with ivalue appended at the end of the second
		// line.
		stringBuilder.AppendFormat("Stat45+\n+Stat5+{0}", ivalue);
		
		ETEXTTYPE textType = bPlayer ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF;
		
		ShowHUDText( stringBuilder.ToString(), EANIMATION.BATTLE_END, textType );
	}
	
	public void SetGoldText(int value)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.AppendFormat("+{0}", value);
		ShowHUDText( stringBuilder.ToString(), EANIMATION.VARIATION_ENERGY, ETEXTTYPE.GOLD );
	}
	
	public void SetAbilitySkillText(string idString)
	{
		string str = MonoSingleton<Info_Manager>.instance.String.GetString(idString);
		ShowHUDText( str, EANIMATION.ABILITY_TEXT, ETEXTTYPE.ABILITY );
	}
	///////////////////////////////////////////////////////////////////////
	void ShowHUDText(string text, EANIMATION aniType, ETEXTTYPE textType)
	{
		sDelayedText newText = new sDelayedText();
		newText.aniType = aniType;
		newText.textType = textType;
		
		bool bDelayed = false;
		// Checked before enqueueing because a waiting entry means a drain will already reach this
		// one; starting another would let two coroutines dequeue from the same queue at once.
		if( _queDelayedText.Count > 0 )
		{
			bDelayed = true;
		}
		
		
		switch( aniType )
		{
		// Delays are the seconds waited after a text appears before the next one is shown: 0.05
		// for plain, added and removed damage, 0.1 for criticals, and 0.7 for everything else.
		case EANIMATION.DAMAGE: 
			newText.text = text;
			newText.time = 0.05f;
			_queDelayedText.Enqueue(newText);
			break;
		
		case EANIMATION.ADD_DAMAGE:
			System.Text.StringBuilder stringAdd = new System.Text.StringBuilder();
			// The leading spaces are part of the shown text, so 12 becomes the padded "( +12 )".
			stringAdd.AppendFormat("                         ( +{0} )", text);
			newText.text = stringAdd.ToString();
			newText.time = 0.05f;
			_queDelayedText.Enqueue(newText);
			break;
		
		case EANIMATION.DEL_DAMAGE:
			System.Text.StringBuilder stringDel = new System.Text.StringBuilder();
			stringDel.AppendFormat("                         ( -{0} )", text);
			newText.text = stringDel.ToString();
			newText.time = 0.05f;
			_queDelayedText.Enqueue(newText);
			break;
		
		case EANIMATION.CRITICAL: 
			newText.text = text;
			newText.time = 0.1f;
			newText.useBackGroundEffect = true;
			_queDelayedText.Enqueue(newText);
			break;
		
		default: 
			newText.text = text;
			newText.time = 0.7f;
			_queDelayedText.Enqueue(newText);
			break;
		}		
		
		// An inactive object cannot start a coroutine, so the entry waits for OnEnable.
		if( cachingGO.activeInHierarchy == false )
		{
			return;
		}
		
		if( bDelayed == false )
		{
			startShowDelayHudText();
		}
	}
	
	void startShowDelayHudText()
	{
		StartCoroutine( co_ShowDelayHudText() );
	}
	
	IEnumerator co_ShowDelayHudText()
	{
		while( _queDelayedText.Count > 0 )
		{
			sDelayedText delayedText = _queDelayedText.Dequeue();
			
			HudMgr.AddDamageText( _ownerCharObj, (byte)delayedText.aniType, delayedText.text, _isPlayer, delayedText.useBackGroundEffect );
			// Gold waits until the end of the frame and then plays the drop effect, instead of
			// waiting a timed delay.
			if( delayedText.textType == ETEXTTYPE.GOLD )
			{
				yield return new WaitForEndOfFrame();
				HudMgr.PlayGoldDrop( _ownerCharObj );
			}
			else
			{
				yield return new WaitForSeconds( delayedText.time );
			}
		}
	}
}
