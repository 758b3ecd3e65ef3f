/*
 * Compact card face used in play: it shows image, frame, cost and evolution stars, with separate
 * backgrounds registered for monster and spell cards. Data flows from SetCardObjectData through
 * SetAsUnitCard or SetAsSpellCard into SetCardCommon.
 */
using UnityEngine;


public class UI_Card_InGame : SRCardObject
{
    [SerializeField]
    private UISprite Sprite_Frame;
    [SerializeField]
    private UISprite Sprite_Top;

    [SerializeField]
    private UISprite Sprite_CharBg;
    [SerializeField]
    private UISprite Sprite_SpellBg;

    // 코스트
    [SerializeField]
    private GameObject _rootCost ;
    [SerializeField]
    private UILabel Label_Cost;

    [SerializeField]
    private UITexture Tex_Image;
    private UITextureColorScaled Tex_ImageColorScaled;

    [SerializeField]
    private UIEvolutionStars Evolution;

    protected override void InitCardObject()
    {
        base.InitCardObject();

        Tex_ImageColorScaled = new UITextureColorScaled(Tex_Image);

        // Backgrounds are registered under their card type, CHAR for monsters and SPELL for
        // spells.
        AddObject(Sprite_CharBg.cachedGameObject, ECARD_TYPE.CHAR);
        AddObject(Sprite_SpellBg.cachedGameObject, ECARD_TYPE.SPELL);

        InitPivot(Sprite_Frame);
    }

    protected override void OnDestroy()
    {
        Sprite_Frame = null;
        Sprite_Top = null;

        Sprite_CharBg = null;
        Sprite_SpellBg = null;

        _rootCost = null;
        Label_Cost = null;

        Tex_Image = null;
        UITextureColorScaled.CleanUp(ref Tex_ImageColorScaled);

        Evolution = null;

        // Base cleanup runs last here, after this class has dropped its own references.
        base.OnDestroy();
    }

    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost)
    {
        int iCost = 0;
        // Nothing in this class sets the flag, so the cost display always gets false.
        bool bSummoner = false;
        switch (this.m_CardType)
        {
            case ECARD_TYPE.CHAR: // 몬스터
                Info_Char.Master_Char charInfo = Info_Manager.instance.Char.GetCharData(m_PID);
                SetAsUnitCard(charInfo, ref iCost);
                break;

            case ECARD_TYPE.SPELL: // 스펠카드
                Info_Spell.Master_Spell spellInfo;
                if (Info_Manager.instance.Spell.TryGetSpellInfo(m_PID, out spellInfo))
                {
                    SetAsSpellCard(spellInfo, ref iCost);
                }
                else
                {
                    // An unknown spell PID clears the image, hides the frame sprites and shows
                    // cost 0; there is no name label to clear.
                    Tex_ImageColorScaled.SetTexture(null);
                    Sprite_Top.SetActive(false);
                    Sprite_Frame.SetActive(false);
                    iCost = 0;
                }
                break;
        }

        SetCardCommon(bActiveColor, iCost, iAdjCost, bSummoner);
    }

    protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost)
    {
        // Same frame and cost logic as UI_Card, but the icon is requested with false as its second
        // argument and no name, level or rarity is shown.
        Tex_ImageColorScaled.SetCharIcon(m_PID, false);
        IconUtil.SetCardFrame(sCharInfo.CardType.AttrType, this.Sprite_Top, this.Sprite_Frame);
        iCost = sCharInfo.Cost;
    }

    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
    {
        Tex_ImageColorScaled.SetSpirit_CardImage(m_PID);
        IconUtil.SetSpellCardBigFrame(sSpellInfo.eAttribute, this.Sprite_Top, this.Sprite_Frame, null);
        iCost = Info_Manager.instance.Spell.GetSpellCost(m_PID);
    }

    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false)
    {
        SetActiveColored(bActiveColor);

        // Evolution stars are set on every call; this card has no option to hide them.
        Evolution.SetEvolution(m_byEvolution);

        // null is passed for the summoner sprite since this prefab has none.
        SetCardCost(_rootCost, Label_Cost, null, iCost, iAdjCost, bSummoner);
    }

    public override void SetActiveColored(bool bActiveColor)
    {
        Tex_ImageColorScaled.SetActiveColored(bActiveColor);
    }

}
