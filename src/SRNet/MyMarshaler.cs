#if !_USE_WEBSOCKET_
using System;
using Nettention.Proud;
using System.Collections.Generic;
using SerializeType = System.Int64;
namespace SRNet
{
    // Custom marshalers

    public partial class MyMarshaler : Marshaler
    {
        public static new bool Read(Message msg, out MyClass value)
        {
            value = new MyClass();
            if (msg.Read(out value.a) == false)
                return false;
            if (msg.Read(out value.b) == false)
                return false;
            if (msg.Read(out value.c) == false)
                return false;
            return true;
        }

        public static new void Write(Message msg, MyClass value)
        {
            msg.Write(value.a);
            msg.Write(value.b);
            msg.Write(value.c);
        }
       
        public static new void Read(Message msg, out List<SerializeType> value)
        {
            value = new List<SerializeType>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i =0; i<value_Size; i++)
            {
                SerializeType value_Temp= new SerializeType();
                msg.Read(out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SerializeType> value)
        {
          
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach (SerializeType value_Temp in value)

          {
            msg.Write(value_Temp);
          }
        }
        public static new void Read(Message msg, out List<byte> value)
        {
            value = new List<byte>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i =0; i<value_Size; i++)
            {
                byte value_Temp= new byte();
                msg.Read(out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<byte> value)
        {
          
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach (byte value_Temp in value)

          {
            msg.Write(value_Temp);
          }
        }

        public static new void Read(Message msg, out List<int> value)
        {
            value = new List<int>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i =0; i<value_Size; i++)
            {
                int value_Temp= new int();
                msg.Read(out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<int> value)
        {
          
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach (int value_Temp in value)

          {
            msg.Write(value_Temp);
          }
        }
        public static new void Read(Message msg, out Dictionary<int, float> value)
        {
            value = new Dictionary<int, float>();
            int size = 0;
            msg.ReadScalar(ref size);
            for(int i = 0; i < size; ++i)
            {
                int k;
                float v;
                msg.Read(out k);
                msg.Read(out v);
                value.Add(k, v);
            }
        }
        public static new void Write(Message msg, Dictionary<int, float> value)
        {
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach(var kv in value)
          {
            msg.Write(kv.Key);
            msg.Write(kv.Value);
          }
        }

        public static new void Read(Message msg, out SIcon value)
        {
            value = new SIcon(); 
            msg.Read(out value.byIndex); 
            msg.Read(out value.iPID); 
        }

        public static new void Write(Message msg, SIcon value)
        {
            msg.Write(value.byIndex); 
            msg.Write(value.iPID); 
        }

        public static new void Read(Message msg, out List<SIcon> value)
        {
            value = new List<SIcon>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SIcon value_Temp = new SIcon();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SIcon> value)
        {
          
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach (SIcon value_Temp in value)

          {
            Write(msg, value_Temp);
          }
        }

        public static new bool Read(Message msg, out TInfoT value)
        {
            value = new TInfoT();
            if (msg.Read(out value.bySlot) == false) 
              return false;
            
            if (msg.Read(out value.level) == false) 
              return false;
            
            if (msg.Read(out value.strID) == false) 
              return false;
            
            if (msg.Read(out value.money) == false) 
              return false;
            
            return true;
        }

        public static new void Write(Message msg, TInfoT value)
        {
            msg.Write(value.bySlot); 
            msg.Write(value.level); 
            msg.Write(value.strID); 
            msg.Write(value.money); 
            
        }

        public static new void Read(Message msg, out List<TInfoT> value)
        {
            value = new List<TInfoT>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            
            TInfoT value_Temp = new TInfoT();
              for(int i=0;i<value_Size;i++)
            {
                 msg.Read(out value_Temp.bySlot); 
                msg.Read(out value_Temp.level); 
                msg.Read(out value_Temp.strID); 
                msg.Read(out value_Temp.money); 
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<TInfoT> value)
        {
          
          int value_Size = value.Count;
          msg.WriteScalar(value_Size);
          foreach (TInfoT value_Temp in value)

          {
            msg.Write(value_Temp.bySlot); 
            msg.Write(value_Temp.level); 
            msg.Write(value_Temp.strID); 
            msg.Write(value_Temp.money); 
            
            
          }
        }
        public static new bool Read(Message msg, out _CommonHeader value)
        {
            value = new _CommonHeader();
            msg.Read(out value.iLoginVersion); 
            msg.Read(out value.byPhone); 
            msg.Read(out value.iChannelNo_CS); 
            msg.Read(out value.iAlarm); 
            msg.Read(out value.lLastLoginTime); 
            msg.Read(out value.lServerTime); 
            msg.Read(out value.lPacketSendTime); 
            msg.Read(out value.iRmiNo); 
            msg.Read(out value.iSeqNo); 
            return true;
        }

        public static new void Write(Message msg, _CommonHeader value)
        {
            msg.Write(value.iLoginVersion); 
            msg.Write(value.byPhone); 
            msg.Write(value.iChannelNo_CS); 
            msg.Write(value.iAlarm); 
            msg.Write(value.lLastLoginTime); 
            msg.Write(value.lServerTime); 
            msg.Write(value.lPacketSendTime); 
            msg.Write(value.iRmiNo); 
            msg.Write(value.iSeqNo);             
        }

        public static new void Read(Message msg, out SCheckSum value)
        {
            value = new SCheckSum(); 
            msg.Read(out value.byMasterType); 
            msg.Read(out value.iCheckSum); 
        }

        public static new void Write(Message msg, SCheckSum value)
        {
            msg.Write(value.byMasterType); 
            msg.Write(value.iCheckSum);             
        }

        public static new void Read(Message msg, out List<SCheckSum> value)
        {
            value = new List<SCheckSum>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SCheckSum value_Temp = new SCheckSum();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SCheckSum> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SCheckSum value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new bool Read(Message msg, out _CheckSum value)
        {
            value = new _CheckSum();
            Read(msg, out value.lstCheckSum); 
            return true;
        }

        public static new void Write(Message msg, _CheckSum value)
        {
            Write(msg, value.lstCheckSum);             
        }


        
        public static new bool Read(Message msg, out DeckSlot value)
        {
          value = new DeckSlot();
          msg.Read(out value.byDeckSlotType);
          msg.Read(out value.lUID);
          return true;
        }

        public static new void Write(Message msg, DeckSlot value)
        {
          msg.Write(value.byDeckSlotType);
          msg.Write(value.lUID);
        }

        public static new void Read(Message msg, out List<DeckSlot> value)
        {
            value = new List<DeckSlot>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                DeckSlot value_Temp = new DeckSlot();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<DeckSlot> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (DeckSlot value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new bool Read(Message msg, out SCard value)
        {
            value = new SCard();
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iChar_PID);
            msg.Read(out value.byCharType);
            msg.Read(out value.iDeckInfo);
            msg.Read(out value.iDeckLocationInfo);
            msg.Read(out value.byEvolution);
            msg.Read(out value.byEnhance);
            msg.Read(out value.iExp);
            msg.Read(out value.iSummonTrainExp);
            msg.Read(out value.byTrainDeckPos);
            Read(msg, out value.list_Artifact_PID);
            Read(msg, out value.list_Artifact_EnhancePoint);
            Read(msg, out value.list_Skill_Level);
            return true;
        }

        public static new void Write(Message msg, SCard value)
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iChar_PID);
            msg.Write(value.byCharType);
            msg.Write(value.iDeckInfo);
            msg.Write(value.iDeckLocationInfo);
            msg.Write(value.byEvolution);
            msg.Write(value.byEnhance);
            msg.Write(value.iExp);
            msg.Write(value.iSummonTrainExp);
            msg.Write(value.byTrainDeckPos);
            Write(msg, value.list_Artifact_PID);
            Write(msg, value.list_Artifact_EnhancePoint);
            Write(msg, value.list_Skill_Level);
        }

        public static new void Read(Message msg, out List<SCard> value)
        {
            value = new List<SCard>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SCard value_Temp = new SCard();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SCard> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size); 
            foreach (SCard value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new void Read(Message msg, out Req_Member_Check value)
        {
            value = new Req_Member_Check();
            msg.Read(out value.byLoginType);
            msg.Read(out value.byUserType);
            msg.Read(out value.strLoginToken);
        }

        public static new void Write(Message msg, Req_Member_Check value)
        {
            msg.Write(value.byLoginType);
            msg.Write(value.byUserType);
            msg.Write(value.strLoginToken);
        }



        public static new void Read(Message msg, out Rpy_Member_Check value)
        {
            value = new Rpy_Member_Check();
            msg.Read(out value.byRet);
            msg.Read(out value.strUserID);
            msg.Read(out value.strNickName);
            msg.Read(out value.strCountryCode);
            msg.Read(out value.bySkipTuto);
            msg.Read(out value.bySkipNevi);
            msg.Read(out value.iSvrVersion);
            msg.Read(out value.byIOSCouponOpen);
        }

        public static new void Write(Message msg, Rpy_Member_Check value)
        {
            msg.Write(value.byRet);
            msg.Write(value.strUserID);
            msg.Write(value.strNickName);
            msg.Write(value.strCountryCode);
            msg.Write(value.bySkipTuto);
            msg.Write(value.bySkipNevi);
            msg.Write(value.iSvrVersion);
            msg.Write(value.byIOSCouponOpen);
        }
        public static new void Read(Message msg, out Req_User_Create value)
        {
            value = new Req_User_Create();
            msg.Read(out value.strUserID);
            msg.Read(out value.strUserPassword);
            msg.Read(out value.strNickName);
            msg.Read(out value.iCardPID);
        }

        public static new void Write(Message msg, Req_User_Create value)
        {
            msg.Write(value.strUserID);
            msg.Write(value.strUserPassword);
            msg.Write(value.strNickName);
            msg.Write(value.iCardPID);
        }



        public static new void Read(Message msg, out Rpy_User_Create value)
        {
            value = new Rpy_User_Create();
            msg.Read(out value.byRet);
            msg.Read(out value.strUserID);
            msg.Read(out value.strNickName);
            msg.Read(out value.iCardPID);
        }

        public static new void Write(Message msg, Rpy_User_Create value)
        {
            msg.Write(value.byRet);
            msg.Write(value.strUserID);
            msg.Write(value.strNickName);
            msg.Write(value.iCardPID);
        }
        public static new void Read(Message msg, out Req_Login value)
        {
            value = new Req_Login();
            msg.Read(out value.byLoginType);
            msg.Read(out value.strID);
            msg.Read(out value.strPW);
            msg.Read(out value.byLanguage);
        }

        public static new void Write(Message msg, Req_Login value)
        {
            msg.Write(value.byLoginType);
            msg.Write(value.strID);
            msg.Write(value.strPW);
            msg.Write(value.byLanguage);
        }
        public static new void Read(Message msg, out SWeekday_Dungeon value)
        {
          value = new SWeekday_Dungeon();
          msg.Read(out value.byGameMode);
          msg.Read(out value.byClear_Count);
        }

        public static new void Write(Message msg, SWeekday_Dungeon value)
        {
          msg.Write(value.byGameMode);
          msg.Write(value.byClear_Count);
        }

        public static new void Read(Message msg, out List<SWeekday_Dungeon> value)
        {
            value = new List<SWeekday_Dungeon>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SWeekday_Dungeon value_Temp = new SWeekday_Dungeon();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SWeekday_Dungeon> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SWeekday_Dungeon value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new void Read(Message msg, out SStageState value)
        {
          value = new SStageState();
          msg.Read(out value.iStage_PID);
          msg.Read(out value.byStar_Count);
          msg.Read(out value.byClear_Count);
        }

        public static new void Write(Message msg, SStageState value)
        {
          msg.Write(value.iStage_PID);
          msg.Write(value.byStar_Count);
          msg.Write(value.byClear_Count);
        }

        public static new void Read(Message msg, out List<SStageState> value)
        {
            value = new List<SStageState>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SStageState value_Temp = new SStageState();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SStageState> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SStageState value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new void Read(Message msg, out SStageState_Hero value)
        {
            value = new SStageState_Hero();
            Read(msg, out value.tStateState);
            msg.Read(out value.byResetTryCnt);
        }

        public static new void Write(Message msg, SStageState_Hero value)
        {
            Write(msg, value.tStateState);
            msg.Write(value.byResetTryCnt);
        }

        public static new void Read(Message msg, out List<SStageState_Hero> value)
        {
            value = new List<SStageState_Hero>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SStageState_Hero value_Temp = new SStageState_Hero();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SStageState_Hero> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SStageState_Hero value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }


        public static new void Read(Message msg, out Rpy_Login value)
        {
            value = new Rpy_Login();
            msg.Read(out value.byRet);
            msg.Read(out value.byMemberCls);
            msg.Read(out value.iHostID);
            msg.Read(out value.lUserNo);
            msg.Read(out value.strNickname);
            msg.Read(out value.shWorldCode);
            msg.Read(out value.shServerCode);
            msg.Read(out value.lLastLoginTime);
            msg.Read(out value.iExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
            msg.Read(out value.iGold);
            msg.Read(out value.iDia);
            msg.Read(out value.iSkillPoint);
            msg.Read(out value.ISkillPoint_NextTime);
            msg.Read(out value.lServerTime);
            msg.Read(out value.iClearStage);
            msg.Read(out value.byDeckNo);
            msg.Read(out value.iArenaCoin);
            msg.Read(out value.iSummonTrainingCoin);
            msg.Read(out value.lMonth_Cash_EndTime);
            msg.Read(out value.iAccureTime);
            msg.Read(out value.iCharIcon_PID);
            msg.Read(out value.iFrameIcon_PID);
            msg.Read(out value.byFriendDelCnt);
            msg.Read(out value.lGuildNo);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.byGuildMemberType);
            msg.Read(out value.strGuildNotice);
            msg.Read(out value.iClearTicket);
            msg.Read(out value.lClearTicketNextTime);
            msg.Read(out value.lRaidCoin);
            msg.Read(out value.iChaosTower_ClearPID);
            Read(msg, out value.tVip);
            msg.Read(out value.strChatBlockEndTime);
            msg.Read(out value.byHeavenlyIsland_Open);
            msg.Read(out value.iHeavenlyIsland_UID);
            msg.Read(out value.lHeavenlyIsland_RemainTime);
            msg.Read(out value.iBattlePoint);
            msg.Read(out value.iRoulette_Count);
            msg.Read(out value.IRoulette_NextTime);
            msg.Read(out value.byUserType);
            msg.Read(out value.iMiliege); 
            Read(msg, out value.list_Unique_Icon);
            Read(msg, out value.list_Frame_Icon);
            Read(msg, out value.lst_NavigationComp);
            Read(msg, out value.lst_GuildBuff);
            Read(msg, out value.lst_PackageProduct);
        }

        public static new void Write(Message msg, Rpy_Login value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMemberCls);
            msg.Write(value.iHostID);
            msg.Write(value.lUserNo);
            msg.Write(value.strNickname);
            msg.Write(value.shWorldCode);
            msg.Write(value.shServerCode);
            msg.Write(value.lLastLoginTime);
            msg.Write(value.iExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
            msg.Write(value.iGold);
            msg.Write(value.iDia);
            msg.Write(value.iSkillPoint);
            msg.Write(value.ISkillPoint_NextTime);
            msg.Write(value.lServerTime);
            msg.Write(value.iClearStage);
            msg.Write(value.byDeckNo);
            msg.Write(value.iArenaCoin);
            msg.Write(value.iSummonTrainingCoin);
            msg.Write(value.lMonth_Cash_EndTime);
            msg.Write(value.iAccureTime);
            msg.Write(value.iCharIcon_PID);
            msg.Write(value.iFrameIcon_PID);
            msg.Write(value.byFriendDelCnt);
            msg.Write(value.lGuildNo);
            msg.Write(value.lMyDonate);
            msg.Write(value.byGuildMemberType);
            msg.Write(value.strGuildNotice);
            msg.Write(value.iClearTicket);
            msg.Write(value.lClearTicketNextTime);
            msg.Write(value.lRaidCoin);
            msg.Write(value.iChaosTower_ClearPID);
            Write(msg, value.tVip);
            msg.Write(value.strChatBlockEndTime);
            msg.Write(value.byHeavenlyIsland_Open);
            msg.Write(value.iHeavenlyIsland_UID);
            msg.Write(value.lHeavenlyIsland_RemainTime);
            msg.Write(value.iBattlePoint);
            msg.Write(value.iRoulette_Count);
            msg.Write(value.IRoulette_NextTime);
            msg.Write(value.byUserType);
            msg.Write(value.iMiliege);
            Write(msg, value.list_Unique_Icon);
            Write(msg, value.list_Frame_Icon);
            Write(msg, value.lst_NavigationComp);
            Write(msg, value.lst_GuildBuff);
            Write(msg, value.lst_PackageProduct);
        }

        public static new void Read(Message msg, out Req_Card_List value)
        {
            value = new Req_Card_List();
        }

        public static new void Write(Message msg, Req_Card_List value)
        {
        }



        public static new void Read(Message msg, out Rpy_Card_List value)
        {
            value = new Rpy_Card_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt); 
            Read(msg, out value.CardList);
        }

        public static new void Write(Message msg, Rpy_Card_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt); 
            Write(msg, value.CardList);
        }
        public static new bool Read(Message msg, out SReward_Item value)
        {
          value = new SReward_Item();
          msg.Read(out value.iItem_PID);
          msg.Read(out value.iItem_Qty);
          msg.Read(out value.fItem_DeltaRate);
          return true;
        }

        public static new void Write(Message msg, SReward_Item value)
        {
          msg.Write(value.iItem_PID);
          msg.Write(value.iItem_Qty);
          msg.Write(value.fItem_DeltaRate);
        }

        public static new void Read(Message msg, out List<SReward_Item> value)
        {
            value = new List<SReward_Item>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SReward_Item value_Temp = new SReward_Item();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }
        public static new bool Read(Message msg, out SDrop_Item value)
        {
          value = new SDrop_Item();
          msg.Read(out value.iStep_PID);
          msg.Read(out value.bySlot);
          Read(msg, out value.listReward_Item);
          return true;
        }

        public static new void Write(Message msg, SDrop_Item value)
        {
          msg.Write(value.iStep_PID);
          msg.Write(value.bySlot);
          Write(msg, value.listReward_Item);
        }

        public static new void Read(Message msg, out List<SDrop_Item> value)
        {
            value = new List<SDrop_Item>();
            int value_Size = 0;
            msg.ReadScalar(ref value_Size);
            for(int i=0;i<value_Size;i++)
            {
                SDrop_Item value_Temp = new SDrop_Item();
                Read(msg, out value_Temp);
                value.Add(value_Temp);
            }
        }

        public static new void Write(Message msg, List<SDrop_Item> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SDrop_Item value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }

        public static new void Write(Message msg, List<SReward_Item> value)
        {
            int value_Size = value.Count;
            msg.WriteScalar(value_Size);
            foreach (SReward_Item value_Temp in value)
            {
                Write(msg, value_Temp);
            }
        }
        public static new void Read(Message msg, out Req_Game_Start value)
        {
            value = new Req_Game_Start();
            msg.Read(out value.byGame_Mode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byDeckType);
            msg.Read(out value.lFriendUserNo);
            msg.Read(out value.lSoldierUID);
            Read(msg, out value.lstDeckSlot);
        }

        public static new void Write(Message msg, Req_Game_Start value)
        {
            msg.Write(value.byGame_Mode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byDeckType);
            msg.Write(value.lFriendUserNo);
            msg.Write(value.lSoldierUID);
            Write(msg, value.lstDeckSlot);
        }



        public static new void Read(Message msg, out Rpy_Game_Start value)
        {
            value = new Rpy_Game_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.byGame_Mode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStamina_NextTime);
            msg.Read(out value.iUser_Exp);
            msg.Read(out value.byDeckType);
            Read(msg, out value.lstDeckSlot);
            Read(msg, out value.listDrop_Item);
            Read(msg, out value.CardList_Soldier);
            Read(msg, out value.lst_MyGuildBattleBuff);
        }

        public static new void Write(Message msg, Rpy_Game_Start value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGame_Mode);
            msg.Write(value.iStage_PID);
            msg.Write(value.iStamina);
            msg.Write(value.IStamina_NextTime);
            msg.Write(value.iUser_Exp);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
            Write(msg, value.listDrop_Item);
            Write(msg, value.CardList_Soldier);
            Write(msg, value.lst_MyGuildBattleBuff);
        }
        public static new void Read(Message msg, out Req_Game_Success value)
        {
          value = new Req_Game_Success();
            msg.Read(out value.byDeckNo);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byStar_Count);
            msg.Read(out value.iReward_Gold);
            msg.Read(out value.iReward_CheckSum);
            Read(msg, out value.listReward_Item); 
            Read(msg, out value.lstQuestClientAct); 
            Read(msg, out value.lstCheckValue); 
        }

        public static new void Write(Message msg, Req_Game_Success value)
        {
            msg.Write(value.byDeckNo);
            msg.Write(value.iStage_PID);
            msg.Write(value.byGameMode);
            msg.Write(value.byStar_Count);
            msg.Write(value.iReward_Gold);
            msg.Write(value.iReward_CheckSum);
            Write(msg, value.listReward_Item); 
            Write(msg, value.lstQuestClientAct); 
            Write(msg, value.lstCheckValue); 
        }

        public static new void Read(Message msg, out Rpy_Game_Success value)
        {
            value = new Rpy_Game_Success();
            msg.Read(out value.byRet);
            msg.Read(out value.byDeckNo);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byStar_Count);
            msg.Read(out value.byClear_Count);
            msg.Read(out value.byWday_Dungeon_Count);
            msg.Read(out value.iGold);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStamina_NextTime);
            msg.Read(out value.iAddCardExp);
            msg.Read(out value.lHiddenEndTime);
            msg.Read(out value.lBlackEndTime);
            msg.Read(out value.lMyGuildDonate);
            Read(msg, out value.listItem); 
        }

