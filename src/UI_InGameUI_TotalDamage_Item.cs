/*
 * Lays out one row of the total-damage list: a character icon group and a damage group, mirrored
 * by side, with green bars for allies and red for enemies. The two serializable structs group each
 * side's references and set their position, color and values.
 */
using System;
using UnityEngine;

public class UI_InGameUI_TotalDamage_Item : cUIScrollListBase
{
	[Serializable]
	private struct CharIcon
	{
		public Transform root;

		public UITexture Tex_Char;

		public UISprite Sprite_Attr;

		public UISprite Sprite_Boss;

		public UIEvolutionStars Evolution;

		public UILabel Label_Enhance;

		public void Release()
		{
			root = null;
			Tex_Char = null;
			Sprite_Attr = null;
			Sprite_Boss = null;
			Evolution = null;
			Label_Enhance = null;
		}

		public void SetPosX(float x)
		{
			// Vector3 is a value type, so the position is copied, its x changed, and then written
			// back.
			Vector3 localPosition = root.localPosition;
			localPosition.x = x;
			root.localPosition = localPosition;
		}

		public void SetData(bool bIsAlly, PlayerCharInfo sInfo, bool bBoss)
		{
			IconUtil.SetCharIcon(Tex_Char, sInfo.iPID, false);
			Evolution.SetEvolution(sInfo.byEvolution);
			IconUtil.SetAttrIcon(Sprite_Attr, sInfo.GetAttribute());
			byte byEnhance = 0;
			if (bIsAlly)
			{
				Sprite_Boss.enabled = false;
				byEnhance = sInfo.byEnhance;
			}
			else
			{
				byEnhance = sInfo.byEnhance;
				// A boss marker shows only for enemy bosses outside match mode.
				Sprite_Boss.enabled = (bBoss && !MonoSingleton<Info_Manager>.instance.Map.Check_MatchMode());
			}
			IconUtil.SetCardEnhanceLabel(Label_Enhance, byEnhance);
		}
	}

	[Serializable]
	private struct DamageInfo
	{
		public Transform root;

		public UILabel Label_TotalDamage;

		public UIProgressBar DamageBar;

		public UISprite DamageBarSprite;

		public void Release()
		{
			root = null;
			Label_TotalDamage = null;
			DamageBar = null;
			DamageBarSprite = null;
		}

		public void SetPosX(float x)
		{
			Vector3 localPosition = root.localPosition;
			localPosition.x = x;
			root.localPosition = localPosition;
		}

		public void SetDamageBarColor(byte r, byte g, byte b)
		{
			DamageBarSprite.color = new Color32(r, g, b, byte.MaxValue);
		}

		public void SetData(int totAtkDmg, float maxAtkDamage)
		{
			Label_TotalDamage.text = totAtkDmg.ToString();
			// An int divided by a float gives a float ratio: 100 damage with a max of 250 fills
			// 0.4 of the bar.
			DamageBar.value = totAtkDmg / maxAtkDamage;
		}
	}

	[SerializeField]
	private CharIcon _charIcon;

	[SerializeField]
	private DamageInfo _damageInfo;

	private void OnDestory()
	{
		_charIcon.Release();
		_damageInfo.Release();
	}

	public void SetTotalDamageItem(bool bIsAlly, ResultManager.sCharDamageInfo charDamageInfo, float maxDamage)
	{
		SetObjectPosition(bIsAlly);
		_damageInfo.SetData(charDamageInfo.totalAttackDamage, maxDamage);
		_charIcon.SetData(bIsAlly, charDamageInfo.info, charDamageInfo.bBossMonster);
	}

	private void SetObjectPosition(bool bIsAlly)
	{
		if (bIsAlly)
		{
			// Ally rows put the icon on the left at -98 and the damage at 78; enemy rows put the
			// icon at 98 and the damage at -3.
			_charIcon.SetPosX(-98f);
			_damageInfo.SetPosX(78f);
			_damageInfo.SetDamageBarColor(0, 170, 0);
		}
		else
		{
			_charIcon.SetPosX(98f);
			_damageInfo.SetPosX(-3f);
			_damageInfo.SetDamageBarColor(224, 0, 0);
		}
	}
}
