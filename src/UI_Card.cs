/*
 * Full-size card face for monsters and spells. InitCardObject wraps the texture for colour control
 * and registers the shared and monster-only parts with the base class. SetCardObjectData then
 * looks up master data by m_PID and m_CardType, and fills image, frame, name and cost through
 * SetAsUnitCard or SetAsSpellCard. It finishes in SetCardCommon with colouring, grade stars and
 * the cost display.
 */
using UnityEngine;


public class UI_Card : SRCardObject 
{
    [SerializeField]
    private UIEvolutionStars GradeStar;

    [SerializeField]
    private GameObject Frame;
    [SerializeField]
    private UISprite Sprite_Frame;

    [SerializeField]
    private UISprite Sprite_Top;

    // 코스트
    [SerializeField]
    private GameObject _rootCost ;
    [SerializeField]
    private UILabel Label_Cost;
    [SerializeField]
    private UISprite Sprite_Summonr;

    [SerializeField]
    private UILabel Label_Level;

    [SerializeField]
    private GameObject Name;
    [SerializeField]
    private UILabel Label_Name;

    [SerializeField]
    private UISprite Sprite_Rarity;

    [SerializeField]
    private UITexture Tex_Image;
    /// <summary>
    /// Created in InitCardObject; SetActiveColored and the image setters use it, so data must not
    /// be set before initialisation.
    /// </summary>
    private UITextureColorScaled Tex_ImageColorScaled;

    protected override void InitCardObject()
    {
        base.InitCardObject();

        Tex_ImageColorScaled = new UITextureColorScaled(Tex_Image);

        // When stars are off the object is hidden instead of registered, and SetCardCommon checks
        // the same flag before setting evolution.
        if (isShowGradeStar)
        {
            AddObject(GradeStar.cachingGO, ECARD_TYPE.COMMON);
        }
        else
        {
            GradeStar.cachingGO.SetActive(false);
        }
        AddObject(_rootCost, ECARD_TYPE.COMMON);
        AddObject(Tex_Image.cachedGameObject, ECARD_TYPE.COMMON);
        AddObject(Name, ECARD_TYPE.COMMON);
        AddObject(Frame, ECARD_TYPE.COMMON);
        // Level and rarity are registered under CHAR, the other parts under COMMON.
        AddObject(this.Label_Level.cachedGameObject, ECARD_TYPE.CHAR);
        AddObject(this.Sprite_Rarity.cachedGameObject, ECARD_TYPE.CHAR);

        InitPivot(Sprite_Frame);
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();

        GradeStar = null;

        Frame = null;
        Sprite_Frame = null;

        Sprite_Top = null;

        _rootCost = null;
        Label_Cost = null;
        Sprite_Summonr = null;

        Label_Level = null;

        Name = null;
        Label_Name = null;

        Sprite_Rarity = null;

        Tex_Image = null;
        UITextureColorScaled.CleanUp(ref Tex_ImageColorScaled);
    }

    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost)
    {
        int iCost = 0;
        bool bSummoner = false;
        // Types other than CHAR and SPELL keep cost 0 and no summoner mark before SetCardCommon.
        switch (this.m_CardType)
        {
            case ECARD_TYPE.CHAR: // 몬스터
                Info_Char.Master_Char charInfo = Info_Manager.instance.Char.GetCharData(m_PID);
                // Only CHAR cards can carry the summoner flag, taken from the PID and passed on to
                // the cost display.
                bSummoner = Info_Char.IsSummonerPID(m_PID);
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
                    // An unknown spell PID blanks the image and name, hides both frame sprites and
                    // shows cost 0.
                    Tex_ImageColorScaled.SetTexture(null);
                    Label_Name.text = string.Empty;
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
        Tex_ImageColorScaled.SetCharIcon(m_PID, true);
        IconUtil.SetCardFrame(sCharInfo.CardType.AttrType, this.Sprite_Top, this.Sprite_Frame);
        IconUtil.SetCardName(this.Label_Name, sCharInfo.Name, m_byEnhance, true);
        IconUtil.SetCharRarity(Sprite_Rarity, !sCharInfo.isSummoner, sCharInfo.RarityType);
        // A level of 0 or less shows an empty label, so data set without a level hides it.
        Label_Level.text = m_iLevel > 0 ? Info_String.FormatLevelString(m_iLevel) : string.Empty;
        iCost = sCharInfo.Cost;
    }

    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
    {
        Tex_ImageColorScaled.SetSpirit_CardImage(m_PID);
        IconUtil.SetCardName(this.Label_Name, sSpellInfo.strSpiritName, m_byEnhance, true);
        IconUtil.SetSpellCardBigFrame(sSpellInfo.eAttribute, this.Sprite_Top, this.Sprite_Frame, null);
        // Spell cost comes from the spell manager by PID rather than from the master record.
        iCost = Info_Manager.instance.Spell.GetSpellCost(m_PID);
    }

    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false)
    {
        SetActiveColored(bActiveColor);

        if (isShowGradeStar)
        {
            GradeStar.SetEvolution(m_byEvolution);
        }
        SetCardCost(_rootCost, Label_Cost, Sprite_Summonr, iCost, iAdjCost, bSummoner);
    }

    public override void SetActiveColored(bool bActiveColor)
    {
        Tex_ImageColorScaled.SetActiveColored(bActiveColor);
    }
}
