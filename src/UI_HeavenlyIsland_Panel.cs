/*
 * Shows an island boss encounter: the boss preview, its skills, the rewards, and a countdown until
 * the island resets. Opening the panel sends a server request. The reply stores the player's
 * cleared reward PIDs and calls SetIslandData. SetIslandData sets up each difficulty toggle and
 * then clicks one of them, which calls back into SetIslandType. SetIslandType loads the stage,
 * boss, skills and rewards for that difficulty. IslandData, curDifficultyData and _curStageData
 * are shared state set along this path; the click handlers and OnClickDeck read them afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_HeavenlyIsland_Panel : PanelBase, IScrollCellDataLinker
{
	[SerializeField] private List<UI_Difficulty_Toggle> lstDiffToggle = null;

	[SerializeField] private TweenScale helpBoxTW = null;

	[SerializeField] private UILabel Label_Name = null;
	[SerializeField] private UILabel Label_Story = null;
	[SerializeField] private UILabel Label_ResetTime = null;

	[SerializeField] private UIScrollPanel SkillList = null;

	[SerializeField] private FlexibleList2D DefiniteRewardList = null;
	[SerializeField] private FlexibleList2D ProbabilltyRewardList = null;

	[SerializeField] private GameObject charPreviewGO = null;
	[SerializeField] private int _charSortOrder = 0;

	private CharUI _previewChar = null;

	private Info_HeavenlyIsland.HeavenlyIslandData		IslandData = null;
	private Info_HeavenlyIsland.Island_DifficultyData	curDifficultyData = null;
	private Info_Map.Master_Stage _curStageData = null;
	private Info_Char.Master_Char _bossChar = null;
	private LocalRefeatingTimeWork localTimer = null;

	/// <summary>
	/// Skill PIDs for the current boss, in the order the scroll cells show them.
	/// </summary>
	private List<int> lstSkillPID = new List<int>();
	private List<SRCardObjectCreator> _lstDefiniteRewardIcon = new List<SRCardObjectCreator>();
	private List<SRCardObjectCreator> _lstProbabilltyRewardIcon = new List<SRCardObjectCreator>();
	/// <summary>
	/// Reward PIDs the player has already claimed, as sent by the server. SetRewardList uses it to
	/// decide whether to show the first-time reward.
	/// </summary>
	private List<int> lst_Clear_RewardPID = new List<int>();

	private const SpriteAniName.E_TYPE preview_idle = SpriteAniName.E_TYPE.HeavenlyIsland_Idle;
	private const SpriteAniName.E_TYPE preview_Touch = SpriteAniName.E_TYPE.HeavenlyIsland_Touch;
	private TimeWork endTimer = null;

	protected override void Awake()
	{
		base.Awake();

		DefiniteRewardList.Create(onCreateDefReward);
		ProbabilltyRewardList.Create(onCreateProbReward);

		SkillList.InitScrollPanel(this);

		// Difficulties are given out in list order, starting at EASY and counting up. The toggles
		// in the inspector must therefore be ordered to match the enum.
		Info_HeavenlyIsland.EISLAND_DIFFICULTY difficulty = Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY;
		foreach (UI_Difficulty_Toggle toggle in lstDiffToggle)
		{
			toggle.Init(difficulty, this);
			difficulty += 1;
		}

		localTimer = new LocalRefeatingTimeWork(this);
	}

	protected override void OnDestroy()
	{
		lstDiffToggle.Clear();
		lstDiffToggle = null;

		helpBoxTW = null;

		Label_Name = null;
		Label_Story = null;
		Label_ResetTime = null;

		SkillList = null;
		DefiniteRewardList = null;
		ProbabilltyRewardList = null;
		charPreviewGO = null;

		if (_previewChar != null)
		{
			_previewChar.Close();
			_previewChar = null;
		}

		_lstDefiniteRewardIcon.Clear();
		_lstDefiniteRewardIcon = null;

		_lstProbabilltyRewardIcon.Clear();
		_lstProbabilltyRewardIcon = null;

		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		// SetIslandData reads bReturn when the server reply arrives, to decide which difficulty to
		// select first.
		bReturn = _bOnReturn;

		// 요청
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Heavenly_Island_Info(0);
	}

	protected override void ActiveEvent()
	{
		SetIslandLocalTimer();
		// The help box animation restarts on every activation. The island countdown is refreshed
		// at the same time.
		OnCardHelpBox();

		base.ActiveEvent();
	}

	protected override void CloseEvent()
	{
		if (_previewChar != null)
			_previewChar.Close();

		SkillList.OnClosePanel();

		// This stops the repeating countdown. The registered TimeWork stays, so
		// SetIslandLocalTimer can reuse it on the next activation.
		localTimer.OffRefeating();

		base.CloseEvent();
	}

#region Set
	private void SetIslandData(int iIslandData)
	{
		MonoSingleton<Info_Manager>.instance.HeavenlyIsland.TryGetIslandData(iIslandData, out IslandData);

		// sta 정보 세팅
		string stamina = MonoSingleton<Info_Manager>.instance.String.GetString("HeavenlyIsland7");
		
		// All three difficulties are visited, including ones the island lacks. A missing
		// difficulty, or one whose stage isn't found, gets a disabled toggle showing 0 stamina.
		for (Info_HeavenlyIsland.EISLAND_DIFFICULTY diff = Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY; diff <= Info_HeavenlyIsland.EISLAND_DIFFICULTY.HARD; diff++)
		{
			bool bUseToggle = false;
			int iUse_Sta = 0;
			int iArrayPos = (int)diff;

			if (IslandData.dicDifficultyData.ContainsKey(diff))
			{
				Info_Map.Master_Stage stageInfo = null;
				if (MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND, IslandData.dicDifficultyData[diff].iStagePID, out stageInfo) == true)
				{
					bUseToggle = true;
					iUse_Sta = stageInfo.iUse_Stemina;
				}
			}

			// The toggle list is indexed by the enum's integer value.
			lstDiffToggle[iArrayPos].SetToggle(bUseToggle, stamina, iUse_Sta);
		}

		// By default the first difficulty the island reports is selected. When returning from a
		// stage, the difficulty of that stage is selected instead. Either way, the selection goes
		// through the toggle so its visual state is updated too.
		int temp = (int)IslandData.GetFirstType();
		if(bReturn == true)
			temp = (int)IslandData.GetStageDifficulty(MonoSingleton<StageManager>.instance.GetCurrentStageID());
		
		lstDiffToggle[temp].OnClickToggle();
	}

	public void SetIslandType(Info_HeavenlyIsland.EISLAND_DIFFICULTY type)
	{
		// If the difficulty is unknown, nothing changes. If the stage lookup fails, the rewards
		// are still refreshed but the boss, name and skills keep their previous values.
		if (IslandData.TryGetDifficultyData(type, out curDifficultyData))
		{
			if (MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND, curDifficultyData.iStagePID, out _curStageData))
			{
				_bossChar = _curStageData.Monster.BossMonsterChar;

				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, _bossChar.Name);
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Story, _bossChar.Desc);

				// The chosen difficulty is saved in Info_Manager. This is probably what
				// SetIslandData uses when it later finds the selection after a return.
				MonoSingleton<Info_Manager>.instance.HeavenlyIsland.SetUserSelDifficultyType(type);
				_bossChar = _curStageData.Monster.BossMonsterChar;
				SetChar(_bossChar.PID);
				SetSkillList();				
			}

			SetRewardList();
		}
	}
	private void SetChar(int iCharPID)
	{
		// The preview character is created once and reused. It is attached to charPreviewGO when
		// one is assigned, or to this panel's own GameObject otherwise.
		if (_previewChar == null)
			_previewChar = CharUI.Create(charPreviewGO != null ? charPreviewGO : cachingGO);

		if (_previewChar != null)
		{
			_previewChar.SetChar(iCharPID, false, _charSortOrder, preview_idle, true, OnCharLoadingDone);
		}
	}

	void OnCharLoadingDone()
	{
		if (_previewChar == null)
			return;

		_previewChar.LoadMotionAudioClips(preview_idle);
	}

	void OnCardHelpBox()
	{
		// Pending invokes are cancelled so a reactivation restarts the cycle instead of stacking
		// another one on top. The scale is reset to the tween's start value. For example, if the
		// panel activates at time 0, the box grows at 5s and shrinks back at 8s.
		CancelInvoke("InvokeMethod_HelpBox");
		CancelInvoke("InvokeMethod_PlayHelpBox");

		helpBoxTW.enabled = false;
		helpBoxTW.cachedTransform.localScale = helpBoxTW.from;

		Invoke("InvokeMethod_PlayHelpBox", 5f);
	}

	void InvokeMethod_PlayHelpBox()
	{
		helpBoxTW.PlayForward();
		Invoke("InvokeMethod_HelpBox", 3f);
	}
	void InvokeMethod_HelpBox()
	{
		helpBoxTW.PlayReverse();
	}

	private void SetIslandLocalTimer()
	{
		long iRemainTime = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.GetHeavenlyIslandTime();

		// The TimeWork is created and registered under the key "Island_Panel" only on the first
		// activation. Later activations just reset its remaining time from Info_Manager.
		if (endTimer == null)
		{
			endTimer = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, iRemainTime);
			localTimer.InsertWork("Island_Panel", SetIslandTime, endTimer);
		}
		else
			endTimer.SetTimeValue(iRemainTime);

		if (localTimer.IsOnRefeating() == false)
			localTimer.OnRefeating();
	}

	private void SetIslandTime(TimeWork work)
	{
		// When the reset countdown runs out, the panel closes itself.
		if (work.IsEnd())
			ESCCloseEvent();

		Label_ResetTime.text = work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
	}

	private void SetSkillList()
	{
		// Starts from a copy of the boss's unit skills. The battle-cry and ability skills are
		// added only when their PIDs are positive. For example, 3 unit skills plus ability 12 with
		// no battle cry gives 4 cells.
		lstSkillPID = new List<int>(_bossChar.UnitSkillPIDs);
		if (_bossChar.BattleCrySkillPID > 0)
			lstSkillPID.Add(_bossChar.BattleCrySkillPID);
		if (_bossChar.AbilitySkillPID > 0)
			lstSkillPID.Add(_bossChar.AbilitySkillPID);

		SkillList.SetData(lstSkillPID.Count, -1);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Raid_SkillIcon obj = uiCell != null ? uiCell as UI_Raid_SkillIcon : null;
		// The cell must be a skill icon and the index must fall within the current skill list.
		if (obj != null && lstSkillPID.Count > idxItem)
			obj.SetSkillIcon(lstSkillPID[idxItem]);
	}

	private void onCreateDefReward(int idx, GameObject go)
	{
		// As each reward icon is created, its card component is collected. SetRewardList later
		// fills these icons in creation order.
		SRCardObjectCreator script = null;
		if (go != null)
		{
			script = go.GetComponent<SRCardObjectCreator>();
			_lstDefiniteRewardIcon.Add(script);
		}
	}

	private void onCreateProbReward(int idx, GameObject go)
	{
		SRCardObjectCreator script = null;
		if (go != null)
		{
			script = go.GetComponent<SRCardObjectCreator>();
			_lstProbabilltyRewardIcon.Add(script);
		}
	}

	private void SetRewardList()
	{
		int i = 0;
		// The definite rewards are copied so that inserting the first-time reward doesn't change
		// the shared reward data.
		List<SRNet.SReward_Value> reward = new List<SRNet.SReward_Value>(curDifficultyData.mRewardData.lstDefinite_Reward);

		bool recvFirst = lst_Clear_RewardPID.Contains(curDifficultyData.iRewardPID);

		// The first-time reward goes in the first slot until its reward PID shows up in the
		// cleared list. For example, 2 definite rewards that are unclaimed become 3 entries.
		if (recvFirst == false)
			reward.Insert(0, curDifficultyData.mRewardData.FirstTimeReward);

		foreach (var getter in _lstDefiniteRewardIcon)
		{
			if (i < reward.Count)
			{
				// A slot is shown only when there is an entry for it and that entry's item PID is
				// positive. Every other slot is hidden.
				if (reward[i].iItemPID > 0)
				{
					getter.SetCardData(SRCardObject.ECARD_TYPE.ITEM, reward[i].iItemPID);
					getter.SetActive(true);
				}
				else
					getter.SetActive(false);
			}
			else
				getter.SetActive(false);

			i++;
		}

		i = 0;
		// The probability list is only read, never changed, so it is used directly without
		// copying.
		reward = curDifficultyData.mRewardData.lstProbabillty_Reward;
		foreach (var getter in _lstProbabilltyRewardIcon)
		{
			if (i < reward.Count)
			{
				if (reward[i].iItemPID > 0)
				{
					getter.SetCardData(SRCardObject.ECARD_TYPE.ITEM, reward[i].iItemPID);
					getter.SetActive(true);
				}
				else
					getter.SetActive(false);
			}
			else
				getter.SetActive(false);

			i++;
		}
	}
#endregion // Set

	public void OnClickChar()
	{
		if (_previewChar != null)
			_previewChar.SetMotion(preview_Touch);
	}

	public void OnClickEasy()
	{
		if (IslandData.dicDifficultyData.ContainsKey(Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY))
			SetIslandType(Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY);
	}
	public void OnClickNormal()
	{
		if (IslandData.dicDifficultyData.ContainsKey(Info_HeavenlyIsland.EISLAND_DIFFICULTY.NORMAL))
			SetIslandType(Info_HeavenlyIsland.EISLAND_DIFFICULTY.NORMAL);
	}
	public void OnClickHard()
	{
		if (IslandData.dicDifficultyData.ContainsKey(Info_HeavenlyIsland.EISLAND_DIFFICULTY.HARD))
			SetIslandType(Info_HeavenlyIsland.EISLAND_DIFFICULTY.HARD);
	}

	public void OnClickDeck()
	{
		// Stamina is checked before level, so a player short on both sees the buy-stamina popup.
		// The deck setting opens only when both checks pass.
		if (_curStageData.iUse_Stemina > MonoSingleton<Info_Manager>.instance.User.sUser.Stamina)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyStamina();
		}
		else if (_curStageData.byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel())
		{
			MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(_curStageData.byRequire_Level);
		}
		else
		{
			MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND, _curStageData.iPID);
		}
	}

	public void OnPressRewardItem(SRCardObject cardObject)
	{
		int iCardPID = cardObject.GetCardPID();
		if (0 < iCardPID)
		{
			// The item info popup is placed 120 units above the pressed card, in world space.
			MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.SetItemInfo(iCardPID);
			MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.SetPosition_World(cardObject.transform.position, new Vector3(0, 120, 0));
		}
	}
	public void OffPressRewardItem()
	{
		MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.ClosePopup();
	}

	#region Recv
	public void Recv_Rpy_Heavenly_Island_Info(SRNet.Rpy_Heavenly_Island_Info rpy)
	{
		// The panel is activated first. Then the cleared list is stored before SetIslandData runs,
		// because that call ends in SetRewardList, which reads the cleared list.
		SetActive(true);

		lst_Clear_RewardPID = rpy.lst_Clear_RewardPID;

		SetIslandData(rpy.iHeavenlyIsland_UID);
	}
	#endregion
}
