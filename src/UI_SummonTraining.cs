/*
 * Drives a board-game style panel where the current summoner's character steps along numbered
 * boards. Opening the panel sends an info request, and activation lays out the character, reward
 * boxes on the even boards ahead, the next-board arrow, the background and the scroll. A click on
 * the board that matches the current step either asks the server for a reward on battlefield
 * boards or moves on after a match check. Server replies then advance the character. Arrival opens
 * the current box and, half a second later, a reward popup; closing that popup hides the box and
 * starts the next one shaking. While a reward list is held, board clicks and reset are refused.
 */
using UnityEngine;
using System.Collections.Generic;
using SRDefine;
using SRNet;
using DG.Tweening;

public class UI_SummonTraining : PanelBase
{
	[SerializeField] private UILabel _LabelReset;
	[SerializeField] private SummonTrainingBG _Background;

	[SerializeField] private tk2dSprite[] _arrSprite_BoardAndBridge;

	[SerializeField] private BoardMap _boardMap;

	[SerializeField] private UIScrollView boardScroll;
	[SerializeField] private UI_TooltipGuildEtcBuff _uiGuildBuffTooltip;
	[SerializeField] private UI_UsedCost _uiUsedCost;

	[SerializeField] private GameObject Stage6_AddReward;

	[SerializeField] private BoardArrowData _boardArrowData;
	[SerializeField] private UI_SummonTrainMatchCharPopup _popupMatchChar;

	/// <summary>
	/// The methods are called on this field itself, so the transform that Init caches stays in it.
	/// Init must run before LinkToBoard, which needs that transform.
	/// </summary>
	[System.Serializable]
	private struct BoardArrowData
	{
		[SerializeField] private GameObject _root;
		[SerializeField] private GameObject _boardEfx;
		[System.NonSerialized] private Transform _trRoot;

		public void Init()
		{
			_trRoot = _root.transform;
			SetHide();
		}
		public void Release()
		{
			_root = null;
			_boardEfx = null;
			_trRoot = null;
		}
		public void LinkToBoard(Transform trBoard, bool bShowBoardEfx)
		{
			_root.SetActive(true);
			_boardEfx.SetActive(bShowBoardEfx);

			// The arrow is reparented under the board at unit scale and the board's world
			// position, so it moves with that board.
			_trRoot.parent = trBoard;
			_trRoot.localScale = Vector3.one;
			_trRoot.position = trBoard.position;
		}
		public void SetHide()
		{
			_root.SetActive(false);
		}
	}

	/// <summary>
	/// Wraps one item box created under the panel, plus its looping shake. A box is placed on a
	/// board, opened when the character arrives, and hidden when its popup closes.
	/// </summary>
	private class RewardBoxData
	{
		private ItemBox _box;
		private Sequence _seq;
		private bool _isStage6Reward;

		public RewardBoxData(GameObject parent)
		{
			_box = ItemBox.Create(parent);
		}

		public void Release()
		{
			if(_box != null)
			{
				GameObject.Destroy(_box.cachingGO);
				_box = null;
			}

			_seq = null;
		}

		public void SetActive(bool bActive)
		{
			if (_box != null)
			{
				_box.SetActive(bActive);

				if (bActive == false)
					SeqPause();
			}
		}

		public void SeqPlay()
		{
			// The sequence is built once and afterwards only resumed. The rotation and position
			// shakes run together for 0.75 s, after a 3.5 s delay, and loop without end.
			if(_seq == null)
			{
				_seq = DOTween.Sequence();
				Transform tr = _box.cachingTR;
				_seq.Append(tr.DOShakeRotation(0.75f, 45f, 20, 45f));
				_seq.Insert(0f, tr.DOShakePosition(0.75f, 2f, 40, 90f, false));
				_seq.SetDelay(3.5f).SetLoops(-1);
			}

			_seq.Play();
		}

		public void SeqPause()
		{
			if (_seq != null)
				_seq.Pause();
		}

		public void SetToBoard(Transform trBoard, bool bSecret, bool bStage6)
		{
			if(trBoard != null)
			{
				var pos = trBoard.position;
				_box.SetParent(trBoard, pos.x, pos.y + 18f, pos.z);
				_box.SetClosed(2, 1, true);
				if (bSecret)
					_box.MakeSecretBox();
				else
					_box.MakeNormalBox();

				_isStage6Reward = bStage6;
			}
		}

