/*
 * Handles game-server replies and notices for login, the card list, game start and result,
 * notices, cheats, inventory, item equip, card enhance, card evolution and item combine. Each
 * handler writes the received fields to the LogWrite singleton and then passes the message, its
 * header and a fixed integer to the matching Recv_ method on the NetManager_GS singleton. Each
 * body runs inside a try/catch that logs the exception text as an error and returns true whether
 * or not the catch ran. Only the login reply changes state on this partial class: when its byRet
 * is 1 it stores iHostID, sends the CS login request, sets bFirstLogin and resets time_stamp, and
 * all of this happens after the login reply has been forwarded.
 */
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	public partial class NetGS : MonoSingleton< NetGS >
	{
		/// <summary>
		//로그인응답 도착
		/// </summary>
		public bool P_Rpy_Login( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Login Msg)
		{
			// Any exception while the log strings are built, such as calling ToString on a null
			// string field, jumps straight to the catch, so Recv_Rpy_Login and the byRet 1 steps
			// below are skipped for that message.
			try
			{	
				// Builds one long line that holds the account, currency, VIP (tVip), guild and
				// content fields so a single log entry records the whole login state.
				string strLog = "P_Rpy_Login도착 : ret:"+Msg.byRet.ToString()+",byMemberCls:"+Msg.byMemberCls.ToString()+",iHostID:"+Msg.iHostID.ToString()+",lUserNo:"+Msg.lUserNo.ToString()+",strName:"+Msg.strNickname.ToString()+",shWorldCode:"+Msg.shWorldCode.ToString()+",shServerCode:"+Msg.shServerCode.ToString()+",lLastLoginTime:"+Msg.lLastLoginTime.ToString()+",iExp:"+Msg.iExp.ToString()+",Stamina:"+Msg.iStamina.ToString()+",IStaminaNextTime:"+Msg.IStaminaNextTime.ToString()+",iGold:"+Msg.iGold.ToString()+",iDia:"+Msg.iDia.ToString()+",iSkillPoint:"+Msg.iSkillPoint.ToString()+",ISkillPoint_NextTime:"+Msg.ISkillPoint_NextTime.ToString()+",lServerTime:"+Msg.lServerTime.ToString()+",uiClearStage:"+Msg.iClearStage.ToString()+",byDeckNo:"+Msg.byDeckNo.ToString()+",byOpenContents:"+Msg.tVip.byOpenContents.ToString()+",iOverlapped_Dia:"+Msg.tVip.iOverlapped_Dia.ToString()+",iBuyStaminaCnt:"+Msg.tVip.iBuyStaminaCnt.ToString()+",iBuyExploreStaminaCnt:"+Msg.tVip.iBuyExploreStaminaCnt.ToString()+",iBuySkillPointCnt:"+
				Msg.tVip.iBuySkillPointCnt.ToString()+",iReset_ArenaTryCnt:"+Msg.tVip.iReset_ArenaTryCnt.ToString()+",iBuyClearTicketCnt:"+Msg.tVip.iBuyClearTicketCnt.ToString()+",iReset_Raid_Cnt:"+Msg.tVip.iReset_Raid_Cnt.ToString()+",iArenaCoin:"+Msg.iArenaCoin.ToString()+",iSummonTrainingCoin:"+Msg.iSummonTrainingCoin.ToString()+",lMonth_Cash_EndTime:"+Msg.lMonth_Cash_EndTime.ToString()+",iAccureTime:"+Msg.iAccureTime.ToString()+",lHiddenEndTime:"+Msg.tVip.lHiddenEndTime.ToString()+",byHiddenShowType:"+Msg.tVip.byHiddenShowType.ToString()+",lBlackEndTime:"+Msg.tVip.lBlackEndTime.ToString()
				+",iCharIcon_PID:"+Msg.iCharIcon_PID.ToString()+",iFrameIcon_PID:"+Msg.iFrameIcon_PID.ToString()+",byFriendDelCnt:"+Msg.byFriendDelCnt.ToString()+",lGuildNo:"+Msg.lGuildNo.ToString()+",lMyDonate:"+Msg.lMyDonate.ToString()+",byGuildMemberType:"+Msg.byGuildMemberType.ToString()+",strGuildNotice:"+Msg.strGuildNotice.ToString()+",iClearTicket:"+Msg.iClearTicket.ToString()+",lClearTicketNextTime:"+Msg.lClearTicketNextTime.ToString()+",lRaidCoin:"+Msg.lRaidCoin.ToString()
				+",iChaosTower_ClearPID:"+Msg.iChaosTower_ClearPID.ToString()+",strChatBlockEndTime:"+Msg.strChatBlockEndTime.ToString()+",byHeavenlyIsland_Open:"+Msg.byHeavenlyIsland_Open.ToString()+",iHeavenlyIsland_UID:"+Msg.iHeavenlyIsland_UID.ToString()+",lHeavenlyIsland_RemainTime:"+Msg.lHeavenlyIsland_RemainTime.ToString()+",iBattlePoint:"+Msg.iBattlePoint.ToString()+",iRoulette_Count:"+Msg.iRoulette_Count.ToString()+",IRoulette_NextTime:"+Msg.IRoulette_NextTime.ToString()+
					",iMiliege:"+Msg.iMiliege.ToString();

				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//길드버프
				int iGuild_BuffCnt = Msg.lst_GuildBuff.Count;
				// Logs one line per guild buff, which gives zero lines when lst_GuildBuff is
				// empty.
				for(int i=0;i<iGuild_BuffCnt;i++)
				{
					strLog = "BuffPID : "+Msg.lst_GuildBuff[i].iBuffPID.ToString() +" Level : "+Msg.lst_GuildBuff[i].iLevel.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );	
				}

				//서버시간기록
				if(Msg.byRet == 1)
				{
					// This branch runs only when lServerTime equals long.MaxValue exactly, because
					// no long can be larger.
					if(Msg.lServerTime >= long.MaxValue)
					{
						MonoSingleton< LogWrite >.instance.SendLogMessage( "long max : " + long.MaxValue.ToString() + ", lservertime : " + Msg.lServerTime.ToString() );
					}
					MonoSingleton< LogWrite >.instance.SendLogMessage( "lservertime : " + Msg.lServerTime.ToString() );
					System.DateTime dateServer = new System.DateTime();
					// The "1" and "2" markers surround the UNIXtoDateTime call, so if the
					// conversion throws, the log shows "1" without "2" just before the catch
					// writes its error.
					MonoSingleton< LogWrite >.instance.SendLogMessage("1");
					dateServer = UNIXtoDateTime(Msg.lServerTime);
					MonoSingleton< LogWrite >.instance.SendLogMessage("2");
					MonoSingleton< LogWrite >.instance.SendLogMessage("서버시간 : " + dateServer.ToString() );
				}

				// Forwarding happens for every byRet value; only the block below depends on byRet
				// being 1.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Login(Msg,Hd,6002);

				//처음로긴일경우 cs처리하자
				if(Msg.byRet == 1)
				{
					// Keeps the host id from the reply in this class's field for later use.
					iHostID = Msg.iHostID;
					// The CS login request goes out only after a login reply with byRet 1.
					Singleton<NetManager_CS>.instance.Send_Req_CS_Login();

					// Marks that a login with byRet 1 has been handled; nothing in this method
					// sets it back to false.
					bFirstLogin = true;
					
					// DateTime.Now.Ticks counts local time in 100-nanosecond units, so time_stamp
					// restarts from the moment of each login with byRet 1.
					time_stamp = System.DateTime.Now.Ticks;
					MonoSingleton< LogWrite >.instance.SendLogMessage("gs,타임스탬프 초기화" );
				}
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Login catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			// The caller gets true even when the catch ran, so it cannot tell a failed handler
			// from one that finished.
			return true;
		}

		/// <summary>
		//카드 리스트 요청
		/// </summary>
		public bool P_Rpy_Card_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Card_List rpy)
		{
			try
			{	
				string strLog = "P_Rpy_Card_List도착,로그확인 : ret:"+rpy.byRet.ToString();
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//카드정보
				int iCardCnt = rpy.CardList.Count;
				// Logs each card as "[index/count]" with a zero-based index, so the first of three
				// cards shows as [0/3].
				for(int i=0;i<iCardCnt;i++)
				{
					SCard card = rpy.CardList[i];
					strLog = "["+i.ToString()+"/"+iCardCnt.ToString()+"]카드,UID:"+card.lCard_UID.ToString()+",PID:"+card.iChar_PID.ToString()+",byCharType:"+card.byCharType.ToString()+",iDeckInfo:"+card.iDeckInfo.ToString()+",iDeckLocationInfo:"+card.iDeckLocationInfo.ToString()+",byEvolution:"+card.byEvolution.ToString()+",byEnhance:"+card.byEnhance.ToString()+",iExp:"+card.iExp.ToString()+",iSummonTrainExp:"+card.iSummonTrainExp.ToString()+",byTrainDeckPos:"+card.byTrainDeckPos.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

					//아티팩트
					int iArtifactCnt = card.list_Artifact_PID.Count;
					// One line per artifact PID on the card.
					for(int j=0;j<iArtifactCnt;j++)
					{
						int iArtifact = card.list_Artifact_PID[j];
						strLog = "["+j.ToString()+"/"+iArtifactCnt.ToString()+"]아티팩트,PID:"+iArtifact.ToString();
						MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
					}

					//아티팩트강화
					iArtifactCnt = card.list_Artifact_EnhancePoint.Count;
					// iArtifactCnt is reused as the count for each list in turn; here it holds the
					// number of enhance points.
					for(int j=0;j<iArtifactCnt;j++)
					{
						int iArtifactEnhance = card.list_Artifact_EnhancePoint[j];
						strLog = "["+j.ToString()+"/"+iArtifactCnt.ToString()+"]아티팩트강화포인트:"+iArtifactEnhance.ToString();
						MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
					}

					//스킬
					iArtifactCnt = card.list_Skill_Level.Count;
					// The same counter now holds the number of skill levels, one byte per skill.
					for(int j=0;j<iArtifactCnt;j++)
					{
						byte bySkill = card.list_Skill_Level[j];
						strLog = "["+j.ToString()+"/"+iArtifactCnt.ToString()+"]스킬레벨:"+bySkill.ToString();
						MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
					}
				}

				//덱 리스트
				System.Collections.Generic.List< SDeck > list_Deck = new System.Collections.Generic.List< SDeck >( );
				// A single SDeck variable is filled and added for every match, with all three
				// fields overwritten before each Add.
				SDeck deck;
				deck = new SDeck( );
				// Checks deck numbers 1 to 32 (i + 1) against every card, so entries are ordered
				// by deck number first and then by card order in CardList.
				for( int i = 0 ; i < 32 ; i++ )
				{
					for( int j = 0 ; j < iCardCnt ; j++ )
					{
						SCard card = rpy.CardList[j];

						// GetCardLocaion returns the card's position in the given deck, and 0
						// means the card is not in that deck and is skipped. For example, a card
						// at position 2 of deck 3 gives the entry iDeckNo 3, byCardLocaion 2.
						byte byLocation = card.GetCardLocaion( i + 1 );
						if( byLocation == 0 )
							continue;
						deck.iDeckNo = (i + 1);
						deck.lCard_UID = card.lCard_UID;
						deck.byCardLocaion = byLocation;
						list_Deck.Add( deck );

						strLog = "[덱"+deck.iDeckNo.ToString()+"]UID:"+deck.lCard_UID.ToString() + ",byCardLocaion:" + deck.byCardLocaion.ToString();
						MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
					}
				}
				// Forwards the raw reply, not list_Deck, so the Recv method gets the full card
				// list.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Card_List(rpy,Hd,6003);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Card_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//게임시작요청
		/// </summary>
		public bool P_Rpy_Game_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Game_Start rpy)
		{
			try
			{	
				string strLog = "P_Rpy_Game_Start도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Summary of the start reply: result code, mode, stage and the stamina and
				// experience values returned.
				strLog = "byRet:"+rpy.byRet.ToString()
				+",byGame_Mode:"+rpy.byGame_Mode.ToString()
				+",iStage_PID:"+rpy.iStage_PID.ToString()
				+",iStamina:"+rpy.iStamina.ToString()
				+",IStamina_NextTime:"+rpy.IStamina_NextTime.ToString()
				+",iUser_Exp:"+rpy.iUser_Exp.ToString();
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//카드
				int iCardCnt = rpy.CardList_Soldier.Count;
				// One log line per soldier card. The fields are joined with no separators between
				// them.
				for(int i=0;i<iCardCnt;i++)
				{
					SCard card = rpy.CardList_Soldier[i];
					strLog = "[CardList_Soldier]"
						+"lCard_UID:"+card.lCard_UID.ToString()
						+"iChar_PID:"+card.iChar_PID.ToString()
						+"iExp:"+card.iExp.ToString()
						+"byEnhance:"+card.byEnhance.ToString()
						+"byCharType:"+card.byCharType.ToString()
						+"byEvolution:"+card.byEvolution.ToString()
						;
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				//드랍아이템
				int iStepCnt = rpy.listDrop_Item.Count;
				// Each drop entry logs its step and slot first, then its reward items.
				for(int i=0;i<iStepCnt;i++)
				{
					strLog= "[listDrop_Item]iStep_UID:"+rpy.listDrop_Item[i].iStep_PID.ToString()+"bySlot:"+rpy.listDrop_Item[i].bySlot.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

					int iRewardCnt = rpy.listDrop_Item[i].listReward_Item.Count;
					// strLog is replaced on each pass, so the send after the loop writes only the
					// last reward's line, or the step line again when the step has no rewards.
					for(int j=0;j<iRewardCnt;j++)
					{
						strLog = "[listDrop_Item]iItem_PID:"+rpy.listDrop_Item[i].listReward_Item[j].iItem_PID.ToString()
						+"iItem_Qty:"+rpy.listDrop_Item[i].listReward_Item[j].iItem_Qty.ToString()
						+"fItem_DeltaRate:"+rpy.listDrop_Item[i].listReward_Item[j].fItem_DeltaRate.ToString();
					}
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				//길드전 버프
				int iGuildBuffCnt = rpy.lst_MyGuildBattleBuff.Count;
				// Logs each guild-battle buff as its PID and level.
				for(int i=0;i<iGuildBuffCnt;i++)
				{
					strLog = "[lst_GuildBattleBuff]iBuffPID:"+rpy.lst_MyGuildBattleBuff[i].iBuffPID.ToString()
					+"iLevel:"+rpy.lst_MyGuildBattleBuff[i].iLevel.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Start(rpy,Hd,6004);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Game_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//게임승리요청
		/// </summary>
		public bool P_Rpy_Game_Success( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Game_Success rpy)
		{
			try
			{	
				string strLog = "P_Rpy_Game_Success도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Summary of the win reply: rewards, stamina, card experience, VIP end times and
				// guild donation.
				strLog = "byRet:"+rpy.byRet.ToString()
				+",byDeckNo:"+rpy.byDeckNo.ToString()
				+",iStage_PID:"+rpy.iStage_PID.ToString()

				+",iGold:"+rpy.iGold.ToString()
				+",iUserExp:"+rpy.iUserExp.ToString()
				+",iStamina:"+rpy.iStamina.ToString()
				+",IStamina_NextTime:"+rpy.IStamina_NextTime.ToString()
				+",iAddCardExp:"+rpy.iAddCardExp.ToString()
			
				+",lHiddenEndTime:"+rpy.lHiddenEndTime.ToString()
				+",lBlackEndTime:"+rpy.lBlackEndTime.ToString()
				+",lMyGuildDonate:"+rpy.lMyGuildDonate.ToString();
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//아이템
				int iItemCnt = rpy.listItem.Count;
				// Logs every item in listItem as "[index/count]" with its UID, PID and quantity.
				for(int i=0;i<iItemCnt;i++)
				{
					SItem item = rpy.listItem[i];
					strLog = "["+i.ToString()+"/"+iItemCnt.ToString()+"],lUID:"+item.lUID.ToString()
					+",iPID:"+item.iPID.ToString()
					+",iQty:"+item.iQty.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				// Maps the result code to a readable log message. Codes 0 to 8 have their own text
				// and any other value logs ",실패".
				switch( rpy.byRet )
				{
					case 0:
						strLog = "실패.";
						break;

					case 1:
						strLog = "게임성공";
						break;

					case 2:
						strLog = "유저정보를 찾을수 없다.";
						break;

					case 3:
						strLog = "아이템을 더이상 보유할수 없다.(보상아이템 지급시 슬롯초과)";
						break;

					case 4:
						strLog = "스테미너 부족";
						break;

					case 5:
						strLog = "유효하지 않은 스테이지(PID)";
						break;

					case 6:
						strLog = "패배";
						break;

					case 7:
						strLog = "포기";
						break;

					case 8:
						strLog = "타임아웃";
						break;

					default:
						strLog = ",실패";
						break;
				}
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// The forward happens after logging, whatever byRet holds.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Success(rpy,Hd,6005);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Game_Success catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//게임패배요청
		/// </summary>
		public bool P_Rpy_Game_Failure( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Game_Failure rpy)
		{
			try
			{	
				string strLog = "P_Rpy_Game_Failure도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// The loss reply carries mode, stage, experience and stamina but no item list.
				strLog = "byRet:"+rpy.byRet.ToString()
				+",byGameMode:"+rpy.byGameMode.ToString()
				+",iStage_PID:"+rpy.iStage_PID.ToString()
				+",iUserExp:"+rpy.iUserExp.ToString()
				+",iStamina:"+rpy.iStamina.ToString()
				+",IStaminaNextTime:"+rpy.IStaminaNextTime.ToString();
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// Uses the same code-to-text table as P_Rpy_Game_Success.
				switch( rpy.byRet )
				{
					case 0:
						strLog = "실패.";
						break;

					case 1:
						strLog = "게임성공";
						break;

					case 2:
						strLog = "유저정보를 찾을수 없다.";
						break;

					case 3:
						strLog = "아이템을 더이상 보유할수 없다.(보상아이템 지급시 슬롯초과)";
						break;

					case 4:
						strLog = "스테미너 부족";
						break;

					case 5:
						strLog = "유효하지 않은 스테이지(PID)";
						break;

					case 6:
						strLog = "패배";
						break;

					case 7:
						strLog = "포기";
						break;

					case 8:
						strLog = "타임아웃";
						break;

					default:
						strLog = ",실패";
						break;
				}
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// The forward happens after logging, whatever byRet holds.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Failure(rpy,Hd,6006);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Game_Failure catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//공지사항
		/// </summary>
		public bool P_Ntf_Notice( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Ntf_Notice rpy)
		{
			try
			{	
				string strLog = "Ntf_Notice도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Records the notice type, the close flag and the notice text.
				strLog = "byNoticeType:"+rpy.byNoticeType.ToString()
				+",byIsClose:"+rpy.byIsClose.ToString()
				+",strNotice:"+rpy.strNotice.ToString();

				// The notice goes to the manager whatever byNoticeType or byIsClose hold.
				Singleton<NetManager_GS>.instance.Recv_Ntf_Notice(rpy,Hd,6008);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Ntf_Notice catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		
		/// <summary>
		//치트 응답
		/// </summary>
		public bool P_Rpy_Cheat( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Cheat rpy)
		{
			try
			{	
				string strLog = "Rpy_Cheat도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Logs every value the cheat reply can carry, including the single item in sItem.
				// The two stage lists are logged only as their sizes.
				strLog = "byType:"+rpy.byType.ToString()
				+",byRet:"+rpy.byRet.ToString()
				+",lValue:"+rpy.lValue.ToString()
				+",byDeckNo:"+rpy.byDeckNo.ToString()
				+",lUID:"+rpy.lUID.ToString()
				+",iExp:"+rpy.iExp.ToString()
				+",iKey:"+rpy.iKey.ToString()
				+",iCash:"+rpy.iCash.ToString()
				+",iGold:"+rpy.iGold.ToString()
				+",iDia:"+rpy.iDia.ToString()
				+",iStar:"+rpy.iStar.ToString()
				+",iMax_DECKCHAR_EXP:"+rpy.iMax_DECKCHAR_EXP.ToString()
				+",iMax_DECKCHAR_ENHANCE:"+rpy.iMax_DECKCHAR_ENHANCE.ToString()
				+",itemlUID:"+rpy.sItem.lUID.ToString()
				+",itemPID:"+rpy.sItem.iPID.ToString()
				+",itemQTY:"+rpy.sItem.iQty.ToString()
				+",listNomalStage_size:"+rpy.listNomalStage.Count
				+",listHeroStage_size:"+rpy.listHeroStage.Count
				;
				// A null sItem or a null stage list throws while the string above is built, so
				// this send and the forward below are skipped.
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				Singleton<NetManager_GS>.instance.Recv_Rpy_Cheat(rpy,Hd,6009);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Cheat catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//인벤토리 정보 응답
		/// </summary>
		public bool P_Rpy_Inventory( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Inventory rpy)
		{
			try
			{	
				string strLog = "Rpy_Inventory도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				int iItemCnt = rpy.ItemList.Count;
				// Items are not logged one by one; the whole reply is forwarded as is.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Inventory(rpy,Hd,6010);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Inventory catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//아이템 장착 응답
		/// </summary>
		public bool P_Rpy_Item_PutOn( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_PutOn rpy)
		{
			try
			{	
				string strLog = "Rpy_Item_PutOn도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Logs the equipped item's UID, PID, slot flag and slot number next to the item in
				// sItem.
				strLog = "byRet:"+rpy.byRet.ToString()
				+",lEquip_UID:"+rpy.lEquip_UID.ToString()
				+",iEquip_PID:"+rpy.iEquip_PID.ToString()
				+",byIsEquipSlot:"+rpy.byIsEquipSlot.ToString()
				+",iSlotNum:"+rpy.iSlotNum.ToString()
				+",itemUID:"+rpy.sItem.lUID.ToString()
				+",itemPID:"+rpy.sItem.iPID.ToString()
				+",itemCnt:"+rpy.sItem.iQty.ToString()
				;
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// The forward happens after logging, whatever byRet holds.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_PutOn(rpy,Hd,6011);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_PutOn catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//유닛 강화 응답
		/// </summary>
		public bool P_Rpy_Card_Enhance( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Card_Enhance rpy)
		{
			try
			{	
				string strLog = "Rpy_Card_Enhance도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Logs the enhanced card and its new enhance level.
				strLog = "byRet:"+rpy.byRet.ToString()
				+",lCard_UID:"+rpy.lCard_UID.ToString()
				+",iCard_PID:"+rpy.iCard_PID.ToString()
				+",byEnhance:"+rpy.byEnhance.ToString()
				;
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//아틀리팩트 환급아이템
				int iEquipCnt = rpy.lstRefundItem.Count;
				for(int i=0;i<iEquipCnt;i++)
				{
					SItem item = rpy.lstRefundItem[i];
					strLog = "["+i.ToString()+"/"+iEquipCnt.ToString()+"]환급아이템,UID:"+item.lUID.ToString()+", PID:"+item.iPID.ToString()+", CNT"+item.iQty.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				Singleton<NetManager_GS>.instance.Recv_Rpy_Card_Enhance(rpy,Hd,6012);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Card_Enhance catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//유닛 진화 응답
		/// </summary>
		public bool P_Rpy_Card_Evolution( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Card_Evolution rpy)
		{
			try
			{	
				string strLog = "Rpy_Card_Evolution도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				strLog = "byRet:"+rpy.byRet.ToString()
				+",lCard_UID:"+rpy.lCard_UID.ToString()
				+",iCard_PID:"+rpy.iCard_PID.ToString()
				+",byEvolution:"+rpy.byEvolution.ToString()
				+",lNeed_SummonStone_UID:"+rpy.lSummonStone_UID.ToString()
				+",iNeed_SummonStone_Qty:"+rpy.iSummonStone_Qty.ToString()
				+",iGold:"+rpy.iGold.ToString()
				;
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Replaces strLog with a message for the known codes 0 to 3 and 50 to 57. The
				// default case appends ",실패" to the field summary instead, so an unknown code logs
				// the full summary with that suffix.
				switch( rpy.byRet )
				{
					case 0:
						strLog = ",진화실패.";
						break;

					case 1:
						strLog = ",진화성공";
						break;

					case 2:
						strLog = ",유저정보를 찾을수 없다.";
						break;

					case 3:
						strLog = ",더이상 보유할수 없다.";
						break;

					case 50:
						strLog = ",진화비용이 부족하다.";
						break;

					case 51:
						strLog = ",덱,가디언에 있는 유닛은 진화재료로 쓰일수없다.";
						break;
                       
					case 52:
						strLog = "재료 정보가 올바르지 않습니다.";
						break;

					case 53:
						strLog = ",타겟정보를 찾을 수 없다.";
						break;

					case 54:
						strLog = ",해당 소환석으로 진화할수 없습니다.";
						break;

					case 55:
						strLog = ",더 이상 진화할 수 없습니다";
						break;

					case 56:
						strLog = ",재료가 부족하다.";
						break;

					case 57:
						strLog = "이미 소환한 카드 입니다.";
						break;


					default:
						// Appending keeps the field line built above, so the unknown code can
						// still be read in the log.
						strLog += ",실패";
						break;
				}
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// The forward happens after logging, whatever byRet holds.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Card_Evolution(rpy,Hd,6013);
			}
			catch (System.Exception e)
			{
				// The error label reads P_Rpy_Evolution, not the method name, so search the logs
				// for that text.
				string errMsg = "### P_Rpy_Evolution catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		//아이템 합성하기
		/// </summary>
		public bool P_Rpy_Item_Combine( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_Combine rpy)
		{
			try
			{	
				string strLog = "Rpy_Item_Combine도착,로그확인";
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				// Logs the result code, the gold the combine needed and the gold left.
				strLog = "byRet:"+rpy.byRet.ToString()

				+",iNeedGold:"+rpy.iNeedGold.ToString()
				+",iGold:"+rpy.iGold.ToString()
				;
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				//합성아이템
				int iItemCnt = rpy.lst_Item.Count;
				// Logs each resulting item with its PID and quantity.
				for(int i=0;i<iItemCnt;i++)
				{
					SItem item = rpy.lst_Item[i];
					strLog = "["+i.ToString()+"/"+iItemCnt.ToString()+"]아이템,iItem_PID:"+item.iPID.ToString()+",iItem_Qty:"+item.iQty.ToString();
					MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );
				}

				// Same pattern as the evolution table, with codes 0 to 3 and 50 to 54. The default
				// case appends to the field summary.
				switch( rpy.byRet )
				{
					case 0:
						strLog = ",합성실패.";
						break;

					case 1:
						strLog = ",합성성공";
						break;

					case 2:
						strLog = ",유저정보를 찾을수 없다.";
						break;

					case 3:
						strLog = ",더이상 보유할수 없다.";
						break;

					case 50:
						strLog = ",합성비용이 부족하다.";
						break;

					case 51:
						strLog = ",덱,가디언에 있는 유닛은 재료로 쓰일수없다.";
						break;

					case 52:
						strLog = ",재료정보를 찾을 수 없다.";
						break;

					case 53:
						strLog = ",재료가 부족합니다.";
						break;

					case 54:
						strLog = ",마스터테이블 정보가 없습니다..";
						break;
					
					default:
						strLog += ",실패";
						break;
				}
				MonoSingleton< LogWrite >.instance.SendLogMessage( strLog );

				// The forward happens after logging, whatever byRet holds.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Combine(rpy,Hd,6014);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_Combine catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}
	};
}
