/*
 * Shows a label saying whether the map's appear-place info needs the given item, and how many of
 * it the player holds. The object is hidden when the item is not needed.
 */
using UnityEngine;

public class UI_NeedItemCheck : CachingMonoBehaviour
{
    #region Variable
    [SerializeField] private UILabel Label_NeedItem;            //필요한 재료
    #endregion // Variable

    protected override void OnDestroy()
    {
        Label_NeedItem = null;
        base.OnDestroy();
    }

    public bool CheckOnOff()
    {
        // Reports whether this object itself is active, which reflects the last CheckNeedItem
        // result.
        return activeSelf;
    }

    #region Function
    public void CheckNeedItem(int iItemPID, int iQty = 0)
    {
        bool bOnOff = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.CheckNeedItem(iItemPID);
        SetActive(bOnOff);

        if (bOnOff)
        {
            int iQuestItemQty = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.GetNeedQty();
            int iHaveItemQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(iItemPID);

            // The label key depends on whether the held count meets the need. Needing 5 while
            // holding 3 picks "Result18" and shows "3/5".
            string strItemNamePID = (iQuestItemQty <= iHaveItemQty) ? "Deck14" : "Result18";
            string strItemName = MonoSingleton<Info_Manager>.instance.String.GetString(strItemNamePID);

            // A need of -1 shows only the text with no count line.
            if(iQuestItemQty == -1)
                Label_NeedItem.text = string.Format("[FFFFFF]{0}", strItemName);
            else
                Label_NeedItem.text = string.Format("[FFFFFF]{0}\n[FFD34B]{1}/{2}", strItemName, iHaveItemQty, iQuestItemQty);
        }
    }
    #endregion // Function
}