		public bool DoOpen()
		{
			if(_box != null)
			{
				_box.DoOpen();
			}

			// The flag is returned even when the box is gone, so the caller can still hide the
			// extra reward marker.
			return _isStage6Reward;
		}
	}

	/// <summary>
	/// Boxes are kept in board order. The index points at the box that opens next, and is -1 when
	/// none are shown.
	/// </summary>
	private List<RewardBoxData> _listRewardBoxData;
	private int _idxCurrRewardBoxData = -1;
	private RewardBoxData _currRewardBoxData;

	private Char2DAnimation _PlayerChar;
	private int _currBoardIndex;

	private List<UI_RewardInfo_Popup.SRewardInfo> _recvRewardList;

	/// <summary>
	/// Blocks clicks, reset and help while the character animates between boards.
	/// </summary>
	private bool isPlayerCharJumping { get { return _PlayerChar != null && _PlayerChar.isJumping; } }

	protected override void Awake()
	{
		base.Awake();
		_uiUsedCost.Init();
		// The click handler is bound by name, so renaming OnClickBoard stops board clicks.
		_boardMap.InitResources(new EventDelegate(this, "OnClickBoard"));
		var cloudAni = CloudAnimation.Create(cachingTR);
		cloudAni.SetCloud(5);
		_boardArrowData.Init();
		_popupMatchChar.Init();
	}

	protected override void OnDestroy()
	{
		_LabelReset = null;
		_Background = null;

		for (int i = 0; i < _arrSprite_BoardAndBridge.Length; ++i)
			_arrSprite_BoardAndBridge[i] = null;

		_arrSprite_BoardAndBridge = null;

		boardScroll = null;

		_uiGuildBuffTooltip = null;

		_uiUsedCost = null;
		_popupMatchChar = null;

		_currRewardBoxData = null;
		if(_listRewardBoxData != null)
		{
			foreach (var data in _listRewardBoxData)
				data.Release();

			_listRewardBoxData.Clear();
			_listRewardBoxData = null;
		}

		_boardArrowData.Release();
		_PlayerChar = null;
		_recvRewardList = null;

		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
		// Clearing the pending reward lets board clicks and reset through again.
		_recvRewardList = null;

		NetManager_GS.instance.Send_Req_SummonTraining_Info();
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();

		Info_Manager.instance.Map.SetGameMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING);

