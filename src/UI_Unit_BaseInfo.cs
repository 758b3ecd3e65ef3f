/*
 * Drives a unit detail panel that shows one card's preview character, name, evolution progress and
 * equipment slots, and plays the enhance, evolution and equip effects. InitObject must run first:
 * it creates the preview character and fills the effect table, and SetBaseInfo then binds a
 * UI_Unit_CardInfoData that every later refresh reads. Server replies enter through the Recv_Rpy_
 * methods, which refresh labels, start an effect and queue stat-gain strings. Those strings sit in
 * one shared list that a coroutine drains onto the HUD text. EndEnhanceEffect closes an enhance or
 * evolution effect and opens the matching result popup.
 */
using SRDebugger;
using SRNet;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;

public class UI_Unit_BaseInfo : CachingMonoBehaviour
{
    [SerializeField]
    private UI_Unit_BaseInfo_EquipSlotList _uiEquipSlotList;

    /// <summary>
    /// Each value indexes sEffectObject, and END (5) is the count used to size that array, so new
    /// effects must be added before END.
    /// </summary>
    public enum EUNIT_PANEL_EFFECT : byte
    {
        // 진화
        EVOLUTION_ABLE = 0x00,
        // 진화중
        EVOLUTION_ON,
        // 강화
        ENHANCE_ABLE,
        // 강화중
        ENHANCE_ON,
        // 장비흡수
        ITEM_ABSORB,

        END,
    }

    /// <summary>
    /// Set by PlayEffect for any type, including ones its switch ignores, and cleared only by
    /// EndEnhanceEffect.
    /// </summary>
    private bool bPlayEffect = false;
    public bool IsPlayEffect { get { return bPlayEffect; } }

    [System.Serializable]
    private struct SEFFECT_OBJECT
    {
        [SerializeField]
        private List<GameObject> lstEffect;
        private bool _isActive;
        public SEFFECT_OBJECT(List<GameObject> lstEfx)
        {
            lstEffect = lstEfx;
            _isActive = false;
        }

        public bool isActive { get { return _isActive; } }
        /// <summary>
        /// Returns without touching _isActive when the list is null, so an entry that InitObject
        /// never filled always reports inactive.
        /// </summary>
        public void SetActive(bool bActive)
        {
            if (lstEffect == null)
                return;

            _isActive = bActive;
            foreach (GameObject obj in lstEffect)
            {
                obj.SetActive(bActive);
            }
        }

        /// <summary>
        /// Switches one object of the group and leaves _isActive unchanged; an index at or past
        /// Count is ignored.
        /// </summary>
        public void SetActive(int idxEfx, bool bActive)
        {
            if (lstEffect == null)
                return;

            if (idxEfx < lstEffect.Count)
            {
                lstEffect[idxEfx].SetActive(bActive);
            }
        }

        /// <summary>
        /// Only clears and drops the list; the GameObjects themselves are not destroyed here.
        /// </summary>
        public void Destroy()
        {
            if (lstEffect != null)
            {
                lstEffect.Clear();
                lstEffect = null;
            }
        }
    }


    [SerializeField]
    private Transform trans_CharPos;
    [SerializeField]
    private GameObject go_CharSprite;
    /// <summary>
    /// Created in InitObject; every use is null-checked, so calls made before InitObject do nothing
    /// to the character.
    /// </summary>
    private CharUI _previewChar;
    [SerializeField]
    private int _charSortOrder = 1;

    [SerializeField]
    private HUDText _hudText;

    [SerializeField]
    private UIEvolutionStars _uiEvolutionStars;
    /// <summary>
    /// 진화 소환석 수량
    /// </summary>
    [SerializeField]
    private UILabel Label_NowSummonStone;
    [SerializeField]
    private UILabel Label_NeedSummonStone;
    [SerializeField]
    private UIProgressBar Bar_SummonStone;

