// Stand-in for the game server (GS), part 1: member check, user creation, login and the lists the client fetches
// right after the login (cards, inventory, stages, spells).
using System.Collections.Generic;
using SRNet;

internal partial class StandInGameServer
{
	private void RegisterLogin()
	{
		On<Req_Member_Check, Rpy_Member_Check>("P_Req_Member_Check", MemberCheck, false);
		On<Req_User_Create, Rpy_User_Create>("P_Req_User_Create", UserCreate, false);
		On<Req_Login, Rpy_Login>("P_Req_Login", Login, false);
		On<Req_Card_List, Rpy_Card_List>("P_Req_Card_List", CardList);
		On<Req_Inventory, Rpy_Inventory>("P_Req_Inventory", Inventory);
		On<Req_Stage, Rpy_Stage>("P_Req_Stage", Stage);
		On<Req_Spell_List, Rpy_Spell_List>("P_Req_Spell_List", SpellList);
		On<Req_Quest_Info, Rpy_Quest_Info>("P_Req_Quest_Info", QuestInfo);
		OnNotice<Ntf_TimeStamp>("P_Ntf_TimeStamp", (s, ntf) => { });
		OnNotice<Ntf_Notice_Req_Temp>("P_Ntf_Notice_Req_Temp", (s, ntf) => { });
	}

	// A known user id: "existing member" (the client goes on to Login); an unknown one: "must create".
	private void MemberCheck(Session s, Req_Member_Check req, ref Rpy_Member_Check rpy)
	{
		s.UserID = req.strLoginToken ?? string.Empty;
		StandInAccount a = m_accounts.Find(s.UserID);
		s.Account = a;
		rpy.byRet = (byte)(a != null ? MEMBER_CHECK_RET.REF_MUST_GOTO_USER_CREATE : MEMBER_CHECK_RET.REF_MUST_USER_CREATE);
		rpy.strUserID = s.UserID;
		rpy.strNickName = a != null ? a.NickName : string.Empty;
		rpy.strCountryCode = StandInData.CountryCode;
		rpy.bySkipTuto = StandInData.SkipTutorial;
		rpy.bySkipNevi = StandInData.SkipNavigation;
		rpy.iSvrVersion = AppCommon.iLoginVersion;
		rpy.byIOSCouponOpen = 0;
	}

