/*
 * Fills a full card slot: icon, frame, attribute, enhance and level labels, cost with a summoner
 * sprite, and evolution stars. InitCardObject registers whichever child objects are assigned,
 * tagging the enhance and level labels CHAR and the rest COMMON. SetCardObjectData routes by
 * m_CardType and lets the unit or spell setter report the cost through the ref parameter. It then
 * ends with SetCardCommon, which sets the stars and hands the cost values to the base SetCardCost.
 */
using UnityEngine;

/// <summary>
/// 카드 조합/스킬 획득 UI
/// </summary>
public class UI_Card_Slot : SRCardObject {
    [SerializeField]
	private UISprite    Background;
    [SerializeField]
	private UISprite    Sprite_Frame;
    [SerializeField]
	private UITexture   Tex_Icon;
    [SerializeField]
	private UILabel Label_Enhance;
    [SerializeField]
	private UILabel Label_Level;
    [SerializeField]
	private GameObject  _rootCost;
    [SerializeField]
	private UILabel Label_Cost;
    [SerializeField]
	private UISprite    Sprite_Summoner;
    [SerializeField]
    private UISprite    Sprite_Attr;
    [SerializeField]
	private UIEvolutionStars  Grade_Star;

    protected override void InitCardObject() {
        base.InitCardObject();
        
        // Each part may be unassigned in the prefab, so only the assigned references are
        // registered and a missing one is simply left out.
        if( Sprite_Frame != null ) {
            AddObject(Sprite_Frame.cachedGameObject,    ECARD_TYPE.COMMON   );
        }

        if( Tex_Icon != null ) {
            AddObject(Tex_Icon.cachedGameObject,        ECARD_TYPE.COMMON   );
        }

        if( Label_Enhance  != null ) {
            // This is tagged CHAR rather than COMMON; only the unit path below writes enhance and
            // level text.
            AddObject(Label_Enhance .cachedGameObject,  ECARD_TYPE.CHAR   );
        }
        
        if( Label_Level  != null ) {
            AddObject(Label_Level .cachedGameObject,    ECARD_TYPE.CHAR   );
        }

        if( _rootCost != null ) {
            AddObject(_rootCost,                        ECARD_TYPE.COMMON   );
        }

        if( Grade_Star != null ) {
            AddObject(Grade_Star.cachingGO,             ECARD_TYPE.COMMON   );
        }

        if( Sprite_Attr != null ) {
            AddObject(Sprite_Attr.gameObject, ECARD_TYPE.COMMON );
        }
        InitPivot(Background);
    }

    protected override void OnDestroy() {
        Background  = null;
        Sprite_Frame= null;
        Tex_Icon    = null;
        Label_Enhance = null;
        Label_Level = null;
        _rootCost   = null;
        Label_Cost  = null;
        Sprite_Summoner= null;
        Grade_Star  = null;
        Sprite_Attr       = null;        
        base.OnDestroy();
    }

    /// <summary>
    /// 유닛/주문 공통 셋팅 실행
    /// </summary>
    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost) {
        int iCost       = 0;
        bool bSummoner  = false;

        // A zero PID becomes EMPTY, and the default branch returns before SetCardCommon, so the
        // stars and cost display keep the previous card's values.
        if( m_PID == 0 ) {
            m_CardType = ECARD_TYPE.EMPTY;
        }

        switch( m_CardType ) {
            case ECARD_TYPE.CHAR:
                Info_Char.Master_Char charInfo;
                if( MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( m_PID, out charInfo ) == true ) {
                    // Summoner status is decided from the PID alone, and only for units found in
                    // master data; spells and missing units keep false.
                    bSummoner = Info_Char.IsSummonerPID( m_PID );
                    SetAsUnitCard( charInfo, ref iCost );
                }
                else {
                    // For missing unit data the slot is blanked and the cost forced to 0.
                    // SetCardCommon still runs afterwards, so the cost display is refreshed with 0
                    // and the stars with m_byEvolution.
                    Tex_Icon                .mainTexture = null;
                    Sprite_Attr  .SetActive(false);
                    Label_Enhance          .text = string.Empty;
                    // SetLevel is used instead of writing Label_Level directly because that label
                    // may be unassigned; it skips the write when it is null.
                    SetLevel                            ( string.Empty );
                    iCost = 0;
                }
                break;
            case ECARD_TYPE.SPELL:
                Info_Spell.Master_Spell spellInfo;
                if( MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo( m_PID, out spellInfo ) == true ) {
                    SetAsSpellCard( spellInfo, ref iCost );
                }
                else {
                    Tex_Icon        .mainTexture = null;
                    Sprite_Attr     .SetActive(false);
                    iCost = 0;
                }
                break;
            default:
                return;
        }

        // For example, a unit whose master Cost is 3 arrives here with iCost 3, while iAdjCost and
        // the summoner flag are passed on unchanged.
        SetCardCommon( bActiveColor, iCost, iAdjCost, bSummoner );
    }

    /// <summary>
    /// 유닛 카드 셋팅
    /// </summary>
    protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost) {
        IconUtil.SetCharIcon    (Tex_Icon,      sCharInfo,                  false);
        IconUtil.SetAttrIcon    (Sprite_Attr,   sCharInfo.CardType.AttrType     );
        IconUtil.SetCardEnhanceLabel     (Label_Enhance, m_byEnhance    );
        // The level comes from the instance field m_iLevel, not from master data, and is shown as
        // a plain number.
        SetLevel                            (m_iLevel.ToString()            );
        // The base cost comes from master data, and any adjustment travels separately as iAdjCost.
        iCost = sCharInfo.Cost;
    }

    /// <summary>
    /// 주문 카드 셋팅
    /// </summary>
    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost) {
        IconUtil.SetSpellIcon   (sSpellInfo,        Tex_Icon    );
        iCost = sSpellInfo.iUseCost;
        IconUtil.SetAttrIcon    ( Sprite_Attr,   sSpellInfo.eAttribute   );
    }

    /// <summary>
    /// 카드 공통 셋팅
    /// </summary>
    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false ) {
        Grade_Star.SetEvolution ( m_byEvolution                 );
        // SetCardCost receives the cost root, label and summoner sprite together with the base
        // cost and the adjustment; how these combine is decided there.
        SetCardCost             (_rootCost, Label_Cost, Sprite_Summoner, iCost, iAdjCost, bSummoner );
    }

    private void SetLevel(string strLevel) {
        if(Label_Level != null) {
            Label_Level.text = strLevel;
        }
    }
}