        public static new void Write(Message msg, Rpy_Game_Success value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byDeckNo);
            msg.Write(value.iStage_PID);
            msg.Write(value.byGameMode);
            msg.Write(value.byStar_Count);
            msg.Write(value.byClear_Count);
            msg.Write(value.byWday_Dungeon_Count);
            msg.Write(value.iGold);
            msg.Write(value.iUserExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStamina_NextTime);
            msg.Write(value.iAddCardExp);
            msg.Write(value.lHiddenEndTime);
            msg.Write(value.lBlackEndTime);
            msg.Write(value.lMyGuildDonate);
            Write(msg, value.listItem); 
        }
        public static new void Read(Message msg, out Req_Game_Failure value)
        {
          value = new Req_Game_Failure();
          msg.Read(out value.byDeckNo);
          msg.Read(out value.byGameMode);
          msg.Read(out value.byGamemodeResult);
          msg.Read(out value.iStage_PID);
          Read(msg, out value.lstQuestClientAct); 
          Read(msg, out value.lstCheckValue); 
        }

        public static new void Write(Message msg, Req_Game_Failure value)
        {
          msg.Write(value.byDeckNo);
          msg.Write(value.byGameMode);
          msg.Write(value.byGamemodeResult);
          msg.Write(value.iStage_PID);
          Write(msg, value.lstQuestClientAct); 
          Write(msg, value.lstCheckValue); 
        }



        public static new void Read(Message msg, out Rpy_Game_Failure value)
        {
            value = new Rpy_Game_Failure();
            msg.Read(out value.byRet);
            msg.Read(out value.byGameMode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
        }

        public static new void Write(Message msg, Rpy_Game_Failure value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.iUserExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
        }
        public static new bool Read(Message msg, out SIID value)
        {
          value = new SIID();
          msg.Read(out value.lUID);
          msg.Read(out value.iPID);
          return true;
        }

        public static new void Write(Message msg, SIID value)
        {
          msg.Write(value.lUID);
          msg.Write(value.iPID);
         }
    }
}

#pragma warning disable 1591
#endif
