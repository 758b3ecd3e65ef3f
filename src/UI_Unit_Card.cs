/*
 * A scroll cell for one character card in the unit list. onInit finds child objects by name,
 * including six small item slot views. SetCardData picks the owned or not-owned layout, works out
 * whether the alarm badge should show, and passes the card to SRCardObjectCreator. Owned cards
 * show the equip state of each slot. Unowned cards show summon stone progress. A click opens card
 * info or, when enough stones are held, a confirm box that sends an evolution request.
 */
using UnityEngine;

public class UI_Unit_Card : UIScrollCell
{
    /// <summary>
    /// Fixed at six; onInit and SetHaveInfo index sItemList, the equip states and the recipe from 0
    /// to 5.
    /// </summary>
    const int c_ItemSlotCount = 6;

    GameObject      efx_summonable;
    UI_Alarm        script_Alarm;

    UILabel         Label_PID;
    UIProgressBar   Bar_NeedStone;
    GameObject      gHaveInfo;
    GameObject      gNotHaveInfo;

    /// <summary>
    /// Array elements are variables, so calling Init or Remove on sItemList[i] changes the stored
    /// struct, not a copy.
    /// </summary>
    sItemSlot[]     sItemList = new sItemSlot[c_ItemSlotCount];

    // 카드, 캐릭터
    SRCardObjectCreator m_Card;

    bool        bHaveCard;
    int         iCardPID;

    protected override void onInit()
    {
        Transform trSelf = cachingTR;

        // These child names must exist; a missing one leaves a null Transform, and the
        // GetComponent call on it throws.
        Label_PID = trSelf.FindChild("Label_PID").GetComponent<UILabel>();
        Label_PID.SetActive(false);

        Transform trHaveInfo = trSelf.FindChild("HaveInfo");
        Transform trNotHaveInfo = trSelf.FindChild("NotHaveInfo");

        m_Card = trSelf.GetComponent<SRCardObjectCreator>();
        gHaveInfo = trHaveInfo.gameObject;
        gNotHaveInfo = trNotHaveInfo.gameObject;

        Bar_NeedStone = trNotHaveInfo.FindChild("Bar_NeedStone").GetComponent<UIProgressBar>();

        Transform trItemList = trSelf.FindChild("HaveInfo/Item_List");
        for (int i = 0; i < c_ItemSlotCount; ++i)
        {
            // Looks up Item_Slot_0 through Item_Slot_5 under HaveInfo/Item_List.
            Transform itemTr = trItemList.FindChild(string.Format("Item_Slot_{0}", i));
            // A missing slot transform is not an error here; Init nulls that slot's references
            // instead.
            sItemList[i].Init(itemTr);
        }

        script_Alarm = trSelf.GetComponent<UI_Alarm>();
        script_Alarm.InitAlarm();
        script_Alarm.SetAlarmDepth(60);
        efx_summonable = trNotHaveInfo.FindChild("Sumable_Edge").gameObject;
    }

    protected override void OnDestroy()
    {
        gHaveInfo = null;
        gNotHaveInfo = null;
        script_Alarm = null;
        Label_PID = null;
        Bar_NeedStone = null;

        m_Card = null;

        for (int i = 0; i < c_ItemSlotCount; ++i)
        {
            // Nulls each slot's cached references before the array itself is dropped.
            sItemList[i].Remove();
        }
        sItemList = null;

        efx_summonable = null;

        base.OnDestroy();
    }

    protected override void clearData()
    {
        // Hides both layouts; SetHaveInfo or SetNotHaveInfo turns one of them back on.
        gHaveInfo.SetActive(false);
        gNotHaveInfo.SetActive(false);
    }

