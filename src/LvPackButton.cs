/// <summary>
/// Drives a shop button for two level-pack products whose On/Off state and visibility come from
/// each product's purchase progress. GetStateLvPack turns the market's cached package info into one
/// of three states, and every other method compares those states. The button is On while either
/// pack still has an unbought product. Clicking it requests package info for the pack that still
/// has one, or opens the shop page otherwise. NewbieButton also calls isCheckToShowButton to decide
/// where to place itself.
/// </summary>
public class LvPackButton : StateButton
{
    // LVPACK 상품 상수.
    private const int iLVPackProductPID = 19;
    /// <summary>
    /// Product IDs passed to the market cache, the package-info request and the shop; the first
    /// pack is always checked before the second.
    /// </summary>
    private const int iLVPack2ProductPID = 29;

    /// <summary>
    /// NOT_BUY is 0, so OffStateClickEvent's integer comparison with 0 tests for this member.
    /// </summary>
    private enum ELVPACK_STATE : int
    {
        NOT_BUY = 0,
        REMAIN_REWARD,
        GET_ALL_REWARD,
    }

    protected override void EnableEvent()
    {
        // In a CBT session the button is hidden and base.EnableEvent is skipped entirely.
        if(MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
        {
            SetActive(false);
        }
        else
        {
            // The button stays visible unless both packs report GET_ALL_REWARD; the base enable
            // runs only after visibility is set.
            SetActive( isCheckToShowButton() );
            base.EnableEvent();
        }
    }


    protected override bool CheckStateMethod()
    {
        //보상이 남은 상품이 하나라도 있으면 On 상태입니다.
        if (GetStateLvPack(iLVPackProductPID) == ELVPACK_STATE.REMAIN_REWARD || GetStateLvPack(iLVPack2ProductPID) == ELVPACK_STATE.REMAIN_REWARD)
            return true;

        return false;
    }

    protected override void OnStateClickEvent()
    {
        // If the first pack has products left, its info is requested. Otherwise the second pack is
        // requested, even when it is NOT_BUY or complete.
        if (GetStateLvPack(iLVPackProductPID) == ELVPACK_STATE.REMAIN_REWARD)
        {
            MonoSingleton<Info_Manager>.instance.Market.Send_Req_UserCash_Package_Info(iLVPackProductPID);
        }
        else
        {
            MonoSingleton<Info_Manager>.instance.Market.Send_Req_UserCash_Package_Info(iLVPack2ProductPID);
        }
    }

    protected override void OffStateClickEvent()
    {
        // If the first pack has no package info (NOT_BUY), its shop page opens; in every other
        // case, complete ones included, the second pack's page opens.
        if( (int)GetStateLvPack(iLVPackProductPID) == 0 )
        {
            UI_BMShop.OpenBMShop_AtProduct(SRNet.ESHOP_TYPE.PACKAGE,iLVPackProductPID);
        }
        else
        {
            UI_BMShop.OpenBMShop_AtProduct(SRNet.ESHOP_TYPE.PACKAGE, iLVPack2ProductPID);
        }
    }




    /// <summary> LV PACK 버튼을 보여 줄지 판단 합니다. </summary>
    public bool isCheckToShowButton()
    {
        // LVPACK 패키지의 모든 상품들의 상태가 GET_ALL_REWARD 이 일 경우에는 Button을 활성화 시키지 않습니다.
        if (GetStateLvPack(iLVPackProductPID) == ELVPACK_STATE.GET_ALL_REWARD && GetStateLvPack(iLVPack2ProductPID) == ELVPACK_STATE.GET_ALL_REWARD)
        {
            // Reached only when both packs report GET_ALL_REWARD; a pack that is NOT_BUY or
            // REMAIN_REWARD keeps the button visible.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns NOT_BUY when the market has no package info for the ID, REMAIN_REWARD when some
    /// product is not bought, and GET_ALL_REWARD otherwise.
    /// </summary>
    private ELVPACK_STATE GetStateLvPack(int productPID)
    {
        SRNet.TUserCash_Package package = new SRNet.TUserCash_Package();
        if (MonoSingleton<Info_Manager>.instance.Market.TryGetUserPackageInfo(productPID, ref package))
        {
            // FindIndex returns -1 when no product fails IsBuy, and also when lst_ProductInfo is
            // empty, so an empty package counts as GET_ALL_REWARD.
            int iNotBuy = package.lst_ProductInfo.FindIndex( item => { return !item.IsBuy(); } );

            if (iNotBuy == -1)
                return ELVPACK_STATE.GET_ALL_REWARD;

            return ELVPACK_STATE.REMAIN_REWARD;
        }

        return ELVPACK_STATE.NOT_BUY;
    }
}
