/*
 * Fills one scroll cell of the spell book from a Master_Spell. SetCardInfo uses ownership and seal
 * state to decide whether the card is enabled and what its name, description and skill block show.
 * onClicked later uses the same state to open the seal popup, the info popup or a tooltip. The
 * nested SkillData groups the skill icon, name labels and frames, and owns a lazily created
 * UITextureColorScaled.
 */
using System.Text;
using UnityEngine;

public class UI_SpellBook_Card : UIScrollCell
{
	[System.Serializable]
	private struct SkillData
	{
		[SerializeField] UILabel Label_SkillNameTitle;
		[SerializeField] UILabel Label_SkillName;

		[SerializeField] UITexture Tex_Skill;
		[SerializeField] GameObject Frame_Def;
		[SerializeField] GameObject Frame_Sealed;

		UITextureColorScaled texSkillColorScaled;

		public void Clear()
		{
			Label_SkillNameTitle = null;
			Label_SkillName = null;

			Tex_Skill = null;
			Frame_Def = null;
			Frame_Sealed = null;

			if (texSkillColorScaled != null)
			{
				texSkillColorScaled.Clear();
				texSkillColorScaled = null;
			}
		}

		public void SetData(Info_Spell.Master_Spell si, bool bSkillSealed)
		{
			// Created on first use and reused across cell refreshes; Clear releases it.
			if (texSkillColorScaled == null)
			{
				texSkillColorScaled = new UITextureColorScaled(Tex_Skill);
			}
			texSkillColorScaled.SetSpellIcon(si);
			// When bSkillSealed is true, Frame_Sealed and white labels are shown; otherwise
			// Frame_Def and dark gray (0.35) labels are shown.
			texSkillColorScaled.SetActiveColored(bSkillSealed);

			Label_SkillName.text = MonoSingleton<Info_Manager>.instance.String.GetString(si.strSpellName);

			Frame_Def.SetActive(!bSkillSealed);
			Frame_Sealed.SetActive(bSkillSealed);

			Color colorLabel = bSkillSealed ? Color.white : new Color(0.35f, 0.35f, 0.35f, 1f);

			Label_SkillNameTitle.color = colorLabel;
			Label_SkillName.color = colorLabel;
		}
	}

	[SerializeField] UILabel Label_Name = null;
	[SerializeField] SRCardObjectCreator _uiCard = null;
	[SerializeField] SkillData _skill = default(SkillData);
	[SerializeField] UILabel Label_Description = null;
	[SerializeField] Transform _tooltipPos = null;

	Info_Spell.Master_Spell _spellInfo = null;
	UI_SpellBook_Manager _uiSpellBookMgr = null;
	UI_SpellBook_List _uiSpellList = null;

	int _iSpellPID;
	/// <summary>
	/// True when a click should open the seal popup: an owned spell at evolution 0, or an unowned
	/// spell whose CheckSeal passes.
	/// </summary>
	bool _bEnableSeal;
	bool _isOwnCard;

	protected override void OnDestroy()
	{
		Label_Name = null;

		_uiCard = null;
		_skill.Clear();
		Label_Description = null;

		_tooltipPos = null;
		_spellInfo = null;
		_uiSpellBookMgr = null;
		_uiSpellList = null;

		base.OnDestroy();
	}

	public void SetCardInfo(Info_Spell.Master_Spell spellInfo, UI_SpellBook_Manager uiSpellBookMgr, UI_SpellBook_List spellList)
	{
		_spellInfo = spellInfo;
		_uiSpellBookMgr = uiSpellBookMgr;
		_uiSpellList = spellList;

		_iSpellPID = _spellInfo.iPID;


		_isOwnCard = _spellInfo.IsExistInMySpell();
		// Enhance, Evolve Level
		byte enhance = 0;
		byte evolve = 1;
		bool bEnabledCard = true;

		if (_isOwnCard)
		{
			PlayerSpellInfo Player_Spell = _spellInfo.GetMySpellInfo();
			// An owned spell at evolution 0 keeps enhance 0 and evolve 1 and is offered for
			// sealing.
			if (Player_Spell.byEvolution == 0)
			{
				_bEnableSeal = true;
			}
			else
			{
				_bEnableSeal = false;
				enhance = Player_Spell.byEnhance;
				evolve = Player_Spell.byEvolution;
				Label_Description.text = string.Empty;
			}
		}
		else
		{
			_bEnableSeal = _spellInfo.CheckSeal();
			// An unowned spell that cannot be sealed is shown disabled. Its description is built
			// from the 'SpellInprintDesc1' format, filled with the grade text, the required level
			// and the required summoner name.
			if (!_bEnableSeal)
			{
				bEnabledCard = false;
				Info_Manager info_Manager = MonoSingleton<Info_Manager>.instance;
				var strSummonerName = info_Manager.Char.GetCharName(_spellInfo.iNeedSummonerPID);
				StringBuilder sb = new StringBuilder();
				string strInprintDesc1 = info_Manager.String.GetString("SpellInprintDesc1");
				string strGradeSummoner = info_Manager.String.GetString("SummonerGrade1");
				sb.AppendFormat(strInprintDesc1, strGradeSummoner, _spellInfo.iNeedLevel, strSummonerName);
				Label_Description.text = sb.ToString();
			}
		}

		IconUtil.SetCardName(Label_Name, _spellInfo.strSpiritName, enhance, _isOwnCard || bEnabledCard);
		if (!bEnabledCard)
		{
			Label_Name.color = Color.gray;
			Label_Name.effectStyle = UILabel.Effect.None;
		}

		// UI_Card
		if (_uiCard != null)
		{
			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.BASIC, _iSpellPID, 0, enhance, evolve, bEnabledCard, 0, true);
		}

		// Set last, so the 'Spell27' text replaces the description for any sealable card.
		if (_bEnableSeal)
		{
			Label_Description.text = MonoSingleton<Info_Manager>.instance.String.GetString("Spell27");
		}

		// The skill block is lit only for an owned spell past evolution 0.
		_skill.SetData(_spellInfo, _isOwnCard && !_bEnableSeal);
	}

	protected override void onClicked()
	{
		// Order matters: a sealable card opens the seal popup even when it is owned.
		if (_bEnableSeal)
		{
			_uiSpellBookMgr.OpenSpellSealPop(_spellInfo);
		}
		else if (_isOwnCard)
		{
			_uiSpellBookMgr.OpenSpellInfoPop(_spellInfo);
		}
		else
		{
			_uiSpellList.OpenSpellTooltip(_tooltipPos, _spellInfo);
		}
	}
}
