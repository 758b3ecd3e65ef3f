/*
 * Request and reply payloads for claiming a sparring battle's reward: the result goes up, and
 * status, result and battle points come back.
 */
using System;
using Nettention.Proud;

namespace SRNet
{
    #region 대련 전투 보상 수령
    public class Req_Friend_Arena_Finish
    {
        public byte byGamemodeResult;
    }
    public class Rpy_Friend_Arena_Finish
    {
        public byte byRet;//  00.성공 01.실패
        public byte byGamemodeResult;
        public Int32 iBattlePoint;
    };

    #endregion
}
