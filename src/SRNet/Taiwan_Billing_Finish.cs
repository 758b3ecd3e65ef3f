using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    #region 대만 빌링 결제 완료(canister C# 에서 코루틴 호출)
    /// <summary>
    /// Completes a regional payment by its event UID; the reply carries the totals after purchase.
    /// </summary>
    public class Req_Taiwan_Billing_Finish
    {
        public long lBMEventUID;
    }

    public class Rpy_Taiwan_Billing_Finish
    {
        public byte byRet;//  00.성공 01.실패
        public Int32 iDia;                      //다이아
        public Int32 iMileage;                  //마일리지
        public long lMonth_Cash_EndTime;    //월정액 기간
        /// <summary>
        /// Accumulated purchased diamonds as sent by the server, used to keep the lucky jar
        /// display.
        /// </summary>
        public Int32 iOverlapped_Dia;          //	누적 구매 다이아(서버에서 전달해준 수량으로 행운의 항아리 출력 유지)
        /// <summary>
        /// 1 shows the trial-of-battle reset button; byWarResetCount is how many resets remain.
        /// </summary>
        public Byte byOpenContents;             // 0[일반], 1[전투의 시련 초기화 버튼 등장]
        public Byte byWarResetCount;            //  전투의 시련 리셋 가능 횟수
        public List<TUserCash_Package> lst_PackageProduct;          //	챔피언 앨범 보유 구매 정보
    }

    public class Req_BM_Product_List
    {

    }

    public class Rpy_BM_Product_List
    {
        public byte byRet;
        public TBM_Product tBM_ProductInfo;
    }
    #endregion
}
