/*
 * Builds one card prefab under its own transform and keeps it sized, layered and filled with data.
 * CreateCardObject picks the prefab and component from m_Type and instantiates through
 * InstantiateObject. It then either takes the prefab's own size, or reapplies the stored depth
 * offset and cost flag, before SetCardObjectScaling turns m_width and m_height into a scale.
 * RefreshCardObject reverts that size rewrite, destroys the instance and rebuilds it. The data
 * overloads re-initialise the card through InitCardObject before passing values to it. The static
 * builders make a card for another parent and keep no state here.
 */
using System;
using UnityEngine;


public class SRCardObjectCreator : MonoBehaviour
{
    /// <summary>
    /// Chooses how GetResizeValue turns m_width and m_height into a card scale. Free scales each
    /// axis on its own, Based_On_Width scales both axes by width over prefab width, and
    /// Based_On_Height scales both by height over prefab height.
    /// </summary>
    [Serializable]
    public enum ECARDOBJECT_SIZE_ASPECT : byte
    {
        Free = 0,
        Based_On_Width = 1,
        Based_On_Height = 2,
    }

    /// <summary>
    /// Each value selects both a prefab name under strCardObjectPath and the component type fetched
    /// from it in the two CreateCardObject methods; a value outside the listed cases is logged and
    /// nothing is created.
    /// </summary>
    [Serializable]
    public enum ECARDOBJECT_TYPE : byte 
    {
        EDEFAULT_TYPE = 0,

        //[슬롯/목록형 카드 오브젝트]
        // 1. 아래 _Slot 카드가 필요할 때 SRCardObjectCreator 컴포넌트의 m_Type을 변경 후 버튼 2에 CreateCardObject()를 클릭합니다.
        // 2. 위의 작업을 완료 후 정참조로 GameObject를 저장해두고, 아래와 같이 SetCardData()를 호출하시면 됩니다.
        ESLOT_TYPE = 1,
        ESIMPLE_TYPE = 2,
        ESIMPLESLOT_TYPE = 3,
        EITEMSLOT_TYPE = 4,
        EINGAME_TYPE = 5,
    }

    /// <summary>
    /// Prefab folder; each name constant below is appended to it, so EDEFAULT_TYPE loads
    /// Prefab/UI/Common/SRCardObject/UICard.
    /// </summary>
    const string strCardObjectPath = "Prefab/UI/Common/SRCardObject/";

    const string strDefaultObjectName = "UICard";

    // 슬롯/목록형 카드 오브젝트들
    const string strSlotTypeObjectName = "UICard_Slot";
    const string strSimpleTypeObjectName = "UICard_Simple";
    const string strSimpleSlotTypeObjectName = "UICard_SimpleSlot";
    const string strItemSlotTypeObjectName = "UIItemCard_Slot";

    const string strInGameTypeObjectName = "UICard_InGame";


    Transform m_trans;
    GameObject m_gameObj;

    /// <summary>
    /// Serialized handle to the instantiated card; CheckObject, RefreshCardObject and
    /// DestroyCardObject all go through it, so it has to point at the live instance.
    /// </summary>
    [SerializeField, HideInInspector]
    Transform m_TransCard;

    /// <summary>
    /// Target width; once SetCardObjectScaling runs with Based_On_Width it holds the scaled height
    /// instead, and RevertResizeValue converts it back before a rebuild.
    /// </summary>
    [SerializeField]
    public float m_width;
    /// <summary>
    /// Target height; with Based_On_Height it is rewritten to the scaled width in the same way.
    /// </summary>
    [SerializeField]
    public float m_height;
    /// <summary>
    /// Offset already added to every UIWidget depth in the card; SetDepth shifts by the difference
    /// so the offset is not applied twice.
    /// </summary>
    [SerializeField]
    private int m_depth;
    [SerializeField]
    private bool m_showCost = true;

    [SerializeField]
    public ECARDOBJECT_TYPE m_Type;
    [SerializeField]
    public ECARDOBJECT_SIZE_ASPECT m_AspectType;

    /// <summary>
    /// Caches base.transform on first read; the setter lets another transform stand in, and
    /// CreateCardObject parents the card to whatever this returns.
    /// </summary>
    [SerializeField, HideInInspector]
    public Transform trans_This
    {
        get
        {
            if(m_trans == null)
                m_trans = base.transform;
            return m_trans;
        }
        set
        {
            m_trans = value;
        }
    }

