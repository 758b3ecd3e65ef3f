/*
 * Shows gained character cards one at a time. A reward pack or single entries fill a queue, and
 * each dequeue skips non-card rewards, looks up the character's master data, fills the card's
 * labels, skill icons and attribute background, then plays an intro animation whose end
 * (CardAnimationEnd) reveals the card and a preview character. ClosePopup moves on to the next
 * queued card and only really closes once the queue is empty. While enabled, the popup hides the
 * panel root and the other active popups under the shared popup parent, and restores them when
 * disabled. A static reference to the live instance is set in Awake and cleared in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

/// <summary>
/// 캐릭터 획득 팝업
/// </summary>
public class UI_GetCard_Popup : PopupBase
{
	/// <summary>
	/// Stored by StartDequeueGetCard and invoked once from OnDisable, then cleared, so it fires
	/// when the popup hides after the last card.
	/// </summary>
	public delegate void CloseEvent();

	[SerializeField] private int		_charSortOrder = 1;
	[SerializeField] private GameObject	_rootTitle;
	[SerializeField] private GameObject Button_EventClose;
	[SerializeField] private CardData	_card;
	[SerializeField] private Transform	tr_BackgroundParent = null;
	[SerializeField] private GameObject	gCardAnimation = null;
	/// <summary>
	/// Pending rewards: either filled by the data pack's PeekCardQueue or created on first use by
	/// EnqueueGetCard.
	/// </summary>
	private Queue<RewardItemData>		_queCardItem = null;
	/// <summary>
	/// Character PID currently shown; used for the name lookup and for the preview character in
	/// CardAnimationEnd.
	/// </summary>
	private int							_iCardPID = 0;
	private CharUI						_previewChar = null;
	private CardBackground				_BG_Object = null;
	private CloseEvent					closeEvent = null;
	private static UI_GetCard_Popup		curCardPopup = null;
	private UI_Unit_CardInfoData		_cardData = null;

	private Info_Char.Master_Char sCharInfo;

	/// <summary>
	/// Popups this one switched off in OnEnable, so OnDisable turns back on exactly those and
	/// leaves already-hidden ones alone.
	/// </summary>
	private List<GameObject>					_lstExclusiveActivePopupGO		= new List<GameObject>();

	public static bool			IsExist				{ get { return curCardPopup != null; } }
	public static UI_GetCard_Popup CurGetCardPopup	{ get { return curCardPopup; } }

	private List<UI_Unit_SkillIcon> lstSkillIcon = new List<UI_Unit_SkillIcon>();

	/// <summary>
	/// Starts inactive, so the first SetActive(true) in StartDequeueGetCard runs OnEnable.
	/// </summary>
	void Awake()
	{
		curCardPopup = this;

		gCardAnimation.SetActive( false );
		_BG_Object	= new CardBackground(tr_BackgroundParent);

		this.SetActive( false );
	}

	/// <summary>
	/// FlexibleList2D creation callback; icons are appended in creation order, and DequeueGetCard
	/// indexes lstSkillIcon by skill slot.
	/// </summary>
	void OnCreateSkillIcon(int idxSlot, GameObject goCell)
	{
		UI_Unit_SkillIcon uiSkillIcon = goCell.GetComponent<UI_Unit_SkillIcon>();
		uiSkillIcon.InitObject(idxSlot);
		lstSkillIcon.Add(uiSkillIcon);
	}

	void OnCreateAbilityIcon(int idxSlot, GameObject goCell)
	{
		goCell.name = idxSlot.ToString();
		if(idxSlot == 0)
			goCell.SetActive(false);
	}

	protected override void OnDestroy()
	{
		sCharInfo			= null;

        curCardPopup		= null;
		_rootTitle			= null;
		Button_EventClose	= null;

		_card.Release();

		gCardAnimation	= null;
		if( _queCardItem != null )
		{
			_queCardItem.Clear();
			_queCardItem	= null;
		}

		_previewChar	= null;

		if( _BG_Object != null )
		{
			_BG_Object.Dispose();
		}
		_BG_Object		= null;

		Util.ListDeleteAll<GameObject>( ref _lstExclusiveActivePopupGO );

		lstSkillIcon.Clear();
		lstSkillIcon = null;

		_cardData = null;
		sCharInfo = null;

        base.OnDestroy();
    }

	/// <summary>
	/// Example: with three children under the popup parent (this popup, an active shop popup and an
	/// inactive one), only the shop popup is turned off and recorded.
	/// </summary>
	private void	OnEnable()
	{
		MonoSingleton<PanelManager>.instance.SetPanelRootActive( false );
		_lstExclusiveActivePopupGO.Clear();

		// 1 Depth팝업중 자신을제외한 나머지 UI 끄기
		var tr1Depth		= this.cachingTR;
		var trPopupRoot		= MonoSingleton<UI_PopupManager>.instance.GetPopupParent();
		int i1DepthMax		= trPopupRoot.childCount;
		for( int i = 0 ; i < i1DepthMax ; ++i )
		{
			var tr = trPopupRoot.GetChild(i);
			if( tr == tr1Depth )
				continue;

			var goChild = tr.gameObject;
			if( goChild.activeSelf == false )
				continue;

			goChild.SetActive(false);
			_lstExclusiveActivePopupGO.Add(goChild);
		}
	}
	private void	OnDisable()
	{
		MonoSingleton<PanelManager>.instance.SetPanelRootActive( true );

		// 꺼놓았던 팝업들 킴.
		for( var it1 = _lstExclusiveActivePopupGO.GetEnumerator() ; it1.MoveNext() ; )
			it1.Current.SetActive(true);
		_lstExclusiveActivePopupGO.Clear();

		// Cleared after the call because the EnqueueGetCard path never sets a new callback, so an
		// old one would otherwise fire again on a later close.
		if( closeEvent != null )
		{
			closeEvent();
			closeEvent = null;
		}

		if( _card.uiSkillTooltip != null )
			_card.uiSkillTooltip.CloseTooltip();
	}

	/// <summary>
	/// 뽑은 카드 확인 완료
	/// </summary>
	public override void ClosePopup()
	{
		// DequeueGetCard itself calls back here when only non-card entries remain, which then
		// reaches the final-close branch.
		if (_queCardItem.Count > 0)
		{
			DequeueGetCard();
		}
		else
		{
			if( _previewChar != null )
			{
				_previewChar.Remove();
				_previewChar	= null;
			}
			_BG_Object.CloseBackground();

			// Pairs with PauseShowMessage in StartDequeueGetCard.
			Notice_CS.ResumeShowMessage();
			base.ClosePopup();
		}
	}

	/// <summary>
	/// 카드 획득 팝업 오픈(List형식)
	/// </summary>
	public void OpenGetCardPopup_List(List<PlayerMyCharInfo> lst, CloseEvent refreshEvent = null )
	{
		StartDequeueGetCard( RewardItemDataPack.Create( lst ), refreshEvent );
	}

	/// <summary>
	/// 카드 획득 팝업 오픈
	/// </summary>
	public void OpenGetCardPopup(RewardItemDataPack dataPack, CloseEvent refreshEvent = null )
	{
		StartDequeueGetCard(dataPack, refreshEvent);
	}

	/// <summary>
	/// 카드를 큐에 쌓는다
	/// </summary>
	public void		EnqueueGetCard( RewardItemData data )
	{
		if( _queCardItem == null )
			_queCardItem	= new Queue<RewardItemData>();

		_queCardItem.Enqueue( data );

		// If the popup is already showing, the new entry just waits its turn behind the current
		// card.
		if( activeSelf == false )
			StartDequeueGetCard();
	}

	/// <summary>
	/// 카드 뽑기 큐 튕기기
	/// </summary>
	private void StartDequeueGetCard(RewardItemDataPack dataPack, CloseEvent refreshEvent = null)
	{
		// An empty or null pack is ignored and leaves any stored close callback untouched.
		if(dataPack == null || dataPack.IsCardQueEmpty)
			return;

		dataPack.PeekCardQueue( out _queCardItem );

		closeEvent = refreshEvent;
		StartDequeueGetCard();
	}

	private void		StartDequeueGetCard()
	{
		// Order matters: the popup is activated (running OnEnable) before the first card is
		// dequeued, so DequeueGetCard's close path acts on an open popup.
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		Notice_CS.PauseShowMessage();
		this.SetActive(true);
		DequeueGetCard();
	}

	private void		DequeueGetCard()
	{
		RewardItemData reward = null;
		// Null and non-card rewards are dropped. Example: a queue of [gold, card A] drops gold and
		// shows card A; a queue of [gold] closes the popup.
		while(reward == null || reward.IsCard == false)
		{
			if (_queCardItem.Count == 0)
            {
                this.ClosePopup();
                return;
            }

            reward = _queCardItem.Dequeue();
		}

		_iCardPID = 0;

		byte byEvolution	= 0;
		bool bGetCardFromItem = false;
		Def.E_ATTRIBUTE attr = Def.E_ATTRIBUTE.LIGHT;
		// Here iPID is a summon stone PID, mapped to its character; byEvolution stays 0, so no
		// evolution stars are shown for such cards.
		if (reward.bGetCardFromItem == true)
        {
            // PID는 카드 구슬임
            sCharInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(reward.iPID);
			_iCardPID						= sCharInfo.PID;
			bGetCardFromItem				= true;
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( reward.iPID, out sCharInfo );
            _iCardPID = reward.iPID;
            byEvolution		= reward.byEvolution;
		}

		// Unknown character: ClosePopup shows the next queued card or closes.
		if( sCharInfo == null )
        {
            ClosePopup();
            return;
        }

		attr	= sCharInfo.CardType.AttrType;

		if(byEvolution > 0)
        {
            _card.Evolution.SetEvolution( byEvolution);
            _card.Evolution.SetActive(true);
        }
        else
            _card.Evolution.SetActive(false);

        // Text becomes the Popup16 string plus "(qty Popup15)" using NGUI color tags. Example:
        // iDeltaQty 10 and iRealDeltaQty 7 give a red "10" followed by white text.
        if(bGetCardFromItem == true)
        {
            StringBuilder sbDesc = new StringBuilder();
            sbDesc.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Popup16"));
            
            string strRedColor	= string.Empty;
            if (reward.iDeltaQty > reward.iRealDeltaQty)
                strRedColor		= "[FF0000]";

            sbDesc.AppendFormat("({0}{1}[FFFFFF]{2})" , strRedColor, reward.iDeltaQty, MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
            _card.NameBg.SetActive(false);
            _card.DescBg.SetActive(true);

            _card.Label_Text.text = sbDesc.ToString();
            _card.Label_Name.SetActive(false);
            _card.Label_Text.SetActive(true);
        }
        else
        {
            _card.NameBg.SetActive(true);
            _card.DescBg.SetActive(false);

            _card.Label_Name.SetActive(true);
            _card.Label_Text.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(_card.Label_Name, MonoSingleton<Info_Manager>.instance.Char.GetCharName( _iCardPID ));
        }

		// Created once under CharPos and reused for later cards; kept hidden until
		// CardAnimationEnd.
		if( _previewChar == null )
			_previewChar	= CharUI.Create( _card.CharPos );

		_previewChar.SetActive( false );

        // Hides the close button, title and card during the intro animation; CardAnimationEnd
        // reverses each of these.
        Button_EventClose.SetActive(false);
        _rootTitle.SetActive(false);
        _card.SetActive(false);
		gCardAnimation.SetActive(true);

		_BG_Object.OpenBackground(attr);

		// Skill data for this character, read by skill slot index here and in OnClickSkillIcon.
		_cardData = new UI_Unit_CardInfoData(sCharInfo.PID);


		// The icons are made once and reused for every later card.
		if (_card.uiSkillList != null && lstSkillIcon.Count == 0)
			_card.uiSkillList.Create(OnCreateSkillIcon);

		if (_card.uiSkillTooltip != null)
			_card.uiSkillTooltip.Init();

		int lastIconExistCnt = this.lstSkillIcon.Count;
		int curIconExistCnt = Mathf.Max(lastIconExistCnt, this._cardData.iSkillCount);

		// Each icon gets the skill data at its slot and stays visible only if it reports isExist
		// afterwards.
		for (int idx = 0; idx < curIconExistCnt; ++idx)
		{
			UI_Unit_CardInfoData.SkillData skillData = this._cardData[idx];

			this.lstSkillIcon[idx].SetSkillIcon(skillData, 1, true);
			this.lstSkillIcon[idx].SetActive(lstSkillIcon[idx].isExist);
		}

		for (int idx = curIconExistCnt; idx < lastIconExistCnt; ++idx)
		{
			this.lstSkillIcon[idx].SetEmpty();
		}

		// Each icon is shown only when the character has that master skill, and the later steps
		// test activeSelf to know which one is present.
		_card.BattleCryIcon.SetActive(sCharInfo.masterBattleCrySkill != null);
		_card.AbilityIcon.SetActive(sCharInfo.masterAbilitySkill != null);

		if (_card.BattleCryIcon.activeSelf == true)
		{
			// The first UITexture under the icon object receives the skill image.
			UITexture icon = _card.BattleCryIcon.GetComponentsInChildren<UITexture>()[0];
			IconUtil.SetSkillIcon(icon, sCharInfo.masterBattleCrySkill.strIconName);
		}

		if (_card.AbilityIcon.activeSelf == true)
		{
			// Ability icon takes AbilityIcon_pos2 beside a battle-cry icon, otherwise
			// AbilityIcon_pos1.
			if (_card.BattleCryIcon.activeSelf == true)
				_card.AbilityIcon.transform.localPosition = _card.AbilityIcon_pos2;
			else
				_card.AbilityIcon.transform.localPosition = _card.AbilityIcon_pos1;

			UITexture icon = _card.AbilityIcon.GetComponentsInChildren<UITexture>()[0];
			IconUtil.SetSkillIcon(icon, sCharInfo.masterAbilitySkill.strIconName);
		}
	}

	public void OnClickSkillIcon(GameObject gIcon)
	{
		if (_card.uiSkillTooltip == null)
			return;
		
		// The clicked icon's GameObject name is parsed as its skill slot index; the tooltip opens
		// only when that slot has skill data.
		int idx = Convert.ToInt32(gIcon.name);
		var skill = _cardData[idx];
		if(skill != null)
			_card.uiSkillTooltip.OpenSkillToolTip(_cardData, skill, _card.tootip_pos.transform);
	}

	public void OnClickBattleCryIcon()
	{
		if (_card.uiSkillTooltip == null)
			return;

		if (_card.BattleCryIcon.activeSelf)
		{
			// Title comes from the battle-cry skill's own name key; the ability tooltip uses the
			// fixed "Unit10" string instead.
			string name = MonoSingleton<Info_Manager>.instance.String.GetString(sCharInfo.masterBattleCrySkill.GetSkillName());
			_card.uiSkillTooltip.SetTooltipInfo(sCharInfo.masterBattleCrySkill.strIconName,name,sCharInfo.masterBattleCrySkill.GetSkillDesc());
			_card.uiSkillTooltip.OpenTooltip();
		}
	}

	public void OnClickAbilityIcon()
	{
		if (_card.uiSkillTooltip == null)
			return;

		if (_card.AbilityIcon.activeSelf)
		{
			string name = MonoSingleton<Info_Manager>.instance.String.GetString("Unit10");
			_card.uiSkillTooltip.SetTooltipInfo(sCharInfo.masterAbilitySkill.strIconName, name, sCharInfo.masterAbilitySkill.GetSkillDesc());
			_card.uiSkillTooltip.OpenTooltip();
		}
	}

	public void OnReleaseSkillIcon()
	{
		if (_card.uiSkillTooltip != null )
			_card.uiSkillTooltip.CloseTooltip();
	}

	/// <summary>
	/// 카드 뽑기 오픈시 애니메이션이 끝났을때 실행
	/// </summary>
	public void CardAnimationEnd()
	{
		// Runs when the intro animation ends: it shows the close button, title and card, hides the
		// animation, then shows the preview character for _iCardPID and starts it.
		Button_EventClose.SetActive(true);
        _rootTitle.SetActive(true);
        _card.SetActive(true);
        gCardAnimation.SetActive(false);

        if( _previewChar != null )
		{
			_previewChar.SetActive( true );
			_previewChar.SetCharImmediately(_iCardPID, true, _charSortOrder, SpriteAniName.E_TYPE.Social_Idle, false);
			_previewChar.PlayStart();
		}
	}

	/// <summary>
	/// 강화 성공
	/// </summary>
	public void		Recv_Rpy_Card_Evolution( PlayerMyCharInfo sCardInfo, CloseEvent refreshEvent )
	{
		// A single evolved card is wrapped into a one-entry pack and shown through the same queue
		// path.
		StartDequeueGetCard( RewardItemDataPack.Create( sCardInfo ), refreshEvent );
	}

	public void		Recv_Rpy_Items_Take(RewardItemDataPack dataPack)
	{
		StartDequeueGetCard( dataPack );
	}
	

	/// <summary>
	/// Serialized references to the card's widgets; SetActive toggles the card root, and Release
	/// drops the references on destroy.
	/// </summary>
	[System.Serializable]
	struct CardData
	{
		[SerializeField] private GameObject	root;

		public UILabel						Label_Text;
		public UILabel						Label_Name;
		public GameObject					NameBg;
		public GameObject					DescBg;
        public UIEvolutionStars				Evolution;
		public GameObject					CharPos;

		public FlexibleList2D				uiSkillList;
		public UI_Unit_SkillTooltip			uiSkillTooltip;
		public GameObject					tootip_pos;

		public Vector3						AbilityIcon_pos1;		// 궁극기 아이콘이 없을때의 Ability 위치
		public Vector3						AbilityIcon_pos2;		// 궁극기 아이콘이 있을때의 Ability 위치
		public GameObject					AbilityIcon;
		public GameObject					BattleCryIcon;
		
		public void SetActive(bool bActive)
		{
			root.SetActive( bActive );
		}
		public void Release()
		{
			root			= null;
			Label_Text		= null;
			Label_Name		= null;
			Evolution		= null;
			CharPos			= null;

			uiSkillList		= null;
			uiSkillTooltip	= null;
			tootip_pos		= null;
			AbilityIcon		= null;
			BattleCryIcon	= null;
		}
	}


	/// <summary>
	/// UI 배경 관리 클래스
	/// </summary>
	public class CardBackground
	{
		/// <summary>
		/// Keeps one instantiated background per attribute under root. Each is created on first
		/// request and toggled on later requests.
		/// </summary>
		private Transform root;
		private Dictionary<Def.E_ATTRIBUTE, GameObject> dicBackground;
		public CardBackground(Transform parent)
		{
			root = parent;
			dicBackground = new Dictionary<Def.E_ATTRIBUTE, GameObject>();
        }

		public void Dispose()
		{
			root = null;
			Util.DicDeleteAll<Def.E_ATTRIBUTE, GameObject>(ref dicBackground);
		}

		/// <summary>
		/// UI배경 생성
		/// </summary>
		/// <param name="att">속성</param>
		private void CreateBackground(Def.E_ATTRIBUTE att)
		{
			// The prefab path ends in the attribute's byte value, so an attribute with value 2
			// loads "UI_getChar_BG_2"; the instance is parented under root at unit scale and zero
			// position.
			string path = string.Format("Prefab/UI/Lobby/Popup/UI_getChar_BG_{0}", (byte)att);
			GameObject bgPrefab = SR_Global.Resource_Load_Prefab(path, true, false) as GameObject;
			GameObject bgObject = GameObject.Instantiate(bgPrefab) as GameObject;
			Transform bgObjectRoot = bgObject.transform;
			bgObjectRoot.parent = root;
			bgObjectRoot.localScale = Vector3.one;
			bgObjectRoot.localPosition = Vector3.zero;
			dicBackground.Add(att, bgObject);
		}

		/// <summary>
		/// 요청한 UI배경 오픈
		/// </summary>
		/// <param name="att">속성(E_ATTRIBUTE)</param>
		public void OpenBackground(Def.E_ATTRIBUTE att)
        {
			// After this step, the requested background is the only active one.
			if (dicBackground.ContainsKey(att) == false)
				CreateBackground(att);

			for (var it = dicBackground.GetEnumerator(); it.MoveNext(); )
            {
				bool isOn = (it.Current.Key == att);
				it.Current.Value.SetActive(isOn);
            }
        }

		/// <summary>
		/// 켜져있는 UI배경 끄기
		/// </summary>
		public void CloseBackground()
		{
			// Backgrounds are only hidden, not destroyed, so reopening the same attribute reuses
			// its object.
			for (var it = dicBackground.GetEnumerator(); it.MoveNext(); )
			{
				if (it.Current.Value.activeSelf == false)
					continue;

				it.Current.Value.SetActive(false);
			}
		}
    }
}
