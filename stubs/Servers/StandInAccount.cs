// Part of the stand-in servers (account, channel, login, game and chat servers): the small in-memory account of one
// user, and the store of all of them, keyed by the user id that the account server gives the member id.
using System;
using System.Collections.Generic;
using SRNet;

public class StandInAccount
{
	public string UserID;
	public long UserNo;
	public string NickName;
	public int SummonerPID;
	public int CharIconPID;
	public long CreateTime;
	public long LastLoginTime;

	public int Gold;
	public int Dia;
	// Diamonds bought with money, the VIP points (VIP_Table's iNeed_Dia); billing answers unpaid, so only the accounts
	// file raises them.
	public int PurchaseDia;
	public int Stamina;
	// Unix seconds of the next stamina point while below the cap (0: none due; StandInGameServer.System.cs).
	public long StaminaNextTime;
	public int Exp;
	public int SkillPoint;
	// When the next skill point refills (unix seconds; 0 while the points are full).
	public long SkillPointRefillTime;
	public int ClearTicket;
	public int ArenaCoin;
	public int SummonTrainingCoin;
	public long RaidCoin;
	public int Mileage;

	public List<SCard> Cards = new List<SCard>();
	public List<SItem> Items = new List<SItem>();
	public List<SSpell> Spells = new List<SSpell>();
	public List<SMail> Mails = new List<SMail>();
	// Cleared stages by table mode (Def.EGAME_MODE_TYPE: CAMPAIGN_NORMAL, CAMPAIGN_HEROIC, DIMENSIONAL_RIFT1, HERO_TEST1), then stage PID.
	public Dictionary<byte, Dictionary<int, SStageState>> ClearedStages = new Dictionary<byte, Dictionary<int, SStageState>>();
	// Deck slots by deck type (Def.EDECK_TYPE).
	public Dictionary<byte, List<DeckSlot>> Decks = new Dictionary<byte, List<DeckSlot>>();
	public List<int> NavigationComp = new List<int>();
	// The quest line reached (0: all done) and the count of its first mission.
	public int QuestPID = StandInData.StartQuestPID;
	public int QuestCount;
	// Arena, dungeons, raid and the other game modes (StandInGameServer.Modes.cs).
	public StandInModeState Modes = new StandInModeState();
	// Missions, attendance, events, roulette and the profile (StandInGameServer.LobbyShell.cs).
	public StandInLobbyShellState Shell = new StandInLobbyShellState();
	// Markets, diamond refills, shop, friends and guild (StandInGameServer.EconomySocial.cs).
	public StandInSocialState Social = new StandInSocialState();
	// The explore farms digging, one a slot (StandInGameServer.Explore.cs).
	public List<SFarmUser> Farms = new List<SFarmUser>();
	// The heavenly island's rewards won and decks (StandInGameServer.HeavenlyIsland.cs).
	public StandInIslandState Island = new StandInIslandState();
	// The chaos tower's cleared floors and tries (StandInGameServer.ChaosTower.cs).
	public StandInChaosTowerState Tower = new StandInChaosTowerState();

	[System.Text.Json.Serialization.JsonInclude]
	private long m_nextUID = 1;

	public long NextUID()
	{
		return m_nextUID++;
	}

	public int CardIndex(long uid)
	{
		return Cards.FindIndex(c => c.lCard_UID == uid);
	}

	public int ItemIndexByUID(long uid)
	{
		return Items.FindIndex(i => i.lUID == uid);
	}

	public int ItemIndexByPID(int pid)
	{
		return Items.FindIndex(i => i.iPID == pid);
	}

	public SCard AddCard(int pid)
	{
		SCard card = new SCard();
		card.lCard_UID = NextUID();
		card.iChar_PID = pid;
		card.byEvolution = 1;
		card.list_Artifact_PID = new List<int>();
		card.list_Artifact_EnhancePoint = new List<int>();
		// The first skill slot is open at level 1 (the client opens no more slots than the card has skills).
		card.list_Skill_Level = new List<byte> { 1 };
		Cards.Add(card);
		return card;
	}

