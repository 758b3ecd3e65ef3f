/*
 * Popup that shows a spell's icon, name and description, then runs an optional callback once when
 * closed.
 */
using UnityEngine;

public class UI_DeckSetting_SpellInfo : CachingMonoBehaviour
{
	public delegate void FuncOnPopupClosed();
	
	[SerializeField]	private	UITexture		_tex_Icon;			///< 스펠 아이콘
	[SerializeField]	private UILabel			_label_Name;		///< 스펠명
	[SerializeField]	private UILabel			_label_SpellDes;	///< 스펠 설명

	
	private FuncOnPopupClosed	_funcOnClosed;


	protected override void OnDestroy()
	{
		_tex_Icon = null;
		_label_Name = null;
		_label_SpellDes = null;
		
		base.OnDestroy();
	}
	
	
	/// <summary>
	/// 스펠 데이터를 설정된 창에 표시한다.
	/// </summary>
	/// <param name="spellData"></param>
	/// <param name="func"></param>
	public void OpenSpellInfo( PlayerSpellInfo spellData, FuncOnPopupClosed func = null )
	{
		_funcOnClosed = func;
		
		Info_Skill.Master_Skill skillMast = spellData.skillMasterInfo;
		// Without skill master data, the previous icon and labels stay as they were, but the popup
		// still opens.
		if( skillMast != null )
		{
			IconUtil.SetSkillIcon(skillMast, _tex_Icon, null);
			_label_Name.text = skillMast.GetSkillName();
			_label_SpellDes.text = spellData.GetSpellDesc();
		}

		SetActive(true);
	}
	
	/// <summary>
	/// 창을 닫는다.
	/// </summary>
	public void CloseSpellInfo()
	{
		// The callback runs before hiding and is then cleared, so it fires at most once per open.
		if(_funcOnClosed != null)
		{
			_funcOnClosed();
			_funcOnClosed = null;
		}
		
		SetActive(false);
	}
}