    public void SetCardData(UI_Unit_CardList.UnitCard_Info cardInfo)
    {
        iCardPID = cardInfo.iPID;
        bHaveCard = cardInfo.bHave;

        bool bAlarm = false;
        if (bHaveCard == true)
        {
            bAlarm = SetHaveInfo(iCardPID);
        }
        else
        {
            bAlarm = SetNotHaveInfo(iCardPID);
        }

        // For owned cards this is true at once. Otherwise it reads the bar that SetNotHaveInfo has
        // just set, so the branch above must run first. It is true only when the bar is exactly 1.
        bool byGetData =     bHaveCard
		                ||
                                          Bar_NeedStone.value == 1.0f;

        SRCardObject.ECARD_TYPE eCardType = SRCardObject.ECARD_TYPE.CHAR;
        // This cell always passes the CHAR card type.
        m_Card.SetCardData(eCardType, iCardPID, cardInfo.GetUID(), byGetData);

		setAlarmActive(bAlarm);
    }

    #region Control Element
    // 가지고 있을 때의 셋팅
    private bool SetHaveInfo(int iPID)
    {
        bool bAlarmActive = false;

        PlayerMyCharInfo playerChar = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID, false);
        PlayerSlotArtifactInfo.EEQUIP_STATE[] equipStates = playerChar.GetEquipStates(false);
        Info_Card_Reference.Enhance_Source charRecipe =
            MonoSingleton<Info_Manager>.instance.Card_Reference.GetCharEnhanceRecipe(
                playerChar.iRecipePID,
                playerChar.byEnhance);

		// A null recipe is replaced by a default instance so that charRecipe[i] below can still be
		// indexed.
		if (charRecipe == null)
			charRecipe = new Info_Card_Reference.Enhance_Source();

        int cntEquip = 0;
        for (int i = 0; i < c_ItemSlotCount; ++i)
        {
            // ORs in true for any slot that is EQUIP_ENABLE or FUSE_ENABLE, and cntEquip counts
            // the EQUIP_ON slots.
            bAlarmActive |= sItemList[i].SetItemState(equipStates[i], charRecipe[i], ref cntEquip);
        }
        // 모두 장착되어 있으면 알람을 울림.
        bAlarmActive |= cntEquip == c_ItemSlotCount;

        // 모두 장착되어 있고 최대 강화 상태라면 알람을 끔.
        if (bAlarmActive)
        {
	        // When all six are equipped, no slot can be in an enable state, so the alarm came only
	        // from the full count. Full enhancement cancels it. For example, six equipped and not
	        // fully enhanced keeps the alarm; six equipped and fully enhanced clears it.
	        if (Def.ValCheck.IsCharFullEnhance(playerChar.byEnhance) &&
                cntEquip == c_ItemSlotCount)
	        {
		        bAlarmActive = false;
	        }
        }

        // 진화 가능 알람
        if (bAlarmActive == false)
        {
	        // Evolution is checked only when no equip or enhance reason has set the alarm.
	        bAlarmActive = playerChar.CheckEvolutionEnable();
        }

        // The summonable edge effect is for unowned cards only.
        efx_summonable.SetActive(false);

        gHaveInfo.SetActive(true);
        gNotHaveInfo.SetActive(false);

