/*
 * Shows either a unit or spell card, or a consumable item, in one slot that shares a single icon
 * texture. Two serializable groups, Item_Data and Card_Data, each own a root object.
 * SetCardObjectData activates one group, hides the other, and has the active one draw into the
 * shared Tex_Item. Missing master data or the EMPTY type falls back to an empty item frame. The
 * press and release handlers open and close the shared item info popup.
 */
using UnityEngine;

/// <summary>
/// 캐릭터, 주문 + 소모품 카드 슬롯 UI
/// </summary>
public class UI_ItemCard_Slot : SRCardObject {
    [SerializeField]
    private UITexture           Tex_Item;
    [SerializeField]
    private Item_Data           _Item;
    [SerializeField]
    private Card_Data           _Card;

    protected override void InitCardObject() {
        base.InitCardObject();

        // Registers the shared icon and both group roots under COMMON; which group is visible is
        // decided later by the SetActive calls in the setters.
        AddObject(Tex_Item.cachedGameObject,     ECARD_TYPE.COMMON       );
        
        AddObject(_Item.go,     ECARD_TYPE.COMMON    );
        AddObject(_Card.go,     ECARD_TYPE.COMMON    );
    }

    protected override void OnDestroy() {
        Tex_Item        = null;
        // Release is called directly on the struct fields, so it clears the references stored in
        // this component rather than in a copy.
        _Item .Release();
        _Card .Release();

        base.OnDestroy();
    }

