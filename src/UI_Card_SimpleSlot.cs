/*
 * Fills a compact card slot with an icon, an attribute sprite and evolution stars.
 * SetCardObjectData chooses unit or spell handling from m_CardType and m_PID, and draws the icon
 * and attribute through IconUtil. It finishes by setting the stars from m_byEvolution. The cost
 * and summoner values are carried through the base signatures, but this slot never fills or shows
 * them.
 */
using UnityEngine;

/// <summary>
/// 전투 화면 하단 카드 슬롯 UI
/// </summary>
public class UI_Card_SimpleSlot : SRCardObject {
    [SerializeField]
	private UITexture Tex_Icon;
    [SerializeField]
	private UISprite Sprite_Element;
    [SerializeField]
    private UIEvolutionStars _uiEvolutionStar;

    /// <summary>
    /// The base setup runs first, and then the icon and attribute objects are registered with it
    /// under COMMON; the evolution stars are not registered here.
    /// </summary>
    protected override void InitCardObject() {
        base.InitCardObject();

        AddObject(Tex_Icon.cachedGameObject, ECARD_TYPE.COMMON);
        AddObject(Sprite_Element.cachedGameObject, ECARD_TYPE.COMMON);
    }

    protected override void OnDestroy() {
        Tex_Icon = null;
        Sprite_Element = null;
        _uiEvolutionStar = null;

        base.OnDestroy();
    }

    /// <summary>
    /// 유닛/주문 공통 셋팅 실행
    /// </summary>
    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost) {
        // A zero PID marks an empty slot. Forcing EMPTY sends it to the default branch, which
        // returns before SetCardCommon, so the icons and stars keep whatever the previous card
        // set.
        if( m_PID == 0 ) {
            m_CardType = ECARD_TYPE.EMPTY;
        }

        int iCost       = 0;
        bool bSummoner  = false;

        switch( m_CardType ) {
            case ECARD_TYPE.CHAR:
                Info_Char.Master_Char charInfo;
                if( MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( m_PID, out charInfo ) == true ) {
                    SetAsUnitCard( charInfo, ref iCost );
                }
                else {
                    // When a PID has no master data, both textures are cleared but execution still
                    // reaches SetCardCommon, so the stars are refreshed from m_byEvolution.
                    Tex_Icon .mainTexture = null;
                    Sprite_Element  .mainTexture = null;
                }
                break;
            case ECARD_TYPE.SPELL:
                Info_Spell.Master_Spell spellInfo;
                if( MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo( m_PID, out spellInfo ) == true ) {
                    SetAsSpellCard( spellInfo, ref iCost );
                }
                else {
                    Tex_Icon .mainTexture = null;
                    Sprite_Element  .mainTexture = null;
                }
                break;
            default:
                return;
        }

        // Here iCost is still 0 and bSummoner still false, because neither setter in this class
        // writes them; SetCardCommon only uses the evolution value.
        SetCardCommon( bActiveColor, iCost, iAdjCost, bSummoner );
    }

    /// <summary>
    /// 유닛 카드 셋팅
    /// </summary>
    protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost) {
        IconUtil.SetCharIcon    (Tex_Icon,          sCharInfo,                  false);
        IconUtil.SetAttrIcon    (Sprite_Element,    sCharInfo.CardType.AttrType     );
    }

    /// <summary>
    /// 주문 카드 셋팅
    /// </summary>
    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost) {
        IconUtil.SetSpellIcon   (sSpellInfo,        Tex_Icon                );
        IconUtil.SetAttrIcon    (Sprite_Element,    sSpellInfo.eAttribute   );
    }

    /// <summary>
    /// 카드 공통 셋팅
    /// </summary>
    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false) {
        _uiEvolutionStar.SetEvolution(m_byEvolution);
    }
}