	// Adds (or with a negative qty takes) an item; the result carries the new total in iQty and the change in iDeltaQty.
	public SItem AddItem(int pid, int qty)
	{
		int index = ItemIndexByPID(pid);
		SItem item;
		if (index < 0)
		{
			item = new SItem();
			item.lUID = NextUID();
			item.iPID = pid;
		}
		else
		{
			item = Items[index];
		}
		int old = item.iQty;
		item.iQty = Math.Max(0, old + qty);
		item.iDeltaQty = item.iQty - old;
		if (index < 0)
		{
			if (item.iQty > 0)
				Items.Add(item);
		}
		else if (item.iQty > 0)
		{
			Items[index] = item;
		}
		else
		{
			Items.RemoveAt(index);
		}
		return item;
	}

	// Adds to a currency (Def.ENONE_ITEM_PID); false for a PID that is no currency of the account.
	public bool AddCurrency(int pid, int qty)
	{
		switch ((Def.ENONE_ITEM_PID)pid)
		{
		case Def.ENONE_ITEM_PID.DIA: Dia += qty; return true;
		case Def.ENONE_ITEM_PID.GOLD: Gold += qty; return true;
		case Def.ENONE_ITEM_PID.ARENA_COIN: ArenaCoin += qty; return true;
		case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN: SummonTrainingCoin += qty; return true;
		case Def.ENONE_ITEM_PID.USER_EXP: Exp += qty; return true;
		case Def.ENONE_ITEM_PID.STAMINA: Stamina += qty; return true;
		case Def.ENONE_ITEM_PID.CLEAR_TICKET: ClearTicket += qty; return true;
		case Def.ENONE_ITEM_PID.RAID_COIN: RaidCoin += qty; return true;
		case Def.ENONE_ITEM_PID.MILEAGE: Mileage += qty; return true;
		}
		return false;
	}

	// The currency's total after a change (the value a reward reply carries).
	public long CurrencyTotal(int pid)
	{
		switch ((Def.ENONE_ITEM_PID)pid)
		{
		case Def.ENONE_ITEM_PID.DIA: return Dia;
		case Def.ENONE_ITEM_PID.GOLD: return Gold;
		case Def.ENONE_ITEM_PID.ARENA_COIN: return ArenaCoin;
		case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN: return SummonTrainingCoin;
		case Def.ENONE_ITEM_PID.USER_EXP: return Exp;
		case Def.ENONE_ITEM_PID.STAMINA: return Stamina;
		case Def.ENONE_ITEM_PID.CLEAR_TICKET: return ClearTicket;
		case Def.ENONE_ITEM_PID.RAID_COIN: return RaidCoin;
		case Def.ENONE_ITEM_PID.MILEAGE: return Mileage;
		}
		return 0;
	}

	public Dictionary<int, SStageState> ClearedStagesOf(byte tableMode)
	{
		Dictionary<int, SStageState> dic;
		if (!ClearedStages.TryGetValue(tableMode, out dic))
		{
			dic = new Dictionary<int, SStageState>();
			ClearedStages[tableMode] = dic;
		}
		return dic;
	}

	// The highest normal campaign stage cleared, 0 for none (Rpy_Login.iClearStage).
	public int LastClearedNormalStage()
	{
		int last = 0;
		foreach (int pid in ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL).Keys)
			last = Math.Max(last, pid);
		return last;
	}
}

// All accounts of the stand-in servers; every member is safe to call from any thread. Kept in a file when UseFolder
// names one (StandInAccounts.File.cs).
public partial class StandInAccounts
{
	private readonly Dictionary<string, StandInAccount> m_accounts = new Dictionary<string, StandInAccount>();
	// Sign-in member id -> user id; a member id seen first is its own user id.
	private readonly Dictionary<string, string> m_members = new Dictionary<string, string>();
	private long m_nextUserNo = 1;

	// Held while a server reads or changes an account.
	public object SyncRoot { get { return m_accounts; } }

	public int Count
	{
		get { lock (m_accounts) return m_accounts.Count; }
	}

	public StandInAccount Find(string userID)
	{
		lock (m_accounts)
		{
			StandInAccount account;
			return m_accounts.TryGetValue(userID ?? string.Empty, out account) ? account : null;
		}
	}

