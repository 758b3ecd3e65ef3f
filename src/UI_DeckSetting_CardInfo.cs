/*
 * Shows a card's detail popup. OpenCardInfo reads the character master data from a player card,
 * fills in its name, six stat labels and skill rows, then activates the object. CloseCardInfo runs
 * the stored close callback once and hides the popup. Each skill row is a serializable SkillUI
 * that gets its skill either from a PID, through the Info_Manager skill table, or from master data
 * directly. It then draws either the skill's icon and text or an empty, dimmed slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_DeckSetting_CardInfo : CachingMonoBehaviour
{
	public delegate void FuncOnPopupClosed();

	[System.Serializable]
	public class SkillUI
	{
		[SerializeField]	private UIWidget		wdgObject;
		[SerializeField]	private	UILabel			Label_Name;
		[SerializeField]	private UILabel 		Label_Des;
		[SerializeField]	private UITexture		Tex_Icon;
		[SerializeField]	private UISprite		Tex_Frame;
		
		
		[SerializeField]	private GameObject 		lockGO;
		
		
		private UITextureColorScaled IconSetting;


		/// <summary>
		/// Creates the icon helper on first use, so SetSkillUI works without a separate setup call.
		/// </summary>
		private void Init()
		{
			if( IconSetting == null )
			{
				IconSetting	= new UITextureColorScaled(Tex_Icon);
			}
		}

		public void Dispose()
		{
			wdgObject = null;
			Label_Name = null;
			Label_Des = null;
			Tex_Icon = null;
			Tex_Frame = null;
			lockGO = null;

			if( IconSetting != null )
			{
				IconSetting.Clear();
				IconSetting = null;
			}
		}
		
		/// <summary>
		/// A PID of zero or below skips the lookup, and a failed lookup leaves skill null; both
		/// cases end in the empty-slot display.
		/// </summary>
		public void SetSkillUI( int iPID, bool bLock )
		{
			Info_Skill.Master_Skill skill = null;
			if( iPID > 0 )
			{
				MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData( iPID, out skill);
			}
			
			SetSkillUI( skill, bLock );
		}
		public void SetSkillUI( Info_Skill.Master_Skill skillData, bool bLock )
		{
			Init();
			
			if( lockGO != null)
			{
				// The lock marker shows only for an actual skill; an empty slot never shows it,
				// whatever bLock is.
				lockGO.SetActive( bLock && skillData != null);
			}
			
			if( skillData != null )
			{
				IconSetting.SetSkillIcon( skillData, Tex_Frame );
				// Label_Des and wdgObject are used without null checks in both branches, unlike
				// the name label, frame and lock object, so they must be assigned.
				Label_Des.text = skillData.GetSkillDesc();

				if(Label_Name != null)
				{
					Label_Name.text = skillData.GetSkillName();
				}

				// Locked skills are drawn at 0.7 alpha and unlocked ones at 1; empty slots below
				// use 0.6.
				wdgObject.alpha = (lockGO != null && lockGO.activeSelf? 0.7f:1f);
				if( Tex_Frame != null )
				{
					Tex_Frame.SetActive(true);
				}
			}
			else
			{
				IconSetting.SetTexture( null );
				if( Tex_Frame != null )
				{
					Tex_Frame.SetActive(false);
				}
				
				Label_Des.text = string.Empty;

				if(Label_Name != null)
				{
					Label_Name.text = string.Empty;
				}
				
				wdgObject.alpha = 0.6f;
			}
		}
	};
	
	/// <summary>
	/// These values index lstStatLabel, so that list needs at least six labels in this order; END
	/// is not used as an index here.
	/// </summary>
	private enum ESTAT_LABEL_TYPE : byte
	{
		HEALTH = 0,
		ATK,
		DEF,
		BATTLE,
		MATK,
		MDEF,
		END
	};

	[SerializeField]	private UILabel Label_CharName;

	[SerializeField]	private SkillUI BattleCry;
	[SerializeField]	private SkillUI Ability;

	[SerializeField]	private List<SkillUI> lstSkill = new List<SkillUI>();

	[SerializeField]	private List<UILabel> lstStatLabel = new List<UILabel>();
	
	
	private FuncOnPopupClosed	_funcOnClosed;


	protected override void OnDestroy()
	{
		BattleCry.Dispose();
		BattleCry = null;
		
		Ability.Dispose();
		Ability = null;
		
		foreach(var item in lstSkill)
		{
			item.Dispose();
		}
		
		Util.ListDeleteAll( ref lstStatLabel );
		Util.ListDeleteAll( ref lstSkill );

		_funcOnClosed = null;
		
		base.OnDestroy();
	}
	
	
	public void OpenCardInfo( PlayerCharInfo myCard, FuncOnPopupClosed func = null )
	{
		_funcOnClosed = func;

		Info_Char.Master_Char charData = myCard.charMasterRef;
		IconUtil.SetCardName( Label_CharName,charData.Name, myCard.byEnhance, true);
		
		SetStatLabel(charData);
		SetSkillIcon(charData);
		
		SetActive(true);
	}
	
	public void CloseCardInfo()
	{
		// The callback is cleared after one call, so closing again without reopening does not run
		// it a second time.
		if(_funcOnClosed != null)
		{
			_funcOnClosed();
			_funcOnClosed = null;
		}
		
		SetActive(false);
	}

	private void SetStatLabel( Info_Char.Master_Char charData )
	{
		lstStatLabel[(int)ESTAT_LABEL_TYPE.HEALTH].text = getStatVal( charData, Info_Stat.ECHAR_STAT_TYPE.HP );
		lstStatLabel[(int)ESTAT_LABEL_TYPE.ATK].text = getStatVal( charData, Info_Stat.ECHAR_STAT_TYPE.ATK );
		lstStatLabel[(int)ESTAT_LABEL_TYPE.DEF].text = getStatVal( charData, Info_Stat.ECHAR_STAT_TYPE.DEF );
		lstStatLabel[(int)ESTAT_LABEL_TYPE.BATTLE].text = Util.ConvNumberToStringWithComma( charData.myCardInfo.Calc_BattlePower_Card() );
		lstStatLabel[(int)ESTAT_LABEL_TYPE.MATK].text = getStatVal( charData, Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK );
		lstStatLabel[(int)ESTAT_LABEL_TYPE.MDEF].text = getStatVal( charData, Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF );
		
	}
	
	private string getStatVal( Info_Char.Master_Char charData, Info_Stat.ECHAR_STAT_TYPE type )
	{
		// Stats are floats rounded to the nearest int first, e.g. 1234.6 becomes 1235 before comma
		// formatting.
		return Util.ConvNumberToStringWithComma( Mathf.RoundToInt( charData.myCardInfo.GetCharStat( type ) ) );
	}
	
	private void SetSkillIcon( Info_Char.Master_Char charData )
	{
		// Battle cry and ability rows are never shown locked; only the indexed skill rows depend
		// on enhancement.
		BattleCry.SetSkillUI( charData.masterBattleCrySkill, false);
		Ability.SetSkillUI( charData.masterAbilitySkill, false );
		
		int idx = 0;
		foreach( var item in lstSkill )
		{
			byte NeedEnhance = Info_Skill.GetNeedEnhance(idx);
			// Slot idx is locked while its required enhance is above the card's: with a
			// requirement of 3, enhance 2 is locked and enhance 3 is not. The number of rows comes
			// from lstSkill, not from the character's data.
			item.SetSkillUI( charData.GetSkillPID(idx), NeedEnhance > charData.myCardInfo.byEnhance );
			idx++;
		}
	}
}
