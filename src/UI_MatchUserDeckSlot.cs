/*
 * Shows one deck member as a card. An entry with no PID shows an empty card; any other entry
 * builds a card from its type, PID, level, enhance and evolution, with an overlay toggled by the
 * hide flag.
 */
using UnityEngine;

// Battle - Arena Local Deck Slot.
// 대결방에서 초대장 유닛 갯수에 대한 유닛 오브젝트.
public class UI_MatchUserDeckSlot : CachingMonoBehaviour
{
    [SerializeField] private SRCardObjectCreator m_CardObject;
    [SerializeField] private GameObject m_Hide;
   
    #region DEFAULT METHOS.

    protected override void OnDestroy()
    {
        m_CardObject = null;
        m_Hide = null;

        base.OnDestroy();
    }

    #endregion


    public void SetData( ref UI_MatchUserInfo.SMatchCharInfo deckData, bool bHide = false)
    {
        int iLevel = 0;

        if (deckData.iPID <= 0)                                    // 데이터가 없을 경우.
        {
            // Empty slots never show the hide overlay, even when bHide is true.
            m_Hide.SetActive (false);
            m_CardObject.SetCardData( SRCardObject.ECARD_TYPE.EMPTY, 0, 0, 0, 0 );
        }
        else
        {
            m_Hide.SetActive (bHide);
            if (deckData.byDeckType == (byte)Def.CONTENTS_TYPE.UNIT )
            {
                // Only unit entries convert experience to a level; other types pass level 0.
                iLevel = MonoSingleton<Info_Manager>.instance.Card.GetLevel(deckData.iExp);
            }

            m_CardObject.SetCardData( deckData.byDeckType, deckData.iPID, iLevel, deckData.byEnhance, deckData.byEvolution);
        }
    }
}
