/*
 * Opens the total-damage popup. On the first open only, it sorts the result manager's damage data
 * and fills an ally list and an enemy list with one item per character, each bar scaled to that
 * list's highest damage.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_InGameUI_TotalDamage : CachingMonoBehaviour
{
	[SerializeField]
	private GameObject gTotalDamageItem;

	[SerializeField]
	private UIDraggablePanel2 AllyList;

	[SerializeField]
	private UIDraggablePanel2 EnermyList;

	private bool _isSetList;

	protected override void OnDestroy()
	{
		gTotalDamageItem = null;
		AllyList = null;
		EnermyList = null;
		base.OnDestroy();
	}

	public void OpenTotalDamagePopup(ResultManager resultMgr)
	{
		SetActive(true);
		if (!_isSetList)
		{
			_isSetList = true;
			resultMgr.Sort_Character_DamageInfo();
			SetDamageList(AllyList, true, resultMgr.GetMyTeamCharDamageList());
			SetDamageList(EnermyList, false, resultMgr.GetEnemyCharDamageList());
		}
	}

	private void SetDamageList(UIDraggablePanel2 panel, bool bMyTeam, List<ResultManager.sCharDamageInfo> lstChar)
	{
		// The maximum is computed per list, so each side's top damage dealer gets a full bar.
		float maxDamage = GetMaxAttackDamage(lstChar);
		int iTotalCount = lstChar.Count;
		panel.RemoveAll();
		panel.Init(gTotalDamageItem, iTotalCount, delegate(UIListItem Item, int index)
		{
			// Checks the row index against the list's count before reading the entry.
			if (iTotalCount > index)
			{
				UI_InGameUI_TotalDamage_Item component = Item.Target.GetComponent<UI_InGameUI_TotalDamage_Item>();
				component.SetTotalDamageItem(bMyTeam, lstChar[index], maxDamage);
			}
		});
		panel.ResetPosition();
	}

	private int GetMaxAttackDamage(List<ResultManager.sCharDamageInfo> lstChar)
	{
		// Starting at 1 keeps the divisor above zero: damages of 0, 250 and 100 give 250, while an
		// empty or all-zero list gives 1.
		int num = 1;
		foreach (ResultManager.sCharDamageInfo item in lstChar)
		{
			int totalAttackDamage = item.totalAttackDamage;
			if (num < totalAttackDamage)
			{
				num = totalAttackDamage;
			}
		}
		return num;
	}

	public void OnCloseThisPopup()
	{
		SetActive(false);
	}
}
