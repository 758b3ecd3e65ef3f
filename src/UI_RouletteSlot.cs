/*
 * Shows one roulette gift as an icon and a count label. The label reads "x N", or the item name
 * followed by "x N" when isLabelDataSimple is false, with the quantity passed through the comma
 * number formatter.
 */
using UnityEngine;

public class UI_RouletteSlot : MonoBehaviour
{
    [SerializeField]
    private UITexture Tex_Icon;
    [SerializeField]
    private UILabel Label_Count;

    protected void OnDestroy()
    {
        Tex_Icon        = null;
        Label_Count     = null;
    }

    //==================================================================================================
    // public 
    //==================================================================================================
    public void SetData(Info_Roulette.RouletteGift_Master master, bool isLabelDataSimple = true)
    {
        Tex_Icon.mainTexture    = IconUtil.LoadItemTexture(master.strIconName);
        
        if(isLabelDataSimple)
            Label_Count.text        = string.Format("x {0}", Util.ConvNumberToStringWithComma(master.iRewardQty));
        else
            Label_Count.text        = string.Format("{0} x {1}", master.GetItemName(), Util.ConvNumberToStringWithComma(master.iRewardQty));
    }

}
