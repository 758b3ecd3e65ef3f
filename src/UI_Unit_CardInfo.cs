/*
 * Drives the unit card detail panel. OpenUnitInfo builds the tab buttons and popups on first use,
 * wraps the chosen card PID in a UI_Unit_CardInfoData, passes it to the base info view and opens
 * the first tab. SetTab and SetTabInfo keep one of the property, skill and summon stone tabs open.
 * The Recv_Rpy_* handlers let the data object recompute before the panels redraw. Popups report
 * back through OnOpenPopup and OnClosePopup, which keep an ordered stack that drives the popup
 * root, the shared background and ESC handling. A static reference is set on first open, cleared
 * on destroy, and returned by GetUnitScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Unit_CardInfo : CachingMonoBehaviour
{
	#region Enum
	/// <summary>
	/// Values double as tab indexes: InitObject finds the button named Button_Tab_ plus each value
	/// below END, and OnClickTabButton reads that trailing digit back.
	/// </summary>
	public enum EUNIT_TAB : byte
	{
		PROPERTY = 0,
		SKILL = 1,
		SUMMONSTONE = 2,
		END
	}
	
	/// <summary>
	/// Holds one tab button's on and off sprites and its label; byType is the button's tab index,
	/// which lets the skill tab be greyed out for a card the user doesn't own.
	/// </summary>
	struct SUNIT_TAB
	{
		public GameObject Sprite_On;
		public GameObject Sprite_Off;
		public UILabel Label_Text;
		
		private byte byType;
		private bool m_HaveCard;

		/// <summary>
		/// Looks up the Sprite_On, Sprite_Off and Label_Text children under trTab, and expects each
		/// of them to exist.
		/// </summary>
		public SUNIT_TAB(Transform trTab, byte _byType, bool bHaveCard = false)
		{
			byType = _byType;
			
			Sprite_On = trTab.FindChild("Sprite_On").gameObject;
			Sprite_Off = trTab.FindChild("Sprite_Off").gameObject;
			Label_Text = trTab.FindChild("Label_Text").GetComponent<UILabel>();
			m_HaveCard = bHaveCard;
		}
		
		public void SetTabSelected()
		{
			Sprite_On.SetActive(true);
			Sprite_Off.SetActive(false);
			
			Label_Text.color = Color.white;
			Label_Text.effectStyle = UILabel.Effect.Shadow;
		}

		/// <summary>
		/// Only the skill tab reacts to bHaveCard: when it is false, that tab gets a dark label and
		/// a grey off sprite. Every other tab, and the skill tab of an owned card, gets the beige
		/// label and a white sprite.
		/// </summary>
		public void SetTabUnSelected(bool bHaveCard = true)
		{
			m_HaveCard = bHaveCard;
			Sprite_On.SetActive(false);
			var spri = Sprite_Off.GetComponent<UISprite>();
			if(byType == (byte) UI_Unit_CardInfo.EUNIT_TAB.SKILL && !bHaveCard)
			{
				Label_Text.color = new Color32(100,100,100,255);
				spri.color = new Color32(150,150,150,255);
			}
			else
			{
				Label_Text.color = new Color32(155,146,123,255);
				spri.color = Color.white;
			}
			Sprite_Off.SetActive(true);
			Label_Text.effectStyle = UILabel.Effect.None;
		}

		public bool IsHaveCard()
		{
			return m_HaveCard;
		}
	}
	#endregion
	
	/// <summary>
	/// Set by InitObject and cleared in OnDestroy. OpenUnitInfo treats null as not yet initialized,
	/// and GetUnitScript hands the reference to other code.
	/// </summary>
	static UI_Unit_CardInfo script_CardInfo = null;
	[SerializeField] UI_Unit_BaseInfo script_BaseInfo;
	[SerializeField] UI_Unit_PropertyTab script_PropertyTab;
	[SerializeField] UI_Unit_SkillTab script_SkillTab;
	[SerializeField] UI_Unit_StoneTab script_StoneTab;
	[SerializeField] UI_Unit_PopupBackground _uiPopupBG;		// 팝업 백그라운드
	[SerializeField] UI_Alarm _skillPointAlarm;

	/// <summary>
	/// This accessor and the next two run the panel's InitObject on first use, so callers get an
	/// initialized component whatever the call order; the stone tab accessor does no such check.
	/// </summary>
	public UI_Unit_BaseInfo m_BasInfo
	{
		get
		{
			if(false == script_BaseInfo.initialized)
				script_BaseInfo.InitObject();
			return script_BaseInfo;
		}
	}

	public UI_Unit_PropertyTab m_Property
	{
		get
		{
			if(false == script_PropertyTab.m_CheckInit)
				script_PropertyTab.InitObject();	
			return script_PropertyTab;		
		}
	}

	public UI_Unit_SkillTab m_SkillTab
	{
		get
		{
			if(false == script_SkillTab.m_CheckInit)
				script_SkillTab.InitObject();
			return script_SkillTab;		
		}
	}
	
	public UI_Unit_StoneTab m_StoneTab
	{
		get
		{
			return script_StoneTab;		
		}
	}
	
	/// <summary>
	/// One entry per EUNIT_TAB value, in index order, filled by InitObject; SetTab relies on the
	/// list index being the tab index.
	/// </summary>
	List<SUNIT_TAB> lstTab = new List<SUNIT_TAB>();	
	/// <summary>
	/// Kept so that refreshes and card switches reopen the same tab instead of tab 0.
	/// </summary>
	int _iCurrTabIndex;

	UI_Unit_CardInfoData _cardData = null;
	/// <summary>
	/// Both return 0 before a card is loaded. A lCardUID of 0 or less is how SetTab and
	/// OnClickTabButton detect a card the user doesn't own.
	/// </summary>
	public int iCardPID { get { return _cardData == null ? 0 : _cardData.iCardPID; } }
	public long lCardUID { get { return _cardData == null ? 0 : _cardData.lCardUID; } }
	public UI_Unit_CardInfoData sCharInfo { get { return _cardData; } }

	/// <summary>
	/// Clears the static reference so the next instance initializes again, and releases the card
	/// data object this panel owns.
	/// </summary>
	protected override void OnDestroy()
	{
		script_CardInfo = null;
		script_BaseInfo = null;
		script_PropertyTab = null;
		script_SkillTab = null;
		script_StoneTab = null;
		_uiPopupBG = null;
		_gPopupRoot = null;
		_ItemUsePopup = null;
		_cardState = null;
		_EquipPreview = null;
		_equipPopup = null;
		_skillPointAlarm = null;

		_lstOpenPopup.Clear();
		_lstOpenPopup = null;

		Util.ListDeleteAll<SUNIT_TAB>(lstTab);

		if (_cardData != null)
		{
			_cardData.Release();
			_cardData = null;
		}

		base.OnDestroy();
	}
	
	/// <summary>
	/// Must run before SetTab, because the tab list stays empty until this runs. It also sets the
	/// static reference and hides the popup root through InitPopups.
	/// </summary>
	private void InitObject()
	{
		script_CardInfo = this;

		Transform tr = cachingTR;
		
		Transform trButtonList = tr.FindChild("TabInfo/TabButton_List");
		string text_Base = "Button_Tab_";
		
		for(int it = 0; it < (int)EUNIT_TAB.END; ++it)
		{
			Transform trTab = trButtonList.FindChild(string.Format("{0}{1}", text_Base, it));
			
			lstTab.Add(new SUNIT_TAB(trTab, (byte)it));		
		}

		InitPopups();
	}

	/// <summary>
	/// Activates the panel, initializes it on first use, loads the card and then opens tab 0
	/// (property). iPID arrives boxed as an object and is unboxed as int, so it must hold an int.
	/// </summary>
	public void OpenUnitInfo(object iPID)
	{
		SetActive(true);

		if(null == script_CardInfo)
			InitObject();
		
		initCardInfo((int)iPID);

		MonoSingleton<PanelManager>.instance.Top.RefreshTopInfo();

		SetTab(0);
	}
	
	/// <summary>
	/// Updates the PanelManager selection, releases the previous data object and replaces it, then
	/// rebuilds the base info and the skill alarm for the new PID.
	/// </summary>
	void initCardInfo(int iPID)
	{
		MonoSingleton<PanelManager>.instance.Unit.SetSelectPID(iPID);

		if (_cardData != null)
		{
			_cardData.Release();
		}

		_cardData = new UI_Unit_CardInfoData(iPID);
		
		m_BasInfo.SetBaseInfo(_cardData);

		CheckOnSkillUp();
	}
	
	/// <summary>
	/// The skill point alarm shows only when the level limit check for 7 is nonzero, at least one
	/// opened skill is below its max level, and the user has more than zero skill points. Example:
	/// skills at 5/5 and 3/5 with 2 points show it; with 0 points it stays hidden.
	/// </summary>
	void CheckOnSkillUp()
	{
		bool bShowSkillUp = false;
		if(MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(7) != 0)
		{
			for (int index = 0; index < _cardData.iSkillCount; index++)
			{
				UI_Unit_CardInfoData.SkillData data = _cardData[index];
				
				if (true == data.bSkillOpened)
				{
					if (data.iSkillLevel < data.iSkillMaxLevel)
					{
						bShowSkillUp = true;
						break;
					}
				}
			}
		}

		_skillPointAlarm.SetAlarmPrefab(bShowSkillUp && 0 < MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint);
	}

	public void CloseUnitInfo()
	{
		m_BasInfo.CloseBaseInfo();
		
		SetActive(false);
	}

	public void UnitPanel_Refresh()
	{
		SetTab(_iCurrTabIndex);
		m_BasInfo.RefreshBaseInfo();
	}
	
	public void MoveToLeftCard()
	{
		// GetPrevOrNextCard picks the neighbouring card in the list; false here and true in
		// MoveToRightCard choose the direction.
		int newCardPID = UI_Unit_CardList.GetScript().GetPrevOrNextCard(iCardPID, false);
		
		MoveOtherCard(iCardPID, newCardPID);
	}
	
	public void MoveToRightCard()
	{
		int newCardPID = UI_Unit_CardList.GetScript().GetPrevOrNextCard(iCardPID, true);

		MoveOtherCard(iCardPID, newCardPID);
	}
	
	public void MoveOtherCard(int iOldCardPID, int iNewCardPID)
	{
		// Nothing happens when the list gives back the same PID; otherwise the current tab is kept
		// rather than reset to tab 0.
		if (iOldCardPID == iNewCardPID)
			return;

		initCardInfo(iNewCardPID);

		SetTab(_iCurrTabIndex);
	}

	/// <summary>
	/// For an unowned card (lCardUID 0 or less), a request for the skill tab falls back to
	/// property, and every unselected tab is drawn with bHaveCard false. Example: SetTab(1) on an
	/// unowned card selects tab 0, greys tab 1 and leaves tab 2 normal. The adjusted index is the
	/// one stored and opened.
	/// </summary>
	public void SetTab(int iTabIndex)
	{
		bool bHaveCard = true;
		// 기본 카드일 경우.
		if (lCardUID <= 0)
		{
			bHaveCard = false;
			
			if ((int)EUNIT_TAB.SKILL == iTabIndex)
			{
				iTabIndex = (int)EUNIT_TAB.PROPERTY;
			}
		}

		for (int index = 0; index < lstTab.Count; ++index)
		{
			if (index == iTabIndex)
			{
				lstTab[index].SetTabSelected();
			}
			else
			{
				lstTab[index].SetTabUnSelected(bHaveCard);
			}
		}
		
		_iCurrTabIndex = iTabIndex;
		
		SetTabInfo(iTabIndex);
	}
	
	/// <summary>
	/// Opens the chosen tab's panel with the current card data and closes each of the other two
	/// only if it is active; an index outside the enum opens and closes nothing.
	/// </summary>
	public void SetTabInfo(int iTabIndex)
	{
		switch ((EUNIT_TAB)iTabIndex)
		{
			case EUNIT_TAB.PROPERTY:
				m_Property.SetPropertyTab(_cardData);
				
				if (true == m_SkillTab.activeSelf)
				{
					m_SkillTab.CloseSkillTab();
				}

				if (true == m_StoneTab.activeSelf)
				{
					m_StoneTab.CloseStoenTab();
				}
				break;
				
			case EUNIT_TAB.SKILL:
				m_SkillTab.OpenSkillTab(_cardData);
				
				if (true == m_StoneTab.activeSelf)
				{
					m_StoneTab.CloseStoenTab();
				}
				if (true == m_Property.activeSelf)
				{
					m_Property.ClosePropertyTab();
				}
				break;
				
			case EUNIT_TAB.SUMMONSTONE:
				m_StoneTab.OpenStoneTab(_cardData);
				
				if (true == m_Property.activeSelf)
				{
					m_Property.ClosePropertyTab();
				}
				if (true == m_SkillTab.activeSelf)
				{
					m_SkillTab.CloseSkillTab();
				}
				break;
		}
	}
	
	public void OnClickTabButton(GameObject gTab)
	{
		string text = gTab.name;
		
		// Uses only the last character of the button name, so Button_Tab_2 gives 2. This handles
		// single-digit indexes only, and Convert.ToInt32 throws if that character is not a digit.
		int iTabIndex = System.Convert.ToInt32(text[text.Length - 1].ToString());

		// The skill tab is refused silently for an unowned card, and with a level limit toast when
		// the user level is below 7; other tabs go straight to SetTab.
		if ((byte)UI_Unit_CardInfo.EUNIT_TAB.SKILL == iTabIndex)
		{
			if (lCardUID <= 0)
				return;

			if(MonoSingleton<Info_Manager>.instance.User.GetLevel() < 7)
			{
				MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(7);
				return;
			}
		}
		
		SetTab(iTabIndex);
	}

#region Popup Control
	[SerializeField] GameObject _gPopupRoot;
	[SerializeField] UI_Unit_ItemUse _ItemUsePopup;
	[SerializeField] UI_Equip_Popup _equipPopup;
	[SerializeField] UI_Unit_Stat _cardState;
	[SerializeField] UI_Unit_EquipPreview _EquipPreview;
	[SerializeField] UI_Unit_AutoEquip _AutoEquip;
	/// <summary>
	/// Open popups in the order they opened; the last entry is the top popup, which the background
	/// and ESC act on.
	/// </summary>
	List<UnitPopupBase> _lstOpenPopup = new List<UnitPopupBase>();

	public bool CheckCanEquipItem(Info_Item.HaveItemInfo haveItemData)
	{
		return _cardData == null ? false : _cardData.CheckCanEquipItem(haveItemData);
	}

	/// <summary>
	/// The data recomputes first so that the refreshed tabs and base info read the new stats; all
	/// popups close at the end.
	/// </summary>
	public void Recv_Rpy_Item_PutOn(int iSlotNum, int iItemPID)
	{
		_cardData.Recv_Rpy_Item_PutOn();
		UnitPanel_Refresh();

		m_BasInfo.Recv_Rpy_Item_PutOn(iSlotNum, iItemPID);

		CloseAllPopup();
	}
	/// <summary>
	/// Unlike the single put-on reply, this one leaves open popups as they are.
	/// </summary>
	public void Recv_Rpy_Item_PutOn_Auto(PlayerSlotArtifactList slotList, List<int> lstPutOnSlotIndex)
	{
		_cardData.Recv_Rpy_Item_PutOn_Auto();
		UnitPanel_Refresh();

		m_BasInfo.Recv_Rpy_Item_PutOn_Auto(slotList, lstPutOnSlotIndex);
	}

	public void Recv_Rpy_Card_Evolution()
	{
		_cardData.Recv_Rpy_Card_Evolution();
		UnitPanel_Refresh();

		m_BasInfo.Recv_Rpy_Card_Evolution();
	}

	/// <summary>
	/// Base info updates before the tabs here, the reverse of the evolution handler's order.
	/// </summary>
	public void Recv_Rpy_Card_Enhance()
	{
		_cardData.Recv_Rpy_Card_Enhance();

		m_BasInfo.Recv_Rpy_Card_Enhance();

		UnitPanel_Refresh();
	}

	/// <summary>
	/// Only the skill tab and the alarm update; the card data is not recalculated, and
	/// CheckOnSkillUp reads the user's skill point count again.
	/// </summary>
	public void Recv_Rpy_VIP_BuySkillPoint()
	{
		m_SkillTab.Recv_Rpy_VIP_BuySkillPoint();

		CheckOnSkillUp();
	}

	/// <summary>
	/// The card data rereads its skill slots before the skill tab redraws, and the alarm is
	/// rechecked against the new skill levels.
	/// </summary>
	public void Recv_Rpy_Char_SkillUp()
	{
		_cardData.Recv_Rpy_Char_SkillUp();
		m_SkillTab.Recv_Rpy_Char_SkillUp();
		CheckOnSkillUp();
	}

	/// <summary>
	/// Refreshes only the property tab, with true passed, instead of running a full
	/// UnitPanel_Refresh.
	/// </summary>
	public void Recv_Rpy_Item_Use_Only_Exp()
	{
		_cardData.Recv_Rpy_Item_Use_Only_Exp();

		m_BasInfo.RefreshBaseInfo();

		CloseAllPopup();

		m_Property.UpdatePropertyTab(true);
	}

	public void Recv_Rpy_Item_Combine()
	{
		_equipPopup.Recv_Rpy_Item_Combine(_cardData);
	}

	public void Recv_Rpy_Artifact_Enhance()
	{
		_cardData.Recv_Rpy_Artifact_Enhance();
		UnitPanel_Refresh();
		MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance.RefreshEnhance_Popup();
	}

	public static UI_Unit_CardInfo GetUnitScript()
	{
		return script_CardInfo;
	}

	/// <summary>
	/// Hides the popup root and gives each popup a reference to this panel so it can call back into
	/// it.
	/// </summary>
	void InitPopups()
	{
		_gPopupRoot.SetActive(false);

		_ItemUsePopup.InitPopup(this);
		_equipPopup.InitPopup(this);
		_cardState.InitPopup(this);
		_EquipPreview.InitPopup(this);
		_AutoEquip.InitPopup(this);
	}
	
	/// <summary>
	/// Closes every popup still on the stack when the panel is disabled.
	/// </summary>
	void OnDisable()
	{
		if (_lstOpenPopup != null && _lstOpenPopup.Count > 0)
		{
			CloseAllPopup();
		}
	}

	public void OpenCardStat()
	{
		_cardState.OpenCardStat(_cardData.myCharInfo);
	}
	
	/// <summary>
	/// For an unowned card the preview uses the master recipe at level 1 and enhance 0; an owned
	/// card supplies its own recipe, level and enhance.
	/// </summary>
	public void OpenPreviewPopup()
	{
		PlayerMyCharInfo myCharInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iCardPID, true);

		if(myCharInfo == null)
		{
			Info_Char.Master_Char cardInfo = null;
			MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iCardPID, out cardInfo);

			_EquipPreview.OpenPreviewPopup(this, cardInfo.iRecipe_PID, 1, 0);
		}
		else 
		{
			_EquipPreview.OpenPreviewPopup(this, myCharInfo.iRecipePID, myCharInfo.GetLevel(), myCharInfo.byEnhance);
		}
	}
	// 미리보기 열려있지 않다면 열고 Preview를 오픈합니다.
	public void OpenPreviewPopupRem(object cardPID)
	{
		// Reloads the panel when no card is loaded, the panel is hidden or another card is shown;
		// the boxed cardPID must hold an int.
		if (_cardData == null || !gameObject.activeSelf || iCardPID != (int)cardPID)
		{
			OpenUnitInfo((int)cardPID);
		}
		
		OpenPreviewPopup();
	}

	public void OnClickEquipPreviewItemSlot(UI_Unit_EquipPreviewItem uiItem)
	{
		if (uiItem == null)
		{
			return;
		}

		OpenPreviewEquipSlotInfo(uiItem.slotIndex, uiItem.itemPID, uiItem.equipState);
	}

	void OpenPreviewEquipSlotInfo(int idxSlot, int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState)
	{
		_equipPopup.OpenEquipPopup(_cardData, idxSlot, itemPID, equipState, true);
	}

	public void OpenPreviewEquipSlotInfoRem(List<object> lstParam)
	{
		// Expects three boxed ints in the order slot index, item PID and equip state; the state is
		// unboxed as int before it is cast to the enum.
		int idxSlot = (int)lstParam[0];
		int itemPID = (int)lstParam[1];
		PlayerSlotArtifactInfo.EEQUIP_STATE equipState = (PlayerSlotArtifactInfo.EEQUIP_STATE)(int)lstParam[2];

		OpenPreviewEquipSlotInfo(idxSlot, itemPID, equipState);
	}

	public void OpenItemUsePopup()
	{
		PlayerMyCharInfo myCharInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iCardPID, false);
		
		_ItemUsePopup.OpenItemUse(myCharInfo);
	}

	void OpenAutoEquipPreview()
	{
		_AutoEquip.Open_AutoEquipPreview(lCardUID, _cardData);
	}

	public void OnClick_AutoEquipPreview()
	{
		OpenAutoEquipPreview();
	}

	public void OpenEquipPopup(UI_Unit_CardInfoData cardData, int idxSlot, int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState, bool bJustPreview = false)
	{
		_equipPopup.OpenEquipPopup(cardData, idxSlot, itemPID, equipState, bJustPreview);
	}
	
	public void CloseAllPopup()
	{
		// Walks from the top of the stack down, so if ClosePopup removes its entry through
		// OnClosePopup, the lower indexes stay valid.
		for (int index = _lstOpenPopup.Count - 1; index >= 0; --index)
		{
			_lstOpenPopup[index].ClosePopup();
		}
	}

	void SetActivePopupRoot(bool bActive)
	{
		_gPopupRoot.SetActive(bActive);
	}

	/// <summary>
	/// The first popup turns on the shared root; each new popup becomes the top one for the
	/// background.
	/// </summary>
	public void OnOpenPopup(UnitPopupBase popup)
	{
		if (_lstOpenPopup.Count == 0)
		{
			SetActivePopupRoot(true);
		}
	    
		_lstOpenPopup.Add(popup);
		_uiPopupBG.SetTopPopup(popup);
	}

	/// <summary>
	/// A popup that is not last can be removed too; the background then points at whichever popup
	/// is last, and an empty stack hides the root.
	/// </summary>
	public void OnClosePopup(UnitPopupBase popup)
	{
		_lstOpenPopup.Remove(popup);

		if (_lstOpenPopup.Count > 0)
		{
			_uiPopupBG.SetTopPopup(_lstOpenPopup[_lstOpenPopup.Count - 1]);
		}
		else
		{
			SetActivePopupRoot(false);
		}
	}

	public void OnClickBackground()
	{
		// 팝업 배경 클릭 시 ESC 이벤트 호출;
		// 최상위 팝업이 열려있으면 그 팝업을 닫음
		ESCCloseEvent();
	}
	
	/// <summary>
	/// Returns true while the base info effect plays, so the ESC press counts as handled without
	/// closing anything. Otherwise it closes only the top popup and returns whether there was one.
	/// </summary>
	public bool ESCCloseEvent()
	{
		bool bClosed = false;
		
		// 컷씬 재생중일 때에는 닫을 수 없음.
		if(m_BasInfo.IsPlayEffect)
			return true;
		
		if (_lstOpenPopup.Count > 0)
		{
			_lstOpenPopup[_lstOpenPopup.Count - 1].ClosePopup();
			bClosed = true;
		}

		return bClosed;
	}
	#endregion //Popup Control
}
