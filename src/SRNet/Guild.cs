using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    public class Req_New_User_Attendance
    {
        //신규 유저용 출석 보상 정보 요청
    }

    /// <summary>
    /// New-player attendance: the reward claimable now plus the full reward list.
    /// </summary>
    public class Rpy_New_User_Attendance
    {
        //신규 유저용 출석 보상 정보 출력
        public byte byRet;// 00.성공 01.실패
        public SNew_User_Attendance_Reward sListReward; //수령 가능 보상 데이터
        public List<SNew_User_Attendance_List> sList_NewUserAttendProduct; //신규 유저 출석 보상 정보
    }
}