    [SerializeField, HideInInspector]
    public GameObject gameObj_This
    {
        get
        {
            if(m_gameObj == null)
                m_gameObj = base.gameObject;
            return m_gameObj;
        }
        set
        {
            m_gameObj = value;
        }
    }

    public int m_Depth
    {
        get { return m_depth; }
    }

    public bool m_bShowCost
    {
        get { return m_showCost;  }
    }

    /// <summary>
    /// Component of the created card; set by CreateCardObject and otherwise recovered from children
    /// by IsCardObjectValid or from m_TransCard by RefreshCardObject.
    /// </summary>
    [SerializeField, HideInInspector]
    public SRCardObject m_CardObject
    {
        get;
        private set;
    }

    private void OnDestroy()
    {
        this.m_trans = null;
        this.m_CardObject = null;
    }

    public bool CheckObject()
    {
        return m_TransCard != null;
    }

    // 카드 오브젝트 생성. bRetainSize가 false일 경우 카드 오브젝트 Aspect방식에 따른 크기 리셋
    public void CreateCardObject(bool bRetainSize)
    {
        string strResourcePath = string.Empty;
        GameObject objInstantiated;
        // Each case formats the resource path, instantiates under trans_This and fetches the
        // concrete card component by its own type.
        switch ( this.m_Type )
        {
        case ECARDOBJECT_TYPE.EDEFAULT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strDefaultObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_Card> ();
            break;

            /* [슬롯/목록형 카드들] */
        case ECARDOBJECT_TYPE.ESLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_Card_Slot>();
            break;

        case ECARDOBJECT_TYPE.ESIMPLE_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSimpleTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_Card_Simple>();
            break;

        case ECARDOBJECT_TYPE.ESIMPLESLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSimpleSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_Card_SimpleSlot>();
            break;

        case ECARDOBJECT_TYPE.EITEMSLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strItemSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_ItemCard_Slot>();
            break;

        case ECARDOBJECT_TYPE.EINGAME_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strInGameTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, trans_This);
            m_CardObject = objInstantiated.GetComponent<UI_Card_InGame>();
            break;
        // An m_Type outside the listed values is logged and the method returns before touching
        // m_TransCard or the size fields.
        default:
            Debug.LogError(string.Format("SRCardObjectCreator error : Failed create object. m_Type:{0}", this.m_Type));
            return;
        }