    /// <summary>
    /// 캐릭터 이름
    /// </summary>
    [SerializeField]
    private UILabel Label_Name;

    // Effect
    private bool bInit = false;
    public bool initialized { get { return bInit; } }
    /// <summary>
    /// Indexed by EUNIT_PANEL_EFFECT. Until InitObject fills it, every entry is a default struct
    /// with a null list, so SetActive does nothing and isActive is false.
    /// </summary>
    private SEFFECT_OBJECT[] sEffectObject = new SEFFECT_OBJECT[(byte)EUNIT_PANEL_EFFECT.END];

    // Card info
    // 해당 패널의 카드 정보
    private UI_Unit_CardInfoData _cardDataRef;

	// for tutorial
	[SerializeField]
	private Transform bottomTR;

    // Button group
    [SerializeField]
    private UISprite Sprite_Enhance;
    [SerializeField]
    private UISprite Sprite_Evolution;
    [SerializeField]
    private GameObject gButton_Enhance;
    [SerializeField]
    private GameObject gButton_Evolution;
    [SerializeField]
    private GameObject gButton_EquipPreview;
    [SerializeField]
    private GameObject gButton_AutoEquip;

    // 이펙트 재생 시 처리해 줄 데이터
    private EUNIT_PANEL_EFFECT _ePlayEffectType = EUNIT_PANEL_EFFECT.EVOLUTION_ON;

    // effect strings
    private List<string> _lstStateText = new List<string>();

    /// <summary>
    /// Handle kept so ClearHUDText can stop the running HUD coroutine.
    /// </summary>
    private Coroutine _coRiseStatHudText;

    protected override void OnDestroy()
    {
        _uiEquipSlotList = null;

        // Each effect struct is cleared before the array is dropped.
        for (int i = 0; i < sEffectObject.Length; i++)
        {
            sEffectObject[i].Destroy();
        }
        sEffectObject = null;

        trans_CharPos = null;
        go_CharSprite = null;
        _previewChar = null;

        _hudText = null;

        Util.ListDeleteAll(_lstStateText);

        _uiEvolutionStars = null;

        Label_NowSummonStone = null;
        Label_NeedSummonStone = null;
        Bar_SummonStone = null;

        Label_Name = null;

        Sprite_Enhance = null;
        Sprite_Evolution = null;
        gButton_Enhance = null;
        gButton_Evolution = null;
        gButton_EquipPreview = null;
        gButton_AutoEquip = null;

        bottomTR = null;

        _cardDataRef = null;
        base.OnDestroy();
    }

    public void InitObject()
    {
        bInit = true;

        // The slot list gets this panel as its owner.
        _uiEquipSlotList.Init(this);

        // 캐릭터
        _previewChar = CharUI.Create(go_CharSprite);
        _hudText.SetActive(false);

		// for tutorial
		Transform trEnhance = gButton_Enhance.transform;
		// The two button transforms are the roots for the button effect lookups below.
		Transform trEvolution = gButton_Evolution.transform;

        /////////////////////////////////////////////
        // for Effects
        Transform trBoxCharEfx = trans_CharPos.FindChild("efx");

        // 진화 이펙트
        GameObject goEvolutionEffect = trBoxCharEfx.FindChild("efx_hero_evolution_").gameObject;

        // 진화 시작 이펙트
        List<GameObject> listEvolutionObject = new List<GameObject>();
        // EVOLUTION_ON and ENHANCE_ON each get their own list, but both lists hold the same effect
        // object, so switching either one off also hides the other.
        listEvolutionObject.Add(goEvolutionEffect);
        sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ON] = new SEFFECT_OBJECT(listEvolutionObject);

