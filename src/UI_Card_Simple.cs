/*
 * Minimal card face with image, name, frame and cost. Unlike the other cards it keeps no texture
 * wrapper and registers nothing beyond the base class. Its spell path accepts either a spell PID
 * or a skill PID.
 */
using UnityEngine;


public class UI_Card_Simple : SRCardObject 
{
    [SerializeField]
    private GameObject Frame;
    [SerializeField]
    private UISprite Sprite_Frame;

    [SerializeField]
    private UISprite Sprite_Top;

    [SerializeField]
    private UITexture Tex_Image;

    [SerializeField]
    private UILabel Label_Name;

    // 코스트
    [SerializeField]
    private GameObject _rootCost ;
    [SerializeField]
    private UILabel Label_Cost;

    [SerializeField]
    private UISprite Sprite_Summoner;

    [SerializeField]
    private UISprite Sprite_Background;

    protected override void InitCardObject()
    {
        base.InitCardObject();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Tex_Image = null;
        Label_Name = null;

        _rootCost = null;
        Label_Cost = null;

        Sprite_Summoner = null;
        Sprite_Background = null;
    }

    protected override void SetCardObjectData(bool bActiveColor, int iAdjCost)
    {
        int iCost = 0;
        bool bSummoner = false;
        switch (this.m_CardType)
        {
            case ECARD_TYPE.CHAR: // 몬스터
                Info_Char.Master_Char charInfo = Info_Manager.instance.Char.GetCharData(m_PID);
                SetAsUnitCard(charInfo, ref iCost);
                break;

            case ECARD_TYPE.SPELL: // 스펠카드
                int spellPID = m_PID;
                Info_Spell.Master_Spell spellInfo;
                // A failed lookup, or a record whose iPID differs from m_PID, makes the PID be
                // treated as a skill PID and mapped to its spell PID for a second lookup; whatever
                // that leaves in spellInfo goes to SetAsSpellCard.
                if (Info_Manager.instance.Spell.TryGetSpellInfo(spellPID, out spellInfo) == false || spellInfo.iPID != m_PID)
                {
                    spellPID = Info_Manager.instance.Spell.GetSpellInfoBySkillPID(m_PID);
                    Info_Manager.instance.Spell.TryGetSpellInfo(spellPID, out spellInfo);
                }
                SetAsSpellCard(spellInfo, ref iCost);
                break;
        }

        SetCardCommon(bActiveColor, iCost, iAdjCost, bSummoner);
    }

    protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost)
    {
        IconUtil.SetCharIcon(this.Tex_Image, m_PID, true);
        // Enhancement 0 is passed, so the name never reflects enhance level on this card.
        IconUtil.SetCardName(this.Label_Name, sCharInfo.Name, 0, true);
        iCost = sCharInfo.Cost;
        IconUtil.SetCardFrame(sCharInfo.CardType.AttrType, this.Sprite_Top, this.Sprite_Frame);
    }

    protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
    {
        if (null != sSpellInfo)
        {
            // Icon and cost use the record's iPID, which may differ from m_PID after the skill
            // mapping above.
            IconUtil.SetSpellIcon(Tex_Image, sSpellInfo.iPID);
            // The name comes from a string table lookup of strSpiritName.
            Label_Name.text = Info_Manager.instance.String.GetString(sSpellInfo.strSpiritName);
            iCost = Info_Manager.instance.Spell.GetSpellCost(sSpellInfo.iPID);
            IconUtil.SetSpellCardBigFrame(sSpellInfo.eAttribute, this.Sprite_Top, this.Sprite_Frame, null);
        }
        else
        {
            // A null record blanks the image and name and shows cost 0; frame sprites keep their
            // previous state.
            Tex_Image.mainTexture = null;
            Label_Name.text = string.Empty;
            iCost = 0;
        }
    }

    protected override void SetCardCommon(bool bActiveColor, int iCost, int iAdjCost, bool bSummoner = false)
    {
        // The summoner flag is always false here, since SetCardObjectData never sets it.
        SetCardCost(_rootCost, Label_Cost, Sprite_Summoner, iCost, iAdjCost, bSummoner);

        SetCardBackground();
    }

    private void SetCardBackground()
    {
    }
}
