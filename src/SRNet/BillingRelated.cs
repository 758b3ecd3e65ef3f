using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    /// <summary>
    /// Per-slot purchase state of a package; only byBuy == 1 counts as bought, so any other value
    /// reads as not bought.
    /// </summary>
    public struct TPackage_ProductInfo
    {
        public byte byBuy;          //  0, 미구매, 1, 구매
        public byte bySlot;         //부여될 칸(1~4)

        public bool IsBuy()
        {
            if (byBuy == 1)
                return true;

            return false;
        }
    }

    public class Req_UserCash_Package_Info
    {

    }

    public class Rpy_UserCash_Package_Info
    {
        public byte byRet;//  반환 번호  00.성공 01.실패(알수 없음)
        public List<TUserCash_Package> lst_UserCash_Package;//유저 캐쉬 패키지 정보(liveTime 0, 무기한 -1, 완료, )
    };

    /// <summary>
    /// Claims a level-up package reward; bySlot picks one of the four slots from 1 to 4.
    /// </summary>
    public class Req_UserCash_LevelUp_Package_Recv
    {
        public Int32 iMarketCash_ProductPID;//마켓캐쉬 상품(package) PID 값
        public byte bySlot;// 칸 001~004
    }

    public class Rpy_UserCash_LevelUp_Package_Recv
    {
        /// <summary>
        /// On success iDia is the resulting diamond total to show, not an amount added.
        /// </summary>
        public byte byRet;//  반환 번호  00.성공 01.실패(알수 없음)
        public Int32 iDia;// 최종 등록된 다이아 수량
        public List<TUserCash_Package> lst_UserCash_Package;
    }

    public class Req_Change_Language
    {
        public byte byLanguage;//	 언어변경 값 
    }

    public class Rpy_Change_Language
    {
        public byte byRet;//  반환 번호  00.성공 01.실패(알수 없음)
        public byte byLanguage;//	 언어변경 값 
    }

    /// <summary>
    /// Notice of a billing step for one product; iErrorCode travels with the step text.
    /// </summary>
    public class Ntf_Billing_Step
    {
        public string strProductID;
        public string strBillingStep;
        public Int32 iErrorCode;
    }

}
