/*
 * Popup that lists a character's stats in a scrolled set of reusable rows. InitEvent fixes the
 * stat order, creates enough rows for every possible entry and adds a widget under the scroll
 * collider. OpenCardStat resets the scroll and fills the rows through SetCharInfoData, which
 * writes rows in order from index 0, hides the rest and resizes the collider and widget to the
 * filled count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_Stat : UnitPopupBase
{
	[SerializeField] UILabel Label_CharName = null;
	[SerializeField] UILabel Label_CharDesc = null;

	[SerializeField] UIPanel StatScrollPanel = null;
	[SerializeField] BoxCollider StatCollider = null;
	/// <summary>
	/// Child widget created in InitEvent and resized to match the collider on every fill.
	/// </summary>
	UIWidget StatCollierWidget = null;

	[SerializeField] FlexibleList2D _uiStatList = null;
	List<UI_Unit_StatInfo> _lstStatInfo = new List<UI_Unit_StatInfo>();

	/// <summary>
	/// Captured at init so that each open starts from the initial scroll position.
	/// </summary>
	Vector3 _initScrollPanelPos = Vector3.zero;
	Vector3 _initScrollPanelClipOffset = Vector3.zero;

	/// <summary>
	/// Always shown, in this order, after the fixed rows.
	/// </summary>
	List<Info_Stat.ECHAR_STAT_TYPE> _lstStatCalc = new List<Info_Stat.ECHAR_STAT_TYPE>();
	/// <summary>
	/// Shown only when the base value or the bonus is nonzero.
	/// </summary>
	List<Info_Stat.ECHAR_STAT_TYPE> _lstStatCalcIfExist = new List<Info_Stat.ECHAR_STAT_TYPE>();

	protected override void InitEvent()
	{
		_initScrollPanelPos = StatScrollPanel.cachedTransform.localPosition;
		_initScrollPanelClipOffset = StatScrollPanel.clipOffset;

		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.STR);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.AGI);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.INT);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.HP);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.ATK);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.DEF);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.CRITICAL);

		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.DEF_PEN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_CRITICAL);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF_PEN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.LIFE_DRAIN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HIT_RATE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.AVOID_RATE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HP_RECOVERY);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MP_RECOVERY);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HEAL_INCREASE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MP_USE_DECREASE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.DEBUFF_RESIST);

		// The 5 covers the fixed rows before the lists: battle power, tribe and three growth
		// values. With 9 + 11 list stats this gives 25 rows, the most SetCharInfoData can fill.
		int iCreateCount = 5 + _lstStatCalc.Count + _lstStatCalcIfExist.Count;
		_uiStatList.Create(iCreateCount, onCreateStatInfo);

		// The widget under the collider is sized together with the collider in SetCharInfoData.
		GameObject go = NGUITools.AddChild(StatCollider.gameObject);
		go.name = "StatCollierWidget";
		StatCollierWidget = go.AddComponent<UIWidget>();
	}
	/// <summary>
	/// Each row is reset and hidden by Init, then appended in callback order, so row indices follow
	/// creation order.
	/// </summary>
	void onCreateStatInfo(int i, GameObject go)
	{
		UI_Unit_StatInfo newScript = go.GetComponent<UI_Unit_StatInfo>();
		newScript.Init();

		_lstStatInfo.Add(newScript);
	}

	protected override void OnDestroy()
	{
		Label_CharName = null;
		Label_CharDesc = null;

		StatScrollPanel = null;
		StatCollider = null;
		_uiStatList = null;
		StatCollierWidget = null;

		_lstStatInfo.Clear();
		_lstStatInfo = null;
		if (_lstStatCalc != null)
		{
			_lstStatCalc.Clear();
			_lstStatCalc = null;
		}
		if (_lstStatCalcIfExist != null)
		{
			_lstStatCalcIfExist.Clear();
			_lstStatCalcIfExist = null;
		}

		base.OnDestroy();
	}

	//Stat 정보
	public void OpenCardStat(PlayerMyCharInfo myCard)
	{
		OpenEvent();

		// Resets the scroll before the rows are refilled.
		StatScrollPanel.cachedTransform.localPosition = _initScrollPanelPos;
		StatScrollPanel.clipOffset = _initScrollPanelClipOffset;

		SetCharInfoData(myCard);
	}
	//Unitinfo 윈도우의 stat 정보 갱신
	void SetCharInfoData(PlayerMyCharInfo myCard)
	{
		//unit info에 있는 string 정보 가져옴
		Info_String infoString = Info_Manager.instance.String;

		//내 캐릭 마스터 정보 가져옴
		Info_Char.Master_Char critterMasterData = myCard.charMasterRef;

		// Growth values for the card's evolution stage are shown as float rows.
		Info_Char.EvolutionGrowth charEvGrowth = critterMasterData.GetEvolutionGrowth(myCard.byEvolution);

		//결과값 받아오기
		Info_Stat.CharStat_Result sCharStat_Total = new Info_Stat.CharStat_Result();
		Info_Stat.CharStat_Result sCharStat_Base = new Info_Stat.CharStat_Result();
		// Fills both results, and each row's bonus is the total minus the base.
		myCard.GetCharStatsForStatUI(ref sCharStat_Total, ref sCharStat_Base);

		//캐릭터 이름,승급 표시
		IconUtil.SetCharNameForUnitInfo(Label_CharName, critterMasterData.Name, myCard.byEnhance, critterMasterData.isHaveCard);

		//캐릭터 설명
		Label_CharDesc.text = infoString.GetString(critterMasterData.Desc);

		//Stat
		int idx = 0;

		// idx advances only for rows that are filled. The tribe row is skipped for NONE, so every
		// later row shifts up by one.
		_lstStatInfo[idx++].SetStatInfo(infoString, "Info3", myCard.Calc_BattlePower_Card());

		if (critterMasterData.CardType.TribeType != Def.CARD_TRIBE.NONE)
		{
			_lstStatInfo[idx++].SetStatInfo(infoString, "Info4", infoString.GetTribeString(critterMasterData.CardType.TribeType));
		}

		_lstStatInfo[idx++].SetStatInfo(infoString, "Stat1+Info6", charEvGrowth.fStr, true);
		_lstStatInfo[idx++].SetStatInfo(infoString, "Stat2+Info6", charEvGrowth.fAgi, true);
		_lstStatInfo[idx++].SetStatInfo(infoString, "Stat3+Info6", charEvGrowth.fInt, true);

		foreach (Info_Stat.ECHAR_STAT_TYPE eStat in _lstStatCalc)
		{
			// The bonus is what the total holds beyond the base.
			float fBaseValue = sCharStat_Base[eStat];
			// For example, a base of 120 and a total of 150 show as 120 with a +30 bonus.
			float fAddValue = sCharStat_Total[eStat] - fBaseValue;
			_lstStatInfo[idx++].SetStatInfo(infoString, eStat, fBaseValue, fAddValue);
		}

		foreach (Info_Stat.ECHAR_STAT_TYPE eStat in _lstStatCalcIfExist)
		{
			float fBaseValue = sCharStat_Base[eStat];
			float fAddValue = sCharStat_Total[eStat] - fBaseValue;

			// When both values are zero, no row is written and idx does not advance.
			if (fBaseValue != 0 || fAddValue != 0)
			{
				_lstStatInfo[idx++].SetStatInfo(infoString, eStat, fBaseValue, fAddValue);
			}
		}

		//뒤 스탯 슬롯들 데이터 초기화 (비활성화)
		int iMaxSkillCount = _lstStatInfo.Count;
		// Hides rows past idx, which could still hold data from an earlier open.
		for (int statIdx = idx; statIdx < iMaxSkillCount; ++statIdx)
		{
			_lstStatInfo[statIdx].SetActive(false);
		}

		// 최종 스크롤 사이즈 조정
		int iTotalCountStat = idx;
		Vector4 dataRegion = StatScrollPanel.finalClipRegion;
		Vector2 newSize = new Vector2(dataRegion.z, dataRegion.w);
		Vector2 newCenter = new Vector2(dataRegion.x, dataRegion.y);

		float itemHeight = _uiStatList.strideSizeY;

		newCenter.y -= itemHeight * 0.5f; // FlexibleList의 기준 좌표는 상단!

		float containerHeight = newSize.y;
		float itemTotalHeight = iTotalCountStat * itemHeight;

		// With fewer rows than the viewport, the collider keeps the viewport height. Otherwise it
		// grows downward: for a 400 viewport and 10 rows of 60, the height becomes 600 and the
		// center moves down by another 100.
		if (itemTotalHeight < containerHeight)
		{
			itemTotalHeight = containerHeight;
		}
		else
		{
			newCenter.y -= (itemTotalHeight - containerHeight) * 0.5f; // FlexibleList의 기준 좌표는 상단!
		}

		newSize.y = itemTotalHeight;

		StatCollider.size = newSize;
		StatCollider.center = newCenter;

		// 스크롤 사이즈에 맞추어 강제로 widget 처리를 해 줌
		// 콜라이더의 광역화에 의해서 빈 실드 갯수만큼 UI 터치가 먹히지 않는 이슈 대처.
		StatCollierWidget.cachedTransform.localPosition = newCenter;
		// Matches the widget to the collider, with its dimensions truncated to int.
		StatCollierWidget.SetDimensions((int)newSize.x, (int)newSize.y);
	}
}