        // 강화 이펙트
        List<GameObject> listEnhanceObject = new List<GameObject>();
        listEnhanceObject.Add(goEvolutionEffect);
        sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ON] = new SEFFECT_OBJECT(listEnhanceObject);

        // 버튼 강화 이펙트
        List<GameObject> listEnhanceAbleBtn = new List<GameObject>();
		// These FindChild paths must exist under the button and tutorial transforms; if one is
		// missing, reading .gameObject on the null result throws.
		listEnhanceAbleBtn.Add(trEnhance.FindChild("btn/efx_enhance_on/advancement/GameObject").gameObject);
		listEnhanceAbleBtn.Add(bottomTR.FindChild("efx_advancement_magic_lighting/magic_lighting/GameObject").gameObject);
        sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE] = new SEFFECT_OBJECT(listEnhanceAbleBtn);

        // 버튼 진화 이펙트
        List<GameObject> listEvolutionAbleBtn = new List<GameObject>();
		listEvolutionAbleBtn.Add(trEvolution.FindChild("btn/efx_evolution_on/evolution/GameObject").gameObject);
		listEvolutionAbleBtn.Add(trEvolution.FindChild("efx_move_bar/move_bar/GameObject").gameObject);
        sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE] = new SEFFECT_OBJECT(listEvolutionAbleBtn);

        // 장비 흡수
        FlexibleList3D flxList = trBoxCharEfx.FindChild("efx_Absorb_List").GetComponent<FlexibleList3D>();
        List<GameObject> listItemAbsorb = new List<GameObject>();
        // Passes 6 and the list by ref to FlexibleList3D.Create, and the list it fills becomes the
        // absorb effect group that PlayEffect switches by slot index.
        flxList.Create(6, ref listItemAbsorb);
        sEffectObject[(int)EUNIT_PANEL_EFFECT.ITEM_ABSORB] = new SEFFECT_OBJECT(listItemAbsorb);

        // The panel stays hidden until SetBaseInfo shows it.
        this.SetActive(false);
    }

    #region 정보 셋팅
    public void SetBaseInfo(UI_Unit_CardInfoData cardData)
    {
        // Every later refresh and click handler reads this reference, so it must be set before any
        // of them run.
        _cardDataRef = cardData;

        _uiEquipSlotList.HidePutOnEffect();
        this.SetActive(true);

        // 영혼석 아이템 가지고 있는지 체크
        SetCharObject();
        RefreshBaseInfo();

        // Stops any stat text still playing from the previously shown card.
        ClearHUDText();
    }
    #endregion

    #region 패킷 수신


    #region 아티팩트

    public void Recv_Rpy_Item_PutOn(int iSlotNum, int iItemPID)
    {
        ClearHUDText();

        PlayPutOnEffect(iSlotNum, iItemPID);
    }


    /// <summary>
    /// Each filled slot adds its item's stats to the shared list without clearing it first. A
    /// single HUD run then plays them all: three slots with two stats each queue six lines.
    /// </summary>
    public void Recv_Rpy_Item_PutOn_Auto(PlayerSlotArtifactList slotList, List<int> lstPutOnSlotIndex)
    {
        ClearHUDText();

        // 자동 찬 연출 시 현재 캐릭터 오른쪽에 장착 이펙트 재생
        int cnt = lstPutOnSlotIndex.Count;
        for (int i = 0; i < cnt; ++i)
        {
            int r = lstPutOnSlotIndex[i];
            PlayPutOnEffect_Auto(r, slotList[r].iPID);
        }

        PlayRiseStatHudText();
    }
    #endregion

    #region 강화

    public void Recv_Rpy_Card_Enhance()
    {
        // 이펙트 실행, 캐릭터 강화 수치 업데이트, 캐릭터 모멘틀 업데이트
        // 이펙트 재생 전 이벤트 씬의 네비게이션을 비활성화 시켜준다.
        SetCharName();
        // The name is refreshed first so it shows the new enhance level while the effect plays.
        PlayEffect(EUNIT_PANEL_EFFECT.ENHANCE_ON);

        // 장비 리스트도 갱신해준다.
        SetEuqipItemInfo();

        PreviewChar_PlayUpgradeMotion();
    }

    #endregion

    #region 진화

    public void Recv_Rpy_Card_Evolution()
    {
        SetSummonStoneInfo();

        PlayEffect(EUNIT_PANEL_EFFECT.EVOLUTION_ON);
        PreviewChar_PlayUpgradeMotion();
    }

    #endregion

    /// <summary>
    /// Upgrades reuse the Social animation; SetCharObject starts the character in Social_Idle.
    /// </summary>
    private void PreviewChar_PlayUpgradeMotion()
    {
        PreviewChar_SetMotion(SpriteAniName.E_TYPE.Social);
    }

    private void PreviewChar_SetMotion(SpriteAniName.E_TYPE eMotion)
    {
        if (_previewChar != null)
        {
            _previewChar.SetMotion(eMotion, false);
        }
    }

    #endregion

    #region 캐릭터
    private void SetCharObject()
    {
        if (_previewChar != null && _cardDataRef != null)
        {
            // The character is looked up by the card's PID and drawn at _charSortOrder.
            _previewChar.SetChar(_cardDataRef.iCardPID, true, _charSortOrder, SpriteAniName.E_TYPE.Social_Idle, false);
        }
    }

    public void CloseBaseInfo()
    {
        if (_previewChar != null)
            _previewChar.Close();
        this.SetActive(false);
    }

    #endregion

    #region 카드 정보 셋팅

    /// <summary>
    /// The two setters run before the navigation checks because they set the ENHANCE_ABLE and
    /// EVOLUTION_ABLE flags that those checks read.
    /// </summary>
    public void RefreshBaseInfo()
    {
        SetEuqipItemInfo();
        SetCharName();
        SetSummonStoneInfo();

        // 퀘스트 네비게이션 설정
        int autoEquipSlotIndex = _uiEquipSlotList.FindEquipEnableSlotIndex();
        // Both finder calls use -1 to mean that no slot qualifies.
        int enableSlotIndex = _uiEquipSlotList.FindItemEnhanceSlotIndex();

        if (autoEquipSlotIndex != -1)
        {
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDINFO, autoEquipSlotIndex);
        }

        // The enhance-related hints fire only when EventSysManager holds no navigation data; the
        // auto-equip hint fires regardless.
        if (enableSlotIndex != -1 && !MonoSingleton<EventSysManager>.instance.isHaveNaviData)
        {
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_ENHANCE_ABLE, enableSlotIndex);
        }

        if (sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].isActive && !MonoSingleton<EventSysManager>.instance.isHaveNaviData)
        {
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_ENHANCE_ABLE, -1);
        }

        // activeSelf is checked as well because SetSummonStoneInfo can switch on the evolution
        // arrow for an unowned card while hiding that button.
        if (sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].isActive && !MonoSingleton<EventSysManager>.instance.isHaveNaviData &&
            gButton_Evolution.activeSelf == true)
        {
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_EVOLUTION_ABLE, -1);
        }
    }

    public void RefreshEquipState()
    {
        SetEuqipItemInfo();
    }

    // 진화를 위한 영혼석 갯수 판단
    private void SetSummonStoneInfo()
    {
        int needPID = _cardDataRef.iSummonStone_PID;
        int needQty = 0;
        int haveQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(needPID);
        byte cardEvolution = 0;

        bool bEvolutionAble = false;

        // An owned card uses its own evolution level and card-specific stone count. An unowned
        // card uses the master data's first evolution level and the recipe count for that level,
        // and its evolution button stays hidden.
        bool bHaveCard = _cardDataRef.bHaveCard;

        // 진화 되었을 경우 계속 술식 수만큼의 영혼석 필요
        if (bHaveCard == true)
        {
            bEvolutionAble = Def.ValCheck.IsEnableEvolutionMore(_cardDataRef.byEvolution);
            cardEvolution = _cardDataRef.byEvolution;
            needQty = MonoSingleton<Info_Manager>.instance.Card.GetNeedSummonStoneQty(_cardDataRef.lCardUID);
        }
        else
        {
            cardEvolution = _cardDataRef.masterCharInfo.byFirstEvolution;
            needQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionRecipeQty(cardEvolution);
        }


        gButton_Evolution.SetActive(bEvolutionAble);

        // 풀 진화 상태에서도 영혼석은 하나 필요합니다.
        if (bEvolutionAble == true || bHaveCard == false)
        {
            // With 30 stones held and 50 needed, the bar is at 0.6 and the label reads "/ 50".
            Bar_SummonStone.value = (float)haveQty / (float)needQty;
            Label_NeedSummonStone.text = string.Format("/ {0}", needQty);
        }
        else
        {
            // An owned card that cannot evolve further shows a full bar and "/ MAX" whatever the
            // stone count.
            Bar_SummonStone.value = 1;
            Label_NeedSummonStone.text = "/ MAX";
        }

        // 진행 화살표 등장 여부
        if (Def.ValCheck.IsEnableEvolutionMore(cardEvolution) && haveQty >= needQty)
        {
            sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].SetActive(true);
            Sprite_Evolution.spriteName = "icon_unit_evolution";
        }
        else
        {
            sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].SetActive(false);
            Sprite_Evolution.spriteName = "icon_unit_button_01";
        }

        Label_NowSummonStone.text = haveQty.ToString();
        _uiEvolutionStars.SetEvolution(cardEvolution);
    }

    // 이름
    private void SetCharName()
    {
        // Shows the master name along with the enhance level and owned state.
        IconUtil.SetCharNameForUnitInfo(Label_Name,
            _cardDataRef.masterCharInfo.Name,
            _cardDataRef.byEnhance,
            _cardDataRef.bHaveCard);
    }

    // 장착
    private void SetEuqipItemInfo()
    {
        // 카드의 장착 상태 변경은 장비 장착 이벤트가 온 경우만 재설정 해주시면 됩니다.
        // 이전에 장착 가능한 아이템이 있다면 자동 장착 가능
        bool autoEquip = _cardDataRef.RefreshEquipStates();

        // 진화한 카드라면 강화 가능
        bool enable_Enhance = _uiEquipSlotList.SetEuqipItemList(_cardDataRef);

        // For an unowned card, enhance stays false and the equip-preview button stays visible.
        bool bEnhanceEnable = false;
        bool bEquipPreview = true;

        // 해당 카드를 갖고 있다면 강화 가능
        if (_cardDataRef.bHaveCard == true)
        {
            // 최대 강화가 아니라면 강화 버튼 노출
            bEnhanceEnable = Def.ValCheck.IsCharEnableEnhanceMore(_cardDataRef.byEnhance);

            if (bEnhanceEnable == true)
            {
                // The enhance effect lights only when the slot list also reported enhance as
                // possible; otherwise the button stays visible with the plain sprite.
                if (Def.ValCheck.IsCharEnableEnhanceMore(_cardDataRef.byEnhance) && enable_Enhance)
                {
                    sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive(true);
                    Sprite_Enhance.spriteName = "icon_unit_Enhance";
                }
                else
                {
                    sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive(false);
                    Sprite_Enhance.spriteName = "icon_unit_button_01";
                }
            }

            // For an owned card, equip preview is shown exactly when enhancement is still
            // possible.
            bEquipPreview = bEnhanceEnable;
        }

        if (bEnhanceEnable == false)
        {
            sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive(false);
        }

        gButton_Enhance.SetActive(bEnhanceEnable);
        gButton_EquipPreview.SetActive(bEquipPreview);
        gButton_AutoEquip.SetActive(autoEquip);
    }
    #endregion

    #region 팝업창
    #region 버튼 클릭
    // 버튼 클릭 시 각 타입에 따른 동작
    public void OnClickEquipSlot(int idxSlot, int iItemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState)
    {
        // Slot clicks are ignored for cards the player does not own.
        if (_cardDataRef.bHaveCard)
        {
            OpenEquipSlotInfo(idxSlot, iItemPID, equipState);
        }
    }
    #endregion

    // 장비창 열기
    private void OpenEquipSlotInfo(int idxSlot, int iItemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState)
    {
        UI_Unit_CardInfo.GetUnitScript().OpenEquipPopup(_cardDataRef, idxSlot, iItemPID, equipState);
    }

    // 터치 블록 제거 후 장비창 열기
    public void OpenEquipSlotInfoRem(List<object> lstParam)
    {
        // Expects a boxed int slot index at [0] and a boxed int item PID at [1]; any other boxed
        // type makes the unboxing cast throw.
        int i_SlotIndex = (int)lstParam[0];
        int i_ItemPID = (int)lstParam[1];

        // The equip state is read again from the card's character info rather than taken from the
        // caller.
        PlayerSlotArtifactInfo.EEQUIP_STATE equipState = _cardDataRef.myCharInfo.GetEquipState(i_SlotIndex, false);

        OpenEquipSlotInfo(i_SlotIndex, i_ItemPID, equipState);
    }

    public void OnClickCardEvolution(UIButton _button)
    {
        // This flag is the state last set by SetSummonStoneInfo.
        bool enableButton = sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].isActive;

        // The branch order matters: a fully evolved card shows its toast first, then a card whose
        // evolution arrow is off, and only then is a cost prompt opened.
        if (Def.ValCheck.IsFullEvolution(_cardDataRef.byEvolution))
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast50", 1f);
        }
        else if (!enableButton)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast84", 1f);
            return;
        }
        else if (!_cardDataRef.bHaveCard)
        {
            StringBuilder sb = new StringBuilder();
            string charName = MonoSingleton<Info_Manager>.instance.String.GetString(_cardDataRef.masterCharInfo.Name);
            sb.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("Unit26+: "), charName);


            // The gold cost for an unowned card is looked up by the enhance level one below the
            // current one.
            int needgold = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedGold((byte)(_cardDataRef.byEnhance - 1));
            sb.Append(Util.ConvNumberToStringWithComma(needgold));

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OKCANCEL, sb.ToString(), () =>
            {
                var SummonStone = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(_cardDataRef.iSummonStone_PID);
                // Gold is checked when the player confirms, not when the prompt opens, so the
                // amount held at that moment is what counts.
                if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < needgold)
                {
                    MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.PRODUCT, null);
                    return;
                }

                // The button is disabled while the request is pending; EndEnhanceEffect re-enables
                // the evolution button's UIButton once the evolution effect ends.
                _button.enabled = false;
                Singleton<SRNet.NetManager_GS>.instance.Send_Req_Card_Evolution(0L, 0, needgold, SummonStone.nUID, SummonStone.PID, MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_cardDataRef.iCardPID));
            });
        }
        else
        {
            int iNeedGold = MonoSingleton<Info_Manager>.instance.Card.NeedEvolutionGold(_cardDataRef.lCardUID);
            string goldText = Util.ConvNumberToStringWithComma(iNeedGold);
            string messageText = MonoSingleton<Info_Manager>.instance.String.GetString("Popup46") + "\n" + goldText + MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name2");

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OKCANCEL, messageText, () =>
            {
                if (iNeedGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold)
                {
                    MonoSingleton<UI_PopupManager>.instance.OpenBuyGold();
                    return;
                }

                _button.enabled = false;
                Info_Item.HaveItemInfo invenInfo = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_cardDataRef.iCardPID));
                // The owned path sends the card's UID and PID together with the inventory stack of
                // the character's summon stone.
                Singleton<SRNet.NetManager_GS>.instance.Send_Req_Card_Evolution(_cardDataRef.lCardUID, _cardDataRef.iCardPID, iNeedGold,
                    invenInfo.nUID, invenInfo.PID, invenInfo.Qty);
            });
        }

    }


    public void OnClickCardEnhance()
    {
        // Enhancement needs every equip slot filled before the full-enhance check is reached.
        if (_uiEquipSlotList.CheckAllEquipOn() == false)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast9");
        }
        else if (Def.ValCheck.IsCharFullEnhance(_cardDataRef.byEnhance))
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OKCANCEL, "Toast32", () =>
            {
                // The request carries the current enhance level.
                Singleton<SRNet.NetManager_GS>.instance.Send_Req_Card_Enhance(_cardDataRef.lCardUID, _cardDataRef.iCardPID, _cardDataRef.byEnhance);
            });
        }
    }
    #endregion

    #region 장비 장착
    public void PlayPutOnEffect(int idxSlot, int iItemPID)
    {
        // The slot plays its effect, then the HUD list is cleared and replaced with this item's
        // stats.
        _uiEquipSlotList.PlayPutOnEffect(idxSlot);
        SetCharRiseState(iItemPID);
    }

    //장비 장착 시 이펙트가 끝난 직후 연출중인 스텟 수치 갱신 및 적용
    //실행은 애니메이션 이벤트에서 이루어짐
    public void EndPutOnEffect(GameObject goEffect)
    {
        // Hides the effect object that was passed in; a null object is ignored.
        if (goEffect != null)
        {
            goEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike PlayPutOnEffect, this adds to the HUD list without clearing it and does not start the
    /// HUD, so the caller plays it once after all slots.
    /// </summary>
    public void PlayPutOnEffect_Auto(int idxSlot, int iItemPID)
    {
        _uiEquipSlotList.PlayPutOnEffect(idxSlot);
        FillItemStatStrings(iItemPID);
    }
    #endregion

    #region 카드 이펙트 제어

    // 이펙트를 재생하는 주체
    public void PlayEffect(EUNIT_PANEL_EFFECT type, int idxEquipSlot = 0)
    {
        bPlayEffect = true;

        switch (type)
        {
            case EUNIT_PANEL_EFFECT.ENHANCE_ON:
                {
                    _ePlayEffectType = type;
                    // Camera touch stays off until EndEnhanceEffect turns it back on.
                    Util.SetCameraTouch(false);

                    _uiEquipSlotList.SetEnhanceEffect();

                    sEffectObject[(int)type].SetActive(true);
                }
                break;
            case EUNIT_PANEL_EFFECT.ITEM_ABSORB:
                // 특정 슬롯의 이펙트가 완료되면 해당 슬롯에 장착 효과 적용하고 다음 슬롯을 켜준다.
                // 마지막 슬롯이 끝나면 UI 갱신함
                // 이펙트는 연속으로 하고 UI 수치는 이펙트 내용에 맞게 증가시킨다.
                sEffectObject[(int)type].SetActive(idxEquipSlot, true);

                Info_Card_Reference.Enhance_Source baseInfo = MonoSingleton<Info_Manager>.instance.Card_Reference.GetCharEnhanceRecipe(_cardDataRef.iRecipePID, (byte)(_cardDataRef.byEnhance - 1));

                if (baseInfo != null)
                {
                    // The recipe entry at this slot index is passed on as an item PID, so that
                    // item's stats replace the HUD list.
                    SetCharRiseState(baseInfo[idxEquipSlot]);
                }
                break;
            case EUNIT_PANEL_EFFECT.EVOLUTION_ON:
                {
                    _ePlayEffectType = type;

                    _uiEvolutionStars.PlayEffect();

                    Util.SetCameraTouch(false);

                    sEffectObject[(int)type].SetActive(true);

                    // Evolution lists the stat gains between the card's previous and current stats
                    // instead of item stats.
                    SetCardRiseState();
                }
                break;
        }
    }
    #endregion

    #region 강화 연출
    public void EndEnhanceEffect()
    {
        // 이펙트 정리
        bPlayEffect = false;
        // This object is shared with EVOLUTION_ON, so the evolution effect is hidden here too.
        sEffectObject[(byte)EUNIT_PANEL_EFFECT.ENHANCE_ON].SetActive(false);

        UI_LevelUp_Popup levelUp = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;

        // 진화연출 후 컨펌창을 띄워주면 Touch Panel을 켜줄필요없이 바로 팝업을 띄운다.
        switch (_ePlayEffectType)
        {
            case EUNIT_PANEL_EFFECT.ENHANCE_ON:
                {
                    // Absorb effects are switched off only on the enhance path.
                    sEffectObject[(int)EUNIT_PANEL_EFFECT.ITEM_ABSORB].SetActive(false);
                    // 강화 컨펌창
                    Util.SetCameraTouch(true);
                    levelUp.OpenCardEnhancePopup();
                }
                break;
            case EUNIT_PANEL_EFFECT.EVOLUTION_ON:
                {
                    // 진화 컨펌창
                    Util.SetCameraTouch(true);
                    gButton_Evolution.GetComponent<UIButton>().enabled = true;
                    levelUp.OpenCardEvolutionPopup();
                }
                break;
        }
    }

    private void SetCardRiseState()
    {
        _lstStateText.Clear();

        // Checks stat indices 0 to 24. Only gains are listed: a previous 99.6 rounds to 100 and a
        // current 120.4 rounds to 120, giving "name +20", while losses and unchanged stats are
        // skipped.
        for (int idxStat = 0; idxStat < 25; ++idxStat)
        {
            StringBuilder sb = new StringBuilder();
            int iCurStat = Mathf.RoundToInt(_cardDataRef.myCharStat[idxStat]);
            int iPrevStat = Mathf.RoundToInt(_cardDataRef.myCharPrevStat[idxStat]);

            int iDisPlus = iCurStat - iPrevStat;
            if (iDisPlus > 0)
            {
                string statusName = Info_Stat.GetCharStatusName(idxStat);
                sb.AppendFormat("{0} +{1}", statusName, iDisPlus);
                _lstStateText.Add(sb.ToString());
            }
        }

        PlayRiseStatHudText();
    }

    //진화 및 강화 수치 배치
    public void SetCharRiseState(int iItemPID)
    {
        _lstStateText.Clear();
        // The list is cleared first so only this item's stats are shown.
        FillItemStatStrings(iItemPID);

        PlayRiseStatHudText();
    }

    //캐릭터 수정 수치 배달
    private void FillItemStatStrings(int iItemPID)
    {
        Info_Item.Master_Item itemRef;

        // 장비 수치
        if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iItemPID, out itemRef))
        {
            // The item's stat values append their strings to the shared list; an unknown PID adds
            // nothing.
            itemRef.iStatValues.AddToStringList(ref _lstStateText);
        }
    }
    #endregion


    #region HUD

    public void PlayRiseStatHudText()
    {
        // The new handle replaces any earlier one.
        _coRiseStatHudText = StartCoroutine(co_PlayRiseStatHudText());
    }

    private IEnumerator co_PlayRiseStatHudText()
    {
        _hudText.SetActive(true);

        while (_lstStateText.Count > 0)
        {
            // Takes strings from the front at 0.5 second intervals, so three queued lines appear
            // at 0, 0.5 and 1.0 seconds.
            _hudText.AddText(_lstStateText[0], Color.yellow, 0.2f);
            _lstStateText.RemoveAt(0);

            yield return new WaitForSeconds(0.5f);
        }

        yield return null;
    }

    public void ClearHUDText()
    {
        if (_coRiseStatHudText != null)
        {
            StopCoroutine(_coRiseStatHudText);
            _coRiseStatHudText = null;
        }

        // The HUD is hidden and the queue emptied, so a later start begins fresh.
        _hudText.SetActive(false);
        _lstStateText.Clear();
    }

    #endregion
}
