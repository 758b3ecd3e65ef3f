/*
 * Shows the same character's card and name twice, as it was before and after an enhance or
 * evolution change, through two serialized SICON entries that share one card PID. SetPosition
 * moves the pair up further when a skill row is shown.
 */
using UnityEngine;

/// <summary>
/// Level Up UI에서 증강 및 각성시 캐릭터 정보 표기 object
/// </summary>
internal class UI_LevelUp_CharIcon : CachingMonoBehaviour
{
    [System.Serializable]
    private struct SICON
    {
        [SerializeField]
        private SRCardObjectCreator uiCard;

        [SerializeField]
        private UILabel Label_Name;

        public void Release()
        {
            uiCard = null;
            Label_Name = null;
        }

        /// <summary>
        /// Loads the big-profile card image for the given evolution and enhance, and sets the name
        /// label from the character's name key, with enhance passed on to IconUtil.SetCardName.
        /// </summary>
        public void SetIcon(int iCard_PID, byte byEvolution, byte byEnhance)
        {
            uiCard.SetCardData(SRCardObject.ECARD_TYPE.IMG_BIG_PROFILE,
                                    iCard_PID, byEvolution: byEvolution,
                                    byEnhance: byEnhance);

            IconUtil.SetCardName(Label_Name, MonoSingleton<Info_Manager>.instance.Char.GetCharNameKey(iCard_PID), byEnhance);
        }
    }

    [SerializeField]
    private SICON _uiSrcObj;

    [SerializeField]
    private SICON _uiDestObj;

    protected override void OnDestroy()
    {
        _uiSrcObj.Release();
        _uiDestObj.Release();

        base.OnDestroy();
    }

    public void SetCharIcon(int iCard_PID,
                                    byte byPrevEvolution,
                                    byte byPevEnhance,
                                    byte byCurrEvolution,
                                    byte byCurrEnhance)
    {
        _uiSrcObj.SetIcon(iCard_PID, byPrevEvolution, byPevEnhance);
        _uiDestObj.SetIcon(iCard_PID, byCurrEvolution, byCurrEnhance);
    }

    public void SetPosition(bool bSkillOn)
    {
        if (bSkillOn)
        {
            // Only the y offset differs between the two layouts: 105 with the skill row, 70
            // without; x stays 0.
            SetPositionXY(0, +105);
        }
        else
        {
            SetPositionXY(0, +70);
        }
    }
}