        // Initialises the fresh card with the grade star flag set to true, as InitCardObject does
        // by default.
        m_CardObject.InitObject(true);
        m_TransCard = objInstantiated.transform;
        // Without retention the prefab's own dimensions become the target and the depth offset
        // resets, so the scale that follows is 1: a 100 by 150 prefab gives 100/100 and 150/150.
        if (!bRetainSize)
        {
            Vector3 v3CardObjSize = m_CardObject.GetDimensions();
            this.m_width = v3CardObjSize.x;
            this.m_height = v3CardObjSize.y;
            this.m_depth = 0;
        }
        else
        {
            // A fresh instance starts at its prefab depths, so the stored offset is added again to
            // keep the card at its previous layer.
            if(this.m_depth != 0)
                AddDepthAllChild(this.m_depth);

            ApplySetShowCost();
        }
        SetCardObjectScaling();
    }

    /// <summary>
    /// Rebuilds the card from the current m_Type while keeping the user-facing size; the stored
    /// width or height is reverted first because CreateCardObject(true) runs SetCardObjectScaling
    /// on it again.
    /// </summary>
    public void RefreshCardObject()
    {
        if (CheckObject())
        {
            if (m_CardObject == null)
            {
                m_CardObject = m_TransCard.GetComponent<SRCardObject>();
            }

            // With Based_On_Width on a 100 by 150 card, a target width of 200 was stored as 300
            // after scaling, and 300 / 150 * 100 restores 200.
            RevertResizeValue(m_AspectType, m_CardObject, ref m_width, ref m_height);

            // DestroyImmediate removes the old instance at once, so only the new card is under
            // this transform when it is created.
            DestroyImmediate(m_TransCard.gameObject);
            m_TransCard = null;
            CreateCardObject(true);
        }
        else
        {
            Debug.LogError("SRCardObjectCreator error : m_TransCard is null");
        }
    }

    public void DestroyCardObject()
    {
        DestroyImmediate(m_TransCard.gameObject);
        m_CardObject = null;
        m_TransCard = null;
    }

    // 카드 오브젝트 Scaling 설정
    public void SetCardObjectScaling()
    {
        // The width and height fields stay consistent only if each run on an already scaled value
        // is preceded by RevertResizeValue, as RefreshCardObject does.
        SetCardObjectScaling(m_CardObject, m_AspectType, ref this.m_width, ref this.m_height);
    }

    /// <summary>
    /// Computes the scale from the card's current dimensions and the targets, then writes the other
    /// axis's resulting size into the ref field: Based_On_Width on a 100 by 150 card with width 200
    /// gives scale 2 and width 150 * 2 = 300. Free leaves both unchanged.
    /// </summary>
    static void SetCardObjectScaling(SRCardObject cardobject, ECARDOBJECT_SIZE_ASPECT type, ref float width, ref float height)
    {
        Vector3 vObjectSize = cardobject.GetDimensions();
        Vector3 newCardscale = GetResizeValue(type, width, height, vObjectSize);
        switch( type )
        {
            case ECARDOBJECT_SIZE_ASPECT.Based_On_Width:
                width = vObjectSize.y * newCardscale.y;
                break;

            case ECARDOBJECT_SIZE_ASPECT.Based_On_Height:
                height = vObjectSize.x * newCardscale.x;
                break;
        }

        cardobject.SetCardScale(newCardscale);
    }

    // 몬스터 or 주문
    public void SetCardData(SRCardObject.ECARD_TYPE cardDataType, int iPID, int iLevel = 0, byte byEnhance = 0, byte byEvolution = 0, bool bActiveColor = true, int iAdjCost = 0, bool showGradeStar = true)
    {
        // The card is re-initialised before every data set, with the grade star flag passed
        // through; if no card component can be found, initialisation is skipped.
        InitCardObject(showGradeStar);
        m_CardObject.SetCardData(cardDataType, iPID, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost);
    }

    // 몬스터 or 주문
    public void SetCardData(Byte bycardDataType, int iPID, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        SetCardData((SRCardObject.ECARD_TYPE)bycardDataType, iPID, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost, true);
    }

    // UID를 이용한 몬스터 or 주문
    public void SetCardData(SRCardObject.ECARD_TYPE type, int iPID, long lUID, bool bActiveColor = true, int iAdjCost = 0)
    {
        // Defaults kept when lUID is zero or negative, or the type is neither CHAR nor SPELL:
        // level 0, enhance 0, evolution 1.
        int iLevel = 0;
        byte byEnhance = 0;
        byte byEvolution = 1;

        bool bMyDeck = (lUID > 0);
        switch(type)
        {
            case SRCardObject.ECARD_TYPE.CHAR:
                if (bMyDeck)
                {
                    // A positive UID only gates this branch; the monster itself is looked up by
                    // PID, and its level, enhance and evolution replace the defaults.
                    PlayerCharInfo PlayerChar_Info = Info_Manager.instance.Card.GetMyCardByPID(iPID, false);
                    iLevel = PlayerChar_Info.GetLevel();
                    byEnhance = PlayerChar_Info.byEnhance;
                    byEvolution = PlayerChar_Info.byEvolution;
                }
                break;

            case SRCardObject.ECARD_TYPE.SPELL:
                if (bMyDeck)
                {
                    // Spells are looked up by UID instead and overwrite evolution and enhance;
                    // level stays 0.
                    Info_Manager.instance.Spell.GetMySpellEvolutionAndEnhanceStep(lUID, out byEvolution, out byEnhance);
                }
                break;
        }

        SetCardData(type, iPID, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost, true);
    }

    // 하임달의 로비에서 쓰일 몬스터
    public void SetUnitCardData(PlayerCharInfo info, bool bActiveColor = true, int iAdjCost = 0)
    {
        // Summoner status is derived from the PID and passed on to the explicit overload.
        bool bSummoner = Info_Char.IsSummonerPID(info.iPID);
        SetUnitCardData(info, bSummoner, bActiveColor, iAdjCost);
    }

    public void SetUnitCardData(PlayerCharInfo info, bool bSummoner, bool bActiveColor = true, int iAdjCost = 0)
    {
        InitCardObject();
        m_CardObject.SetUnitCardData(info.charMasterRef, bSummoner, info.iLevel, info.byEnhance, info.byEvolution, bActiveColor, iAdjCost);
    }

    public void SetUnitCardData(int pid, bool bSummoner, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        // 매니저에서 정보 가지고 와서 
        Info_Char.Master_Char CharInfo = Info_Manager.instance.Char.GetCharData(pid);

        // 셋 시킨다 
        SetUnitCardData(CharInfo, bSummoner, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost);
    }

    public void SetUnitCardData(Info_Char.Master_Char infoChar, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        bool bSummoner = Info_Char.IsSummonerPID(infoChar.PID);
		SetUnitCardData(infoChar, bSummoner, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost);
    }

    public void SetUnitCardData(Info_Char.Master_Char infoChar, bool bSummoner, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        InitCardObject();
        m_CardObject.SetUnitCardData(infoChar, bSummoner, iLevel, byEnhance, byEvolution, bActiveColor, iAdjCost);
    }

    // 로드아웃 창에서 쓰일 스펠
    public void SetSpellCardData(int pid, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        // 매니저에서 정보 가지고 와서 
        Info_Spell.Master_Spell tempSpellInfo;
        // If the spell PID is unknown nothing happens: the card is neither re-initialised nor
        // changed.
        if (Info_Manager.instance.Spell.TryGetSpellInfo(pid, out tempSpellInfo))
        {
            SetSpellCardData(tempSpellInfo, byEnhance, byEvolution, bActiveColor, iAdjCost);
        }
    }

    public void SetSpellCardData(Info_Spell.Master_Spell infoSpell, byte byEnhance, byte byEvolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        InitCardObject();
        m_CardObject.SetSpellCardData(infoSpell, byEnhance, byEvolution, bActiveColor, iAdjCost);
    }

    // 로드아웃 창에서 쓰일 스펠
    public void SetSpellCardData(PlayerSpellInfo info, bool bActiveColor = true, int iAdjCost = 0)
    {
        InitCardObject();
        m_CardObject.SetSpellCardData(info.spellMasterInfo, info.byEnhance, info.byEvolution, bActiveColor, iAdjCost);
    }

    public void SetActiveColored(bool bActiveColor)
    {
        if (null != this.m_CardObject)
            this.m_CardObject.SetActiveColored(bActiveColor);
    }

	public void SetDepth(int depth)
    {
        // Shifts every widget by the difference from the stored offset, so going from depth 3 to 5
        // adds 2; a card component must already be assigned.
        AddDepthAllChild(depth - m_depth);

        this.m_depth = depth;
    }

    public void SetShowCost(bool bShow)
    {
        if(this.m_showCost == bShow)
            return;

        this.m_showCost = bShow;

        ApplySetShowCost();
    }

    public void SetActive(bool bActive)
    {
        gameObj_This.SetActive(bActive);
    }

    /// <summary>
    /// Falls back to searching children, inactive ones included, when the cached component is null,
    /// and caches what it finds.
    /// </summary>
    bool IsCardObjectValid()
    {
        if (this.m_CardObject == null)
            this.m_CardObject = this.trans_This.GetComponentInChildren<SRCardObject>(true);

        return (this.m_CardObject != null);
    }

    void InitCardObject(bool showGradeStar = true)
    {
        if (IsCardObjectValid())
        {
            this.m_CardObject.InitObject(showGradeStar);
        }
    }

    void AddDepthAllChild(int depth)
    {
        AddDepthAllChild(this.m_CardObject.transform, depth);   
    }

    static void AddDepthAllChild(Transform cardobject, int depth)
    {
        UIWidget[] widgets = cardobject.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget widget in widgets)
        {
            widget.depth += depth;
        }
    }

    void ApplySetShowCost()
    {
        if(IsCardObjectValid())
            this.m_CardObject.isShowCost = this.m_showCost;
    }

    static GameObject InstantiateObject(string strPath, Transform _parent)
    {
        // 리소스 로드
        UnityEngine.Object obj = SR_Global.Resource_Load_Prefab(strPath, true, false) as GameObject;

        // 생성하면서 부모 설정
        GameObject newObj = Instantiate(obj) as GameObject;
        Transform newTransform = newObj.transform;
        // Setting parent this way keeps the world pose, so the next three lines reset the local
        // pose to sit at the parent's origin with unit scale.
        newTransform.parent = _parent;
        newTransform.localPosition = Vector3.zero;
        newTransform.localRotation = Quaternion.identity;
        newTransform.localScale = Vector3.one;

        return newObj;
    }

    /// <summary>
    /// Divides targets by the prefab's dimensions: Free with 200 by 450 on a 100 by 150 card gives
    /// (2, 3, 0), and Based_On_Height with height 300 gives (2, 2, 0) whatever the width. z is 0 in
    /// each listed case, and a zero dimension yields an infinite or NaN scale because float
    /// division does not throw.
    /// </summary>
    static Vector3 GetResizeValue(ECARDOBJECT_SIZE_ASPECT type, float w, float h, Vector3 vec_cardSize)
    {
        Vector3 ret = Vector3.one;
        switch( type )
        {
        case ECARDOBJECT_SIZE_ASPECT.Free:
            ret = new Vector3(w / vec_cardSize.x, h / vec_cardSize.y);
            break;

        case ECARDOBJECT_SIZE_ASPECT.Based_On_Width:
            {
                float fRatioWidth = w / vec_cardSize.x;
                ret = new Vector3(fRatioWidth, fRatioWidth);
            }
            break;

        case ECARDOBJECT_SIZE_ASPECT.Based_On_Height:
            {
                float fRatioHeight = h / vec_cardSize.y;
                ret = new Vector3(fRatioHeight, fRatioHeight);
            }
            break;
        }

        return ret;
    }

    /// <summary>
    /// Inverse of the write-back in SetCardObjectScaling; a null card leaves both values as they
    /// are, and Free needs no change because scaling never rewrote them.
    /// </summary>
    static void RevertResizeValue(ECARDOBJECT_SIZE_ASPECT type, SRCardObject cardObj, ref float w, ref float h)
    {
        if (null == cardObj)
            return;

        Vector3 vec_cardSize = cardObj.GetDimensions();
        switch( type )
        {
        case ECARDOBJECT_SIZE_ASPECT.Free:
            break;

        case ECARDOBJECT_SIZE_ASPECT.Based_On_Width:
            w = (w / vec_cardSize.y) * vec_cardSize.x;
            break;

        case ECARDOBJECT_SIZE_ASPECT.Based_On_Height:
            h = (h / vec_cardSize.x) * vec_cardSize.y;
            break;
        }
    }

    // [사용되지 않는 함수] 슬롯/목록형 카드 오브젝트가 아닌 기본 타입 카드 생성
    public static SRCardObject CreateCard_DefaultType(Vector3 vec_Size, Transform parent)
    {
        //전투에서 쓰는 카드 오브젝트
        string strResourcePath = string.Format("{0}{1}", strCardObjectPath, strDefaultObjectName);

        // The card is scaled freely to vec_Size's x and y and returned without InitObject being
        // called.
        GameObject objInstantiated = InstantiateObject(strResourcePath, parent);
        SRCardObject objCardObject = objInstantiated.GetComponent<SRCardObject>();

        Vector3 vResizeValue = GetResizeValue(ECARDOBJECT_SIZE_ASPECT.Free, vec_Size.x, vec_Size.y, objCardObject.GetDimensions());
        objCardObject.SetCardScale(vResizeValue);

        return objCardObject;
    }

    /// <summary>
    /// Builds a card under any parent without recording it here: the same prefab choice, then init,
    /// cost flag, the depth added to every widget and Free scaling to width by height. Returns null
    /// for an unlisted type.
    /// </summary>
    public static SRCardObject CreateCardObject(ECARDOBJECT_TYPE type, Transform parent, float width, float height, int depth, bool showCost = true)
    {
        string strResourcePath = string.Empty;
        GameObject objInstantiated;
        SRCardObject objCardObject;
        switch ( type )
        {
        case ECARDOBJECT_TYPE.EDEFAULT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strDefaultObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_Card> ();
            break;

            /* [슬롯/목록형 카드들] */
        case ECARDOBJECT_TYPE.ESLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_Card_Slot>();
            break;

        case ECARDOBJECT_TYPE.ESIMPLE_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSimpleTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_Card_Simple>();
            break;

        case ECARDOBJECT_TYPE.ESIMPLESLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strSimpleSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_Card_SimpleSlot>();
            break;

        case ECARDOBJECT_TYPE.EITEMSLOT_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strItemSlotTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_ItemCard_Slot>();
            break;

        case ECARDOBJECT_TYPE.EINGAME_TYPE:
            strResourcePath = string.Format("{0}{1}", strCardObjectPath, strInGameTypeObjectName);
            objInstantiated = InstantiateObject(strResourcePath, parent);
            objCardObject = objInstantiated.GetComponent<UI_Card_InGame>();
            break;
        default:
            Debug.LogError(string.Format("SRCardObjectCreator error : Failed create object. m_Type:{0}", type));
            return null;
        }

        objCardObject.InitObject(true);
        objCardObject.isShowCost = showCost;

        AddDepthAllChild(objCardObject.transform, depth);

        SetCardObjectScaling(objCardObject, ECARDOBJECT_SIZE_ASPECT.Free, ref width, ref height);
        return objCardObject;
    }
}