	// The user id of a sign-in member id (the account server's login).
	public string UserOf(string memberID)
	{
		memberID = string.IsNullOrEmpty(memberID) ? "guest" : memberID;
		lock (m_accounts)
		{
			string userID;
			if (!m_members.TryGetValue(memberID, out userID))
			{
				userID = memberID;
				m_members.Add(memberID, userID);
				Save();
			}
			return userID;
		}
	}

	// Moves a sign-in to another member id, keeping its user id; false when that member id already leads to
	// another user who has an account.
	public bool LinkMember(string curMemberID, string newMemberID)
	{
		string userID = UserOf(curMemberID);
		newMemberID = string.IsNullOrEmpty(newMemberID) ? "guest" : newMemberID;
		lock (m_accounts)
		{
			string other;
			if (m_members.TryGetValue(newMemberID, out other) && other != userID && m_accounts.ContainsKey(other))
				return false;
			m_members[newMemberID] = userID;
			Save();
			return true;
		}
	}

	public bool NickNameTaken(string nickName)
	{
		lock (m_accounts)
		{
			foreach (StandInAccount a in m_accounts.Values)
				if (string.Equals(a.NickName, nickName, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
	}

	public List<StandInAccount> All()
	{
		lock (m_accounts)
			return new List<StandInAccount>(m_accounts.Values);
	}

	// A new user with the starting values of StandInData; null when the user id already has an account.
	public StandInAccount Create(string userID, string nickName, int summonerPID)
	{
		lock (m_accounts)
		{
			userID = userID ?? string.Empty;
			if (m_accounts.ContainsKey(userID))
				return null;
			StandInAccount a = new StandInAccount();
			a.UserID = userID;
			a.UserNo = m_nextUserNo++;
			a.NickName = nickName;
			a.SummonerPID = summonerPID > 0 ? summonerPID : StandInData.DefaultSummonerPID;
			a.CharIconPID = a.SummonerPID;
			a.CreateTime = StandInServers.Now();
			a.Gold = StandInData.StartGold;
			a.Dia = StandInData.StartDia;
			a.Stamina = StandInData.StartStamina;
			a.Exp = StandInData.StartExp;
			a.SkillPoint = StandInData.StartSkillPoint;
			a.ClearTicket = StandInData.StartClearTicket;

			a.AddCard(a.SummonerPID);
			foreach (int pid in StandInData.StartCardPIDs)
				a.AddCard(pid);
			for (int i = 0; i < StandInData.StartItems.GetLength(0); i++)
				a.AddItem(StandInData.StartItems[i, 0], StandInData.StartItems[i, 1]);
			foreach (int pid in StandInData.StartSpellPIDs)
			{
				SSpell spell = new SSpell();
				spell.lSpell_UID = a.NextUID();
				spell.iSpell_PID = pid;
				spell.byEvolution = 1;
				a.Spells.Add(spell);
			}

			// The first deck: the summoner, then the unit cards.
			List<DeckSlot> deck = new List<DeckSlot>();
			for (int i = 0; i < a.Cards.Count; i++)
			{
				DeckSlot slot = new DeckSlot();
				slot.lUID = a.Cards[i].lCard_UID;
				slot.byDeckSlotType = (byte)Def.EDECKSLOT_TYPE.CARD;
				deck.Add(slot);
				SCard card = a.Cards[i];
				card.AddDeck(StandInData.DeckNo);
				a.Cards[i] = card;
			}
			a.Decks[(byte)Def.EDECK_TYPE.CAMPAIGN_NORMAL] = deck;

			SMail mail = new SMail();
			mail.lMail_UID = a.NextUID();
			mail.byMailType = (byte)Info_Mail.EMAILTYPE.REWARD;
			mail.strSenderName = StandInData.ChannelName;
			mail.lSec = a.CreateTime;
			mail.lRemainTime = 7 * 24 * 3600;
			mail.byState = 1;
			mail.strTitle = StandInData.WelcomeMailTitle;
			mail.strText = StandInData.WelcomeMailText;
			mail.lstAppendItem = new List<SAppendItem>();
			SAppendItem append = new SAppendItem();
			append.iAdd_PID = StandInData.WelcomeMailRewardPID;
			append.iAdd_Qty = StandInData.WelcomeMailRewardQty;
			mail.lstAppendItem.Add(append);
			a.Mails.Add(mail);

			m_accounts.Add(userID, a);
			Save();
			return a;
		}
	}
}