    /// <summary>
    /// 유닛/주문/소모품 공통 셋팅 실행
    /// </summary>
    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost) {
        // Unlike the other card slots, a zero PID is not turned into EMPTY here; it goes through
        // the matching lookup, and a failed lookup empties the slot. Types with no case leave the
        // slot unchanged.
        switch( m_CardType ) {
            case ECARD_TYPE.CHAR:
                Info_Char.Master_Char charInfo;
                if( MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( m_PID, out charInfo  ) == true ) {
                    // iCost exists only to satisfy the override signature; this slot shows no cost
                    // and never calls SetCardCommon.
                    int iCost   = 0;
                    SetAsUnitCard( charInfo         , ref iCost );
                }
                else { makeEmptySlot(); }
                break;
            case ECARD_TYPE.SPELL:
                Info_Spell.Master_Spell spellInfo;
                if( MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo( m_PID, out spellInfo ) == true ) {
                    int iCost   = 0;
                    SetAsSpellCard( spellInfo       , ref iCost );
                }
                else { makeEmptySlot(); }
                break;
            case ECARD_TYPE.ITEM:
                Info_Item.Master_Item itemInfo;
                if( MonoSingleton<Info_Manager>.instance.Item.TryGetItem( m_PID, out itemInfo ) == true ) {
                    // The card group is hidden before the item group is filled, and SetData also
                    // stores itemInfo for the press popup.
                    _Card.SetActive( false );
                    _Item.SetData( itemInfo, Tex_Item );
                }
                else { makeEmptySlot(); }
                break;
            case ECARD_TYPE.EMPTY:
                makeEmptySlot();
                break;
        }
    }

    /// <summary>
    /// 캐릭터 카드 셋팅
    /// </summary>
    protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost) {
        _Item.SetActive( false );
        _Card.SetData( sCharInfo, Tex_Item );
    }
    
    /// <summary>
    /// 주문 카드 셋팅
    /// </summary>
    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost) {
        _Item.SetActive( false );
        _Card.SetData( sSpellInfo, Tex_Item );
    }

    /// <summary>
    /// 카드 공통 셋팅
    /// </summary>
    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false) {
    }

    /// <summary>
    /// An empty slot reuses the item group: the card group is hidden and the item group is shown
    /// with a blank icon and default frame.
    /// </summary>
    private void makeEmptySlot() {
        _Card.SetActive( false );
        _Item.SetDataEmpty( Tex_Item );
    }
    #region 프레스 이벤트

    /// <summary>
    /// 슬롯에 마우스 또는 터치가 들어왔을 때 실행
    /// </summary>
    public void OnPressItemSlot() {
        // ItemData keeps the last item set on this slot, so pressing an empty or card slot shows
        // that earlier item's PID, or nothing if none was ever set.
        if( _Item.ItemData == null ) {
            return;
        }
        // The popup is filled from the stored item's PID with false as the second argument. It is
        // positioned from the slot's world position together with a (-200, 150) vector.
        UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
        popup.SetItemInfo( _Item.ItemData.PID, false );
        popup.SetPosition_World( transform.position, new Vector3( -200.0f, 150.0f ) );
    }

    /// <summary>
    /// 슬롯에 마우스 또는 터치가 벗어났을 때 실행
    /// </summary>
    public void OnReleaseItemSlot() {
        UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
        // Closing only when the popup is active means a release that follows a press which showed
        // nothing does nothing.
        if( popup.activeSelf == true ) {
            popup.ClosePopup();
        }
    }
    #endregion 프레스 이벤트

    #region Structure
    [System.Serializable]
    private struct Item_Data {
        [SerializeField]
        private GameObject      root;
        [SerializeField]
        private UITexture       Tex_Frame;
        [SerializeField]
        private UISprite        Sprite_Type;

        private Info_Item.Master_Item   _itemData;

        public Info_Item.Master_Item    ItemData {
            get { return _itemData; }
        }

        public GameObject go {
            get { return root; }
        }

        public void SetActive(bool bActive) {
            // root must be assigned, because SetActive and both setters use it without a null
            // check.
            root.SetActive( bActive );
        }

        public void SetData( Info_Item.Master_Item itemData, UITexture Tex_Item ) {
            SetActive( true );
            _itemData   = itemData;
            IconUtil.SetItemIcon            (   Tex_Item,   Tex_Frame,  itemData,   null   ,    Sprite_Type             );
        }

        public void SetDataEmpty( UITexture Tex_Item ) {
            // Activates the item group, clears the shared icon and the type sprite, and loads the
            // frame from GetItemFrameSummonStonePath(0).
            SetActive( true );
            Tex_Item    .mainTexture    = null;
            Sprite_Type .spriteName     = string.Empty;
            IconUtil    .SetTexture     ( Tex_Frame     , IconUtil.GetItemFrameSummonStonePath( 0 )  );
        }

        public void Release() {
            root        = null;
            Tex_Frame   = null;
        }
    }

    [System.Serializable]
    private struct Card_Data {
        [SerializeField]
        private GameObject      root;

        [SerializeField]
        private UISprite        Sprite_Element;


        public GameObject go {
            get { return root; }
        }

        public void SetActive(bool bActive) {
            root.SetActive( bActive );
        }

        /// <summary>
        /// The two overloads differ only in the icon routine for the data kind; both read the
        /// attribute from the data into Sprite_Element.
        /// </summary>
        public void SetData( Info_Char.Master_Char charData, UITexture Tex_Item  ) {
            SetActive       ( true                          );
            IconUtil.SetCharIcon    (Tex_Item,   charData,          false   );
            IconUtil.SetAttrIcon    ( Sprite_Element,  charData.CardType.AttrType );
        }

        public void SetData( Info_Spell.Master_Spell spellData, UITexture Tex_Item ) {
            SetActive       ( true                                      );
            IconUtil.SetSpellIcon   (   spellData, Tex_Item                   );
            IconUtil.SetAttrIcon    (   Sprite_Element, spellData.eAttribute    );
        }

        public void SetDataEmpty( UITexture Tex_Item ) {
            SetActive( true );
            Tex_Item .mainTexture = null;
            Sprite_Element .mainTexture = null;
        }

        public void Release() {
            root        = null;
            Sprite_Element   = null;
        }
    }
    #endregion Structure
}