		_uiGuildBuffTooltip.SetTooltip(Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.SUMMONERS_BATTLE);
		_uiUsedCost.SetForceClose();
		SetMyCharList();
	}


	/// <summary>
	/// Close Panel when User Press ESC Key
	/// </summary>
	public override void ESCCloseEvent()
	{
		// Closes the innermost layer first: the match popup, then the expanded cost list, and only
		// then the panel.
		if (_popupMatchChar != null && _popupMatchChar.activeSelf)
		{
			_popupMatchChar.OnClickClose();
			return;
		}

		if (_uiUsedCost.ESCCloseEvent())
			return;

		base.ESCCloseEvent();
	}


	private void SetMyCharList()
	{
		// SetPlayerCharSpawn sets the current board index, which MoveScrollToCenter reads, so it
		// must run first. The reward boxes and arrow take their boards from the match step.
		_uiUsedCost.SetUsedCost(Info_Manager.instance.SummonTraining.iUsedCostSum);
		SetResetCount();
		SetPlayerCharSpawn();
		SetRewardBox();
		SetNextBoardEfx();
		CheckBackground();
		MoveScrollToCenter();
	}

	// LabelReset
	private void SetResetCount()
	{
		Info_Manager.instance.String.SetLabel(_LabelReset, string.Format("SummonTraining4+ : {0}", Info_Manager.instance.SummonTraining.byResetCount));
	}

	private void SetPlayerCharSpawn()
	{
		setCurrBoardIndex(Info_Manager.instance.SummonTraining.byMatchStep);

		int iSummonerPID = Info_Manager.instance.Deck.CurrentSummoner.PID;

		// A character made for another summoner is destroyed, and a new one is loaded from a
		// prefab keyed by PID. If that prefab is missing, the method logs and leaves no character,
		// and later moves then skip the animation.
		if (_PlayerChar != null)
		{
			if (_PlayerChar.iCharPID != iSummonerPID)
			{
				GameObject.Destroy(_PlayerChar.cachingGO);
				_PlayerChar = null;
			}
		}

		if (_PlayerChar == null)
		{
			string key = string.Format("Prefab/UI/Lobby/SummonTraining/Char2D_{0}", iSummonerPID);
			var go = SR_Global.Resource_Load_Prefab(key) as GameObject;

			if (go == null)
			{
				Debug.LogErrorFormat("[{0}] is not Exist Please Check Data", key);
				return;
			}

			_PlayerChar = (GameObject.Instantiate(go) as GameObject).GetComponent<Char2DAnimation>();
		}

		if (_PlayerChar != null)
		{
			_PlayerChar.SetPlayerCharSpawn(iSummonerPID, _boardMap.GetBoard(_currBoardIndex));
		}
	}


	private void CheckBoard(int index)
	{
		// A battlefield asks the server for the reward and moves on its reply. Any other board
		// moves at once when CheckMatchUser allows it.
		if (BoardMap.IsBattleField(index))
		{
			Send_Req_SummonTraining_Reward();
		}
		else if (Info_Manager.instance.SummonTraining.CheckMatchUser())
		{
			MoveToNextBoard(index);
		}
	}

	private void MoveScrollToCenter()
	{
		boardScroll.ResetPosition();
		var boardPos = _boardMap.GetBoard(_currBoardIndex);
		Transform trClip = boardScroll.transform;

		{
			var vBoardPos = boardPos.position;
			vBoardPos.Set(vBoardPos.x, 0, 0);
			boardScroll.MoveAbsolute(vBoardPos * -1f);
		}
		{
			var vClip = trClip.localPosition;
			// Clamps the scroll's x to between -1280 and 0, so a board far to either side cannot
			// scroll past the ends. The clip offset is kept opposite to the position, matching the
			// scroll view.
			if (vClip.x > 0)
			{
				vClip.Set(0f, 0f, 0f);
				boardScroll.panel.clipOffset = vClip * -1f;
				trClip.localPosition = vClip;
			}
			else if (vClip.x < (-1280f))
			{
				vClip.Set(-1280f, 0f, 0f);
				boardScroll.panel.clipOffset = vClip * -1f;
				trClip.localPosition = vClip;
			}
		}
	}

	private void MoveToNextBoard(int index)
	{
		// Setting the index first also swaps the cost list's tier list for the new board.
		setCurrBoardIndex(index + 1);
		MoveBoardDelegate();
	}

	private void setCurrBoardIndex(int idxBoard)
	{
		_currBoardIndex = idxBoard;

		//---[Set current board UI_UsedCost BoardReward Count]
		Info_SummonTraining.Master_RewardCostList masterRewardCostList;
		// A board without a tier list leaves the cost list unchanged.
		if (Info_Manager.instance.SummonTraining.TryGetRewardCostMasterByBoardIndex(_currBoardIndex, out masterRewardCostList))
		{
			_uiUsedCost.SetMasterRewardCostList(masterRewardCostList);
		}
	}
	
	private void MoveBoardDelegate()
	{
		Debug.LogFormat("MovePos: {0}", _currBoardIndex);

		if (_PlayerChar != null)
		{
			Transform boardPos = _boardMap.GetBoard( _currBoardIndex );
			if (boardPos != null)
			{
				_PlayerChar.MoveAndJumpAnimation( boardPos, MoveCompleteDelegate );
			}
		}
		else
		{
			// With no character, the arrival handling runs at once.
			MoveCompleteDelegate();
		}
	}

	private void MoveCompleteDelegate()
	{
		// The move ends after an animation, so if the panel closed in the meantime the arrival is
		// ignored.
		if (!IsActive())
			return;

		_boardMap.BoardJumpAnimation(_currBoardIndex);

		if (_PlayerChar != null)
			_PlayerChar.SetOnBoard(_boardMap.GetBoard(_currBoardIndex));

		// A completed board plays the finishing animation before it opens the box. A battlefield
		// opens the match popup only when a match character exists. Any other board opens its box
		// right away.
		if (_boardMap.IsComplete(_currBoardIndex))
		{
			if ( _PlayerChar != null )
				_PlayerChar.CompleteAnimation(OpenRewardBoxAni);
			else
				OpenRewardBoxAni();
		}
		else if(BoardMap.IsBattleField(_currBoardIndex))
		{
			if (Info_Manager.instance.SummonTraining.IsExsitMatchChar())
				_popupMatchChar.Open();

			CheckBackground();
		}
		else
		{
			OpenRewardBoxAni();
		}
	}

	private void SetRewardBox()
	{
		bool bRexistStage6RewardBox = false;
		byte currStep = Info_Manager.instance.SummonTraining.byMatchStep;

		_currRewardBoxData = null;
		// Boxes cover the even boards from just ahead through 30. Step 0 gives 31>>1 = 15 boxes on
		// boards 2 to 30, step 2 gives 14 boxes on 4 to 30, and step 30 gives none. The list only
		// grows, and surplus boxes are hidden.
		int iNumRewardBox = (30 - currStep + 1) >> 1;
		if (iNumRewardBox > 0)
		{
			if (_listRewardBoxData == null)
				_listRewardBoxData = new List<RewardBoxData>();

			int iExistBox = _listRewardBoxData.Count;			
			if (iExistBox < iNumRewardBox)
			{
				var cachingGO = this.cachingGO;
				for (int i = iExistBox; i < iNumRewardBox; ++i)
				{
					_listRewardBoxData.Add(new RewardBoxData(cachingGO));
				}
			}

			_idxCurrRewardBoxData = 0;
			_currRewardBoxData = _listRewardBoxData[_idxCurrRewardBoxData];
			_currRewardBoxData.SeqPlay();

			// The first box goes on the next even board: step 3 starts at 4, and step 4 starts at
			// 6.
			int boardIndex = currStep + 1;
			if ((currStep & 1) == 0)
				++boardIndex;

			var enumerator = _listRewardBoxData.GetEnumerator();
			int idx = 0;
			while(enumerator.MoveNext())
			{
				var v = enumerator.Current;
				if(idx++ < iNumRewardBox)
				{				
					bool bStage6 = Info_SummonTraining.IsMidRewardBoard(boardIndex);
					if (bStage6)
						bRexistStage6RewardBox = true;

					bool bSecret = Info_SummonTraining.IsSceretStage(boardIndex);
					v.SetToBoard(_boardMap.GetBoard(boardIndex), bSecret, bStage6);
					v.SetActive(true);
					// 하나만 Play하기 위한 로직
					if (_currRewardBoxData != v)
						v.SeqPause();

					boardIndex += 2;
				}
				else
				{
					v.SetActive(false);
				}
			}
		}
		else
		{
			// From step 30 on there are no boxes, so every box is hidden and the index is reset.
			if(_listRewardBoxData != null)
			{
				_idxCurrRewardBoxData = -1;
				foreach (var v in _listRewardBoxData)
				{
					v.SetActive(false);
				}
			}

		}

		// The extra reward marker shows only while a placed box sits on a mid-reward board.
		if( Stage6_AddReward != null )
		{
			Stage6_AddReward.SetActive(bRexistStage6RewardBox);
		}
	}

	private void SetNextBoardEfx()
	{
		byte currStep = Info_Manager.instance.SummonTraining.byMatchStep;

		int nextBoardIndex = currStep + 1;
		Transform nextBoard = _boardMap.GetBoard(nextBoardIndex);
		if (nextBoard != null)
		{
			// The board effect shows only for an even step, that is, when the next index is odd.
			// When there is no board past the current one, the arrow hides.
			bool bShowBoardEfx = (currStep & 1) == 0;
			_boardArrowData.LinkToBoard(nextBoard, bShowBoardEfx);
		}
		else
		{
			_boardArrowData.SetHide();
		}
	}

	private void OpenRewardBoxAni()
	{
		// 보물상자
		if(_currRewardBoxData != null)
		{
			if (_currRewardBoxData.DoOpen())
			{
				if (Stage6_AddReward != null)
					Stage6_AddReward.SetActive(false);
			}
		}

		// The popup is invoked by name after 0.5 s, so renaming ivk_OpenRewardPopup silently drops
		// it.
		this.Invoke("ivk_OpenRewardPopup", 0.5f);
	}

	void ivk_OpenRewardPopup()
	{
		// Only a received reward list opens a popup, so an arrival with no reward reply shows
		// none.
		if( _recvRewardList != null)
		{
			var PopupList = MonoSingleton<UI_PopupManager>.instance;
			// Special boards also show the spent-cost rank, reward level and quantity for this
			// board.
			if (Info_SummonTraining.IsSpecialRewardBoard(_currBoardIndex))
			{
				int iRewardsPedistal;
				int iRewardLevel;
				int iRecvRewardQty;
				int currSpendCost = Info_Manager.instance.SummonTraining.GetRewardCostRankAndRewardQty
					( _currBoardIndex, out iRewardsPedistal, out iRewardLevel, out iRecvRewardQty);

				PopupList.Popup_RewardInfo_SummonTrainingSpecial.OpenRewardPopup
				(
					iRewardsPedistal, currSpendCost, iRewardLevel, iRecvRewardQty, 
					_recvRewardList, 
					onRewardPopupClosed
				);
			}
			else
			{
				PopupList.Popup_RewardInfo.OpenRewardPopup(_recvRewardList, onRewardPopupClosed);
			}
		}
	}
	void onRewardPopupClosed()
	{
		// Hides the opened box and starts the next one shaking. Clearing the list afterwards lets
		// clicks through again.
		if(_currRewardBoxData != null)
		{
			_currRewardBoxData.SetActive(false);
			_currRewardBoxData = null;

			if(_listRewardBoxData != null)
			{
				++_idxCurrRewardBoxData;
				if(_idxCurrRewardBoxData >= 0 && _idxCurrRewardBoxData < _listRewardBoxData.Count)
				{
					_currRewardBoxData = _listRewardBoxData[_idxCurrRewardBoxData];
					_currRewardBoxData.SeqPlay();
				}
			}
		}
		_recvRewardList = null;
	}

	
	public void CheckBackground()
	{
		// Each background stage spans ten steps: for example, step 25 gives stage 2.
		int iStageIdx = Info_Manager.instance.SummonTraining.byMatchStep / 10;
		_Background.ChangeStage(iStageIdx);
	}

	public void OnClickUsedCost()
	{
		_uiUsedCost.ExpandToggle();
	}

	public void OnOpenMarket()
	{
		UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.SUMMON_TRAINING);
	}

	public void OnReset()
	{
		if (isPlayerCharJumping)
			return;

		if (_recvRewardList != null)
			return;

		// A count of 0 or less only shows a toast. Otherwise a confirm box sends the reset
		// request, and the reply closes the popups and rebuilds the panel.
		if (Info_Manager.instance.SummonTraining.byResetCount <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast76", 0.5f);
			return;
		}

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg
		(
			UI_MsgBoxManager.EBOX_TYPE.Toast_NonClose,
			Info_Manager.instance.String.GetString("Toast43"),
			new UI_MsgBoxManager.MSGBOX_EVENT(() =>
			{
				NetManager_GS.instance.Send_Req_SummonTraining_Reset();
			})
		);
	}

	public void OnClickBoard(GameObject go)
	{
		if (isPlayerCharJumping)
			return;

		if (_recvRewardList != null)
			return;

		string boardName = go.name;
		Debug.LogFormat("UI_SummonersBattle::OnClickBoard => {0}", boardName);
		int tryBoard;
		// Only the board whose name equals the current step reacts.
		int.TryParse(boardName, out tryBoard);
		int matchStep = Info_Manager.instance.SummonTraining.byMatchStep;
		if (matchStep == tryBoard)
		{
			CheckBoard(matchStep);
		}
	}

	public void OnGuildBuffButtonPressed()
	{
		_uiGuildBuffTooltip.SetActive(true);
	}

	public void OnGuildBuffButtonReleased()
	{
		_uiGuildBuffTooltip.SetActive(false);
	}

	public override void OnHelp()
	{
		if (isPlayerCharJumping)
			return;

		base.OnHelp();
	}

	///////////////////////////////////////////////////////////
	#region [Recv_Rpy - 서버 응답 패킷 처리]
	public void Recv_Rpy_SummonTraining_Info()
	{
		SetResetCount();
	}

	public void Recv_Rpy_SummonTraining_Reset()
	{
		_popupMatchChar.OnClickClose();
		MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.ClosePopup();
		SetMyCharList();
	}

	public void Recv_Rpy_SummonTraining_MatchUser()
	{
		// After a match, the character moves from its current board to the next one.
		MoveToNextBoard(_currBoardIndex);
	}

	void Send_Req_SummonTraining_Reward()
	{
		NetManager_GS.instance.Send_Req_SummonTraining_Reward();
	}

	public void Recv_Rpy_SummonTraining_Reward(List<UI_RewardInfo_Popup.SRewardInfo> rewardList)
	{
		// The list is stored before the move so that the arrival can open the popup with it.
		// Clicks stay blocked until that popup closes.
		_recvRewardList = rewardList;
		MoveToNextBoard(_currBoardIndex);
		SetNextBoardEfx();
	}

	#endregion
	///////////////////////////////////////////////////////////
}