	// Refuses an empty nickname (name syntax) and one already in use (name overlap), and a user id that already has
	// an account; otherwise creates the account with the starting values.
	private void UserCreate(Session s, Req_User_Create req, ref Rpy_User_Create rpy)
	{
		string userID = !string.IsNullOrEmpty(req.strUserID) ? req.strUserID : s.UserID;
		string nick = req.strNickName == null ? string.Empty : req.strNickName.Trim();
		rpy.strUserID = userID ?? string.Empty;
		rpy.strNickName = nick;
		rpy.iCardPID = req.iCardPID;
		if (nick.Length == 0)
			rpy.byRet = (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Syntax;
		else if (m_accounts.NickNameTaken(nick))
			rpy.byRet = (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Overlap;
		else
		{
			StandInAccount a = m_accounts.Create(userID, nick, req.iCardPID);
			if (a == null)
			{
				rpy.byRet = (byte)ERROR_USER_CREATE.REF_ERROR_USER_NotAppear;
				return;
			}
			rpy.byRet = (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_OK;
			rpy.iCardPID = a.SummonerPID;
			s.UserID = userID;
			s.Account = a;
		}
	}

	private void Login(Session s, Req_Login req, ref Rpy_Login rpy)
	{
		string userID = !string.IsNullOrEmpty(req.strID) ? req.strID : s.UserID;
		StandInAccount a = m_accounts.Find(userID);
		if (a == null)
		{
			rpy.byRet = (byte)ERROR_LOGIN.REF_ERROR_LOGIN_NotUser;
			return;
		}
		s.UserID = userID;
		s.Account = a;
		long now = StandInServers.Now();

		rpy.byRet = (byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK;
		rpy.byMemberCls = 0;
		rpy.iHostID = (int)s.Host;
		rpy.lUserNo = a.UserNo;
		rpy.strNickname = a.NickName;
		rpy.shWorldCode = 1;
		rpy.shServerCode = 1;
		rpy.lLastLoginTime = a.LastLoginTime != 0 ? a.LastLoginTime : now;
		rpy.iExp = a.Exp;
		rpy.iStamina = a.Stamina;
		rpy.iGold = a.Gold;
		rpy.iDia = a.Dia;
		rpy.iSkillPoint = a.SkillPoint;
		rpy.ISkillPoint_NextTime = a.SkillPointRefillTime;
		rpy.lServerTime = now;
		rpy.iClearStage = a.LastClearedNormalStage();
		rpy.byDeckNo = StandInData.DeckNo;
		rpy.iArenaCoin = a.ArenaCoin;
		rpy.iSummonTrainingCoin = a.SummonTrainingCoin;
		rpy.iCharIcon_PID = a.CharIconPID;
		rpy.iClearTicket = a.ClearTicket;
		rpy.lRaidCoin = a.RaidCoin;
		rpy.iChaosTower_ClearPID = TowerOf(a).ClearFloor;
		// A chat block that ended already (the client parses this text as a time).
		rpy.strChatBlockEndTime = System.DateTime.Now.ToString();
		rpy.strGuildNotice = string.Empty;
		rpy.byUserType = (byte)(a.LastLoginTime == 0 ? DEF_USER_TYPE.NEW : DEF_USER_TYPE.EXISTING);
		rpy.iMiliege = a.Mileage;
		rpy.lst_NavigationComp = new List<int>(a.NavigationComp);
		if (StandInData.SkipNavigation != 0)
			foreach (int pid in StandInData.NavigationPIDs)
				if (!rpy.lst_NavigationComp.Contains(pid))
					rpy.lst_NavigationComp.Add(pid);
		a.LastLoginTime = now;
	}

	// Paged lists are sent as page 0 of 1.
	private void CardList(Session s, Req_Card_List req, ref Rpy_Card_List rpy)
	{
		rpy.byRet = (byte)CARD_LIST.REF_CARD_LIST_SUCC;
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.CardList = new List<SCard>(s.Account.Cards);
	}

	private void Inventory(Session s, Req_Inventory req, ref Rpy_Inventory rpy)
	{
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.ItemList = new List<SItem>(s.Account.Items);
	}

	private void Stage(Session s, Req_Stage req, ref Rpy_Stage rpy)
	{
		StandInAccount a = s.Account;
		rpy.iPageCurCount = 0;
		rpy.iPageMaxCount = 1;
		rpy.listNormalStage = new List<SStageState>(a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL).Values);
		rpy.listRiftStage = new List<SStageState>(a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1).Values);
		rpy.listHeroTestStage = new List<SStageState>(a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.HERO_TEST1).Values);
		rpy.listHeroStage = new List<SStageState_Hero>();
		foreach (SStageState state in a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC).Values)
		{
			SStageState_Hero hero = new SStageState_Hero();
			hero.tStateState = state;
			rpy.listHeroStage.Add(hero);
		}
	}

	private void SpellList(Session s, Req_Spell_List req, ref Rpy_Spell_List rpy)
	{
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.lstSpell = new List<SSpell>(s.Account.Spells);
	}

	// The quest line the account stands at (Quest_Table), with its first mission's count.
	private void QuestInfo(Session s, Req_Quest_Info req, ref Rpy_Quest_Info rpy)
	{
		rpy.iQuestPID = s.Account.QuestPID;
		rpy.iRequireCnt1 = s.Account.QuestCount;
		rpy.byQuestAllComplete = (byte)(s.Account.QuestPID == 0 ? 1 : 0);
	}
}