        return bAlarmActive;
    }

    // 없을 때의 셋팅
    private bool SetNotHaveInfo(int iPID)
    {
        bool bSummonEnable = false;

        bool bSummonStoneView = false;
        bool bAlarmActive = false;

		// 소환석 보유량 바 값.
		bAlarmActive = SetSummonStoneBar(iPID, false);
		// The alarm is true when the held stones reach the need. The bar is always shown in this
		// layout.
		bSummonStoneView = true;

        // 소환 가능할 시.
        if (Bar_NeedStone.value == 1.0f)
        {
            // The bar reaches exactly 1 only when the need is above 0 and at least that many
            // stones are held.
            bSummonEnable = true;
        }

        // 소환 가능을 알림.
        efx_summonable.SetActive(bSummonEnable);

        Bar_NeedStone.gameObject.SetActive(bSummonStoneView);

        // 전체 셋팅.
        gHaveInfo.SetActive(false);
        gNotHaveInfo.SetActive(true);

        return bAlarmActive;
    }
    // 소환석 바 관련.
    bool SetSummonStoneBar(int iPID, bool bHave)
    {
        // Reads the character's summon stone PID and how many of that item the player holds.
        Info_Char.Master_Char charInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharData(iPID);
        int iStonePID = charInfo.iSummonStone_PID;
        int stoneHaveCount = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(iStonePID);

        Info_Card_Reference cardReference = MonoSingleton<Info_Manager>.instance.Card_Reference;
        int maxStoneNeedCount = 0;
	    if (bHave == false)
	    {
            // For an unowned card, the need is the recipe quantity for the first evolution. The
            // label shows held over needed, for example "12 / 30".
            maxStoneNeedCount = cardReference.GetEvolutionRecipeQty(charInfo.byFirstEvolution);
            var labelStone = Bar_NeedStone.transform.FindChild("Label_Count").GetComponent<UILabel>();
            labelStone.text = string.Format("{0} / {1}", stoneHaveCount, maxStoneNeedCount);
        }
	    else
	    {
		    // For an owned card, the need is for the next evolution step. It stays 0 if the card
		    // is not found.
		    var myCardInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID, true);
		    if (myCardInfo != null)
		    {
				maxStoneNeedCount = cardReference.GetEvolutionNeedQty((byte)(myCardInfo.byEvolution + 1));
		    }
        }

        bool bLegImg = false;
        float barVal = 0f;

        // 소환 가능 조건.
        if (maxStoneNeedCount > 0)
        {
            // A need of 0 leaves the bar at 0 and returns false. For example, 12 of 30 gives 0.4,
            // and 30 or 35 of 30 gives 1 and returns true.
            if (stoneHaveCount >= maxStoneNeedCount)
            {
                bLegImg = true;

                barVal = 1f;
            }
            else
            {
                barVal = (float)stoneHaveCount / (float)maxStoneNeedCount;
            }
        }

        Bar_NeedStone.value = barVal;

        return bLegImg;
    }
    #endregion // Control Element

    private void setAlarmActive(bool bActive)
    {
        float x, y;

		x = 70f;
		y = -80f;

        // The alarm badge is placed at a fixed offset of (70, -80) on this cell.
        script_Alarm.SetAlarmPrefab(x, y, bActive);
    }

    protected override void onClicked()
    {
        if (bHaveCard == true)
        {
            // An owned card opens the card info panel for this PID.
            UI_Unit_Manager _unitManager = MonoSingleton<PanelManager>.instance.Unit;
            _unitManager.SetPanelState(UI_Unit_Manager.EUNIT_PANEL_STATE.CARD_INFO, iCardPID, false);
        }
        else if (Bar_NeedStone.value == 1.0f) // 소환 가능. 소환창 (적용여부.)
        {
            // 소환창 재료 / 보유량 숫자 표시
            Info_Char.Master_Char sChar = MonoSingleton<Info_Manager>.instance.Char.GetCharData(iCardPID);

            // The message is built from localized format strings with the character's name, then
            // the gold cost with thousands separators.
            System.Text.StringBuilder stringConstructor = new System.Text.StringBuilder();
            string charName = MonoSingleton<Info_Manager>.instance.String.GetString(sChar.Name);
            
            stringConstructor.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("Unit26+: "), charName);
            stringConstructor.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name2+ "));
            
            // The gold cost uses byFirstEvolution - 1. It is captured by the callback below, so
            // the check and the request use the same number.
            int needgold = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedGold((byte)(sChar.byFirstEvolution - 1));
            stringConstructor.Append(Util.ConvNumberToStringWithComma(needgold));

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, stringConstructor.ToString(),
                delegate
                {
                    // Runs inside the callback given to OpenBoxMsg. Gold is checked before any
                    // request; too little opens the buy-gold popup instead.
                    Info_Item.HaveItemInfo stone = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(sChar.iSummonStone_PID);

                    if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < needgold)
                    {
                        MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.CONFIRM, null);
                    }
                    else
                    {
	                    // Sends the gold cost, the held stone's UID and PID, and the stone
	                    // quantity that Char.GetNeedSummonItemQty gives for this card.
	                    Singleton<SRNet.NetManager_GS>.instance.Send_Req_Card_Evolution(
		                    0,
		                    0,
		                    needgold, stone.nUID, stone.PID,
		                    MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(iCardPID));
                    }
                });
        }
        else // 기타 상황.
        {
            // An unowned card without enough stones still opens the card info panel, just as an
            // owned card does.
            UI_Unit_Manager _unitManager = MonoSingleton<PanelManager>.instance.Unit;
            _unitManager.SetPanelState(UI_Unit_Manager.EUNIT_PANEL_STATE.CARD_INFO, iCardPID, false);
        }
    }

    public struct sItemSlot
    {
        // 보유 중
        public UITexture Tex_Item;
        public UISprite Sprite_Cross;

        // 비어있는 슬롯
        public UISprite Sprite_Empty;

        public GameObject goTex_Item;
        public GameObject goSprite_Cross;
        public GameObject goSprite_Empty;

        /// <summary>
        /// A null transform leaves every reference null; SetDeactive checks goTex_Item for this
        /// case.
        /// </summary>
        public void Init(Transform trItem)
        {
            if (trItem == null)
            {
                Remove();
                return;
            }

            Tex_Item = trItem.FindChild("Tex_Item").GetComponent<UITexture>();
            Sprite_Cross = trItem.FindChild("Sprite_Cross").GetComponent<UISprite>();
            Sprite_Empty = trItem.FindChild("Sprite_Empty").GetComponent<UISprite>();

            goTex_Item = Tex_Item.gameObject;
            goSprite_Cross = Sprite_Cross.gameObject;
            goSprite_Empty = Sprite_Empty.gameObject;
        }
        public void Remove()
        {
            Tex_Item = null;
            Sprite_Cross = null;
            Sprite_Empty = null;

            goTex_Item = null;
            goSprite_Cross = null;
            goSprite_Empty = null;
        }

        /// <summary>
        /// 뷰에서 아이템 장착 상태를 표시.
        /// </summary>
        public bool SetItemState(
            PlayerSlotArtifactInfo.EEQUIP_STATE equipState,
            int itemPID, 
            ref int cntEquip)
        {
            bool result = false;

            // The empty-slot sprite is always shown as the background, and the switch then shows
            // or hides the icon and cross over it.
            goSprite_Empty.SetActive(true);
            // Returns true only for EQUIP_ENABLE and FUSE_ENABLE. EQUIP_ON draws the icon without
            // a frame and adds one to cntEquip.
            switch (equipState)
            {
                case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
                {
                    IconUtil.SetItemIcon(Tex_Item, null, itemPID);
                    goTex_Item.SetActive(true);
                    goSprite_Cross.SetActive(false);
					// 장착됐다면 장착 카운트를 추가.
					++cntEquip;
                    break;
                }

                case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
                case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
                {
                    goTex_Item.SetActive(false);
                    goSprite_Cross.SetActive(true);
                    Sprite_Cross.spriteName = "piece_common_equipmentslotable_03";

                    result = true;
                    break;
                }

                case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
                case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
                {
                    goTex_Item.SetActive(false);
                    goSprite_Cross.SetActive(true);
                    Sprite_Cross.spriteName = "piece_common_equipmentslotable_01";
                    break;
                }

                // NOT_HAVE, UNKNOWN and any other value hide the icon and the cross, leaving only
                // the empty sprite.
                case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
                default:
                {
                    goTex_Item.SetActive(false);
                    goSprite_Cross.SetActive(false);
                    break;
                }
            }
            return result;
        }

        public void SetDeactive()
        {
            // Slots whose Init found no transform are skipped. Otherwise all three objects are
            // hidden.
            if (goTex_Item == null)
                return;

            goTex_Item.SetActive(false);
            goSprite_Cross.SetActive(false);
            goSprite_Empty.SetActive(false);
        }
    }
}
