/*
 * Base class for card UI objects that show a character or spell card. InitObject caches the
 * transform and runs the subclass setup. SetCardData, SetUnitCardData or SetSpellCardData then
 * store the shared card fields, show or hide each registered child object by card type, and pass
 * control to subclass hooks that draw the visuals and report the cost. Child objects are
 * registered through AddObject with the card type they belong to, and objects tagged COMMON stay
 * visible for every non-empty type. SetCardCost writes the cost label and forces a base cost of 1
 * in chaos tower mode.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public abstract class SRCardObject : MonoBehaviour
{
    /// <summary>
    /// The aliases share values with the five base kinds, so a switch lists only base names; a case
    /// for an alias next to its base name would be a duplicate case label.
    /// </summary>
    public enum ECARD_TYPE : byte
    {
        CHAR = 0,
        SPELL,
        ITEM,
        COMMON,
        EMPTY,

        // Older names of the same kinds, still used by some screens.
        UNIT = CHAR, Char = CHAR, PLAYER = CHAR, Monster = CHAR, NORMAL = CHAR, MY_CARD = CHAR, MY_CARD_INVEN = CHAR,
        UNIT_COND = CHAR, IMG_BIG_PROFILE = CHAR, ECT_TYPE_CHAR = CHAR,
        BASIC = SPELL,
        Artefact = ITEM, ITEM_SLOT = ITEM, ECT_TYPE_ITEM = ITEM,
        ECT_TYPE_NONE = EMPTY, UNKNOWN = EMPTY,
    }

	protected Transform m_Trans = null;

	protected int				m_PID;
	protected int               m_iLevel;
    protected byte              m_byEnhance;
    protected byte              m_byEvolution;
    protected ECARD_TYPE        m_CardType;

    [SerializeField]
    private UIWidget  m_pivotWidget = null;

    [SerializeField]
    private UILabel Label_PID;

    protected bool isShowGradeStar = true;

    private Dictionary<GameObject, ECARD_TYPE> dicObjects = new Dictionary<GameObject, ECARD_TYPE>();

	[SerializeField]
	[ReadOnlyBool("ShowCost")]
	private bool m_bShowCost = true;

    /// <summary>
    /// Only CHAR and SPELL have their own slot type; ITEM, COMMON and EMPTY all fall back to CARD.
    /// </summary>
    public static Def.EDECKSLOT_TYPE ConvertToNetEnum(ECARD_TYPE type)
    {
        switch (type)
        {
            case ECARD_TYPE.CHAR:
                return Def.EDECKSLOT_TYPE.CARD;
            case ECARD_TYPE.SPELL:
                return Def.EDECKSLOT_TYPE.SPELL;
        }

        return Def.EDECKSLOT_TYPE.CARD;
    }

    /// <summary>
    /// Not a full inverse of ConvertToNetEnum: any slot type other than CARD or SPELL maps to
    /// EMPTY, and an ITEM sent out as CARD comes back as CHAR.
    /// </summary>
    public static ECARD_TYPE ConvertNetToCardTypeEnum(Def.EDECKSLOT_TYPE type)
    {
        switch (type)
        {
            case Def.EDECKSLOT_TYPE.CARD:
                return ECARD_TYPE.CHAR;
            case Def.EDECKSLOT_TYPE.SPELL:
                return ECARD_TYPE.SPELL;
        }

        return ECARD_TYPE.EMPTY;
    }

    /// <summary>
    /// True once InitObject has cached the transform, which SetCardScale reads.
    /// </summary>
    public bool m_bInitObject
    {
        get
        {
            return this.m_Trans != null;
        }
    }

	public bool isShowCost
	{
		get
		{
			return m_bShowCost;
		}

		set 
		{
			m_bShowCost = value;
		}
	}

    /// <summary>
    /// Call this before SetCardScale, since that method uses m_Trans.
    /// </summary>
    public void InitObject(bool showGradeStar = true)
    {
        m_Trans = this.transform;
        isShowGradeStar = showGradeStar;
        InitCardObject();
    }

    /// <summary>
    /// The PID label is hidden only if an override calls this base version.
    /// </summary>
    protected virtual void InitCardObject()
    {
        if (Label_PID != null)
        {
            Label_PID.SetActive(false);
        }
    }

    /// <summary>
    /// The fields are stored first because SetActiveCardTypeObject reads m_CardType to pick the
    /// visible children.
    /// </summary>
    private void SetCommonData(ECARD_TYPE cardType, int pid, int level, byte enhance, byte evolution)
    {
        m_CardType = cardType;
        m_PID = pid;
        m_iLevel = level;
        m_byEnhance = enhance;
        m_byEvolution = evolution;

        SetActiveCardTypeObject();
    }

    /// <summary>
    /// Uses the SetCardObjectData hook, whose base does nothing, instead of the unit or spell
    /// hooks, so no cost is computed on this path.
    /// </summary>
    public void SetCardData(ECARD_TYPE cardType, int pid, int level = 0, byte enhance = 0, byte evolution = 0, bool bActiveColor = true, int iAdjCost = 0)
	{
        SetCommonData(cardType, pid, level, enhance, evolution);
        SetCardObjectData(bActiveColor, iAdjCost);
	}

    /// <summary>
    /// SetAsUnitCard reports the base cost through iCost, and SetCardCommon receives it with the
    /// adjustment; iCost starts at 0, so a hook that leaves it unchanged gives cost 0.
    /// </summary>
    public void SetUnitCardData(Info_Char.Master_Char infoChar, bool bSummoner, int level, byte enhance, byte evolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        SetCommonData(ECARD_TYPE.CHAR, infoChar.PID, level, enhance, evolution);

        int iCost = 0;
        SetAsUnitCard(infoChar, ref iCost);

        SetCardCommon(bActiveColor, iCost, iAdjCost, bSummoner);
    }

    public void SetSpellCardData(Info_Spell.Master_Spell infoSpell, byte enhance, byte evolution, bool bActiveColor = true, int iAdjCost = 0)
    {
        // Spell cards always store level 1.
        SetCommonData(ECARD_TYPE.SPELL, infoSpell.iPID, 1, enhance, evolution);

        int iCost = 0;
        SetAsSpellCard(infoSpell, ref iCost);

        SetCardCommon(bActiveColor, iCost, iAdjCost, false);
    }

    public virtual void SetActiveColored(bool bActiveColor)
    {
    }

    protected virtual void SetCardObjectData(bool bActiveColor, int iAdjCost) { }

    protected abstract void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost);

    protected abstract void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost);

    protected abstract void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner);

    /// <summary>
    /// dicObjects is set to null at the end, so a second call returns at the null check below.
    /// Nulling array entries changes only the local array, not the GameObjects.
    /// </summary>
    protected virtual void OnDestroy()
    {
        m_Trans = null;
        m_pivotWidget = null;
		Label_PID = null;

        if (dicObjects == null)
        {
            return;
        }

        GameObject[] gObjects = dicObjects.Keys.ToArray<GameObject>();

        for (byte i = 0; i < gObjects.Length; i++)
        {
            if (dicObjects.ContainsKey(gObjects[i]))
            {
                dicObjects.Remove(gObjects[i]);
            }

            if (gObjects[i] != null)
            {
                gObjects[i] = null;
            }
        }


        dicObjects.Clear();
        dicObjects = null;
    }

    public int GetCardPID()
    {
        return this.m_PID;
    }

    public ECARD_TYPE GetCardType()
    {
        return m_CardType;
    }

    /// <summary>
    /// Logs and returns a zero vector when no pivot widget was assigned in the inspector or through
    /// InitPivot.
    /// </summary>
    public Vector2 GetDimensions()
    {
        if ( !m_pivotWidget )
        {
            Debug.LogError( "SRCardObject error : GetDimensions failed. m_widget do not init." );
            return Vector2.zero;
        }

        return new Vector2( m_pivotWidget.width, m_pivotWidget.height );
    }

    public void SetCardScale(Vector3 _vec_resize)
    {
        m_Trans.localScale = _vec_resize;
    }

    protected void InitPivot( UIWidget pivotwidget )
    {
        m_pivotWidget = pivotwidget;
    }

    /// <summary>
    /// A GameObject already registered is ignored, so the first type given for it is kept.
    /// </summary>
    protected void AddObject(GameObject _gObject, ECARD_TYPE _type)
    {
        if (!dicObjects.ContainsKey(_gObject))
        {
            dicObjects.Add(_gObject, _type);
        }
    }
    #region [원코스트 카드에 대한 처리]


    /// <summary>
    /// When costs are hidden, only goCost is deactivated and the label and summoner sprite are left
    /// unchanged. Summoner cards show the summoner sprite and an empty label. Other cards show base
    /// cost plus adjustment: cost 3 with iAdjCost -1 shows 2.
    /// </summary>
    protected void SetCardCost(GameObject goCost, UILabel lblCost, UISprite sprSummoner, int iCost, int iAdjCost, bool bSummoner)
    {
		goCost.SetActive(isShowCost);

		if(!isShowCost)
			return;

		if (sprSummoner != null)
        {
            sprSummoner.SetActive(bSummoner);    
        }

        if (bSummoner)
        {
            lblCost.text = string.Empty;
        }
        else
        {
            //1 Cost로 변경합니다
            if(MonoSingleton<Info_Manager>.instance.Map.Check_ChaosTowerMode())
                iCost = 1;

            lblCost.text = (iCost + iAdjCost).ToString();
        }
    }
    #endregion

    /// <summary>
    /// For EMPTY every registered object is hidden, COMMON ones included. Otherwise an object is
    /// shown when its type matches m_CardType or is COMMON: a SPELL card shows SPELL and COMMON
    /// objects and hides CHAR and ITEM ones.
    /// </summary>
    private void SetActiveCardTypeObject()
    {
        var i = dicObjects.GetEnumerator();

        while(i.MoveNext())
        {
            switch (m_CardType)
            {
                case ECARD_TYPE.EMPTY:
                    i.Current.Key.SetActive(false);
                    continue;

                default:
                    {
                        if (i.Current.Value == m_CardType || i.Current.Value == ECARD_TYPE.COMMON)
                        {
                            i.Current.Key.SetActive(true);
                            continue;
                        }

                        i.Current.Key.SetActive(false);
                    }
                    continue;
            }
        }
    }
}
