// Stand-in for the game server (GS), part 2: what the lobby and a battle change in the account: decks, battle
// start and result, items, mail, guides, coupons; purchases with real money are refused (billing answers unpaid). Card
// enhance and evolution, item use and equipping are in StandInGameServer.Collection.cs.
using System;
using System.Collections.Generic;
using SRNet;

internal partial class StandInGameServer
{
	// Reply code for a request naming something the account does not hold.
	private const byte NotHeld = (byte)RESULT_ITEM.ERR_1;

	private void RegisterLobby()
	{
		On<Req_Deck_Set, Rpy_Deck_Set>("P_Req_Deck_Set", DeckSet);
		On<Req_Game_Start, Rpy_Game_Start>("P_Req_Game_Start", GameStart);
		On<Req_Game_Success, Rpy_Game_Success>("P_Req_Game_Success", GameSuccess);
		On<Req_Game_Failure, Rpy_Game_Failure>("P_Req_Game_Failure", GameFailure);
		On<Req_Item_Sell, Rpy_Item_Sell>("P_Req_Item_Sell", ItemSell);
		On<Req_MailList, Rpy_MailList>("P_Req_MailList", MailList);
		On<Req_Mail_Read, Rpy_Mail_Read>("P_Req_Mail_Read", MailRead);
		On<Req_Mail_Take, Rpy_Mail_Take>("P_Req_Mail_Take", MailTake);
		On<Req_Mail_Take_All, Rpy_Mail_Take_All>("P_Req_Mail_Take_All", MailTakeAll);
		On<Req_Navigation_Comp, Rpy_Navigation_Comp>("P_Req_Navigation_Comp", NavigationComp);
		On<Req_Billing_Check, Rpy_Billing_Check>("P_Req_Billing_Check", BillingCheck, false);
		On<Req_Verify_Receipt, Rpy_Verify_Receipt>("P_Req_Verify_Receipt", VerifyReceipt, false);
		On<Req_Taiwan_Billing_Finish, Rpy_Taiwan_Billing_Finish>("P_Req_Taiwan_Billing_Finish", TaiwanBillingFinish, false);
		OnNotice<Ntf_Billing_Step>("P_Ntf_Billing_Step", (s, ntf) => Log("billing step " + ntf.strBillingStep + " of " + ntf.strProductID + " (" + ntf.iErrorCode + ")"));
		On<Req_Coupon, Rpy_Coupon>("P_Req_Coupon", Coupon);
	}

	// The mode whose clear list a battle of this mode goes to (as the client's Info_Map groups them).
	private static byte TableMode(byte gameMode)
	{
		switch ((Def.EGAME_MODE_TYPE)gameMode)
		{
		case Def.EGAME_MODE_TYPE.HERO_TEST1:
		case Def.EGAME_MODE_TYPE.HERO_TEST2:
		case Def.EGAME_MODE_TYPE.HERO_TEST3:
			return (byte)Def.EGAME_MODE_TYPE.HERO_TEST1;
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			return (byte)Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1;
		}
		return gameMode;
	}

	private static bool HasClearList(byte tableMode)
	{
		Def.EGAME_MODE_TYPE m = (Def.EGAME_MODE_TYPE)tableMode;
		return m == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL || m == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC
			|| m == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 || m == Def.EGAME_MODE_TYPE.HERO_TEST1;
	}

	private void DeckSet(Session s, Req_Deck_Set req, ref Rpy_Deck_Set rpy)
	{
		s.Account.Decks[req.byDeckType] = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
	}

	// Spends the stamina and keeps the deck for the result; no drops are planned.
	private void GameStart(Session s, Req_Game_Start req, ref Rpy_Game_Start rpy)
	{
		StandInAccount a = s.Account;
		if (a.Stamina < StandInData.StageStaminaCost)
		{
			rpy.byRet = (byte)ERROR_GAME.REF_ERROR_GAME_NoCost;
			return;
		}
		a.Stamina -= StandInData.StageStaminaCost;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		s.BattleMode = req.byGame_Mode;
		s.BattleStage = req.iStage_PID;
		a.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);
		rpy.byRet = (byte)ERROR_GAME.REF_ERROR_GAME_OK;
		rpy.listDrop_Item = new List<SDrop_Item>();
	}

	// Adds the gold and items the client reports, the user and card exp of a win, and stores the clear.
	private void GameSuccess(Session s, Req_Game_Success req, ref Rpy_Game_Success rpy)
	{
		StandInAccount a = s.Account;
		a.Gold += Math.Max(0, req.iReward_Gold);
		a.Exp += StandInData.StageClearUserExp;

		rpy.listItem = new List<SItem>();
		if (req.listReward_Item != null)
		{
			foreach (SReward_Item reward in req.listReward_Item)
			{
				if (reward.iItem_Qty <= 0 || a.AddCurrency(reward.iItem_PID, reward.iItem_Qty))
					continue;
				rpy.listItem.Add(a.AddItem(reward.iItem_PID, reward.iItem_Qty));
			}
		}

		rpy.iAddCardExp = GiveDeckCardExp(s);

		byte tableMode = TableMode(req.byGameMode);
		if (HasClearList(tableMode))
		{
			Dictionary<int, SStageState> cleared = a.ClearedStagesOf(tableMode);
			SStageState state;
			cleared.TryGetValue(req.iStage_PID, out state);
			state.iStage_PID = req.iStage_PID;
			state.byStar_Count = Math.Max(state.byStar_Count, req.byStar_Count);
			if (state.byClear_Count < byte.MaxValue)
				state.byClear_Count++;
			cleared[req.iStage_PID] = state;
			rpy.byClear_Count = state.byClear_Count;
		}
		rpy.byRet = (byte)ERROR_GAME.REF_ERROR_GAME_OK;
		// -1: no hidden or black market opened.
		rpy.lHiddenEndTime = -1;
		rpy.lBlackEndTime = -1;
		s.BattleDeck.Clear();
	}

	// The card exp of a won battle, to each card of the deck fought with; returns the exp each card got.
	private static int GiveDeckCardExp(Session s)
	{
		StandInAccount a = s.Account;
		foreach (DeckSlot slot in s.BattleDeck)
		{
			int index = slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD ? a.CardIndex(slot.lUID) : -1;
			if (index < 0)
				continue;
			SCard card = a.Cards[index];
			card.iExp += StandInData.StageClearCardExp;
			a.Cards[index] = card;
		}
		return StandInData.StageClearCardExp;
	}

	// The reply's code is the battle's end (Def.EGAME_MODE_RESULT); the stamina stays spent.
	private void GameFailure(Session s, Req_Game_Failure req, ref Rpy_Game_Failure rpy)
	{
		rpy.byRet = req.byGamemodeResult;
		s.BattleDeck.Clear();
	}

	private void ItemSell(Session s, Req_Item_Sell req, ref Rpy_Item_Sell rpy)
	{
		StandInAccount a = s.Account;
		List<SValue_UID> sell = req.lst_SellItem ?? new List<SValue_UID>();
		foreach (SValue_UID v in sell)
		{
			if (a.ItemIndexByUID(v.lTarget_UID) < 0)
			{
				rpy.byRet = NotHeld;
				return;
			}
		}
		rpy.lst_SellItem = new List<SValue_UID>();
		foreach (SValue_UID v in sell)
		{
			int index = a.ItemIndexByUID(v.lTarget_UID);
			int qty = index >= 0 ? Math.Min(Math.Max(0, v.iValue), a.Items[index].iQty) : 0;
			SValue_UID left = new SValue_UID();
			left.lTarget_UID = v.lTarget_UID;
			int pid = index >= 0 ? a.Items[index].iPID : 0, price;
			left.iValue = index >= 0 ? a.AddItem(pid, -qty).iQty : 0;
			a.Gold += qty * (StandInData.ItemSellPrices.TryGetValue(pid, out price) ? price : StandInData.ItemSellPrice);
			rpy.lst_SellItem.Add(left);
		}
	}

	// All mail on page 0 of 1.
	private void MailList(Session s, Req_MailList req, ref Rpy_MailList rpy)
	{
		rpy.iPage = 0;
		rpy.iMaxPage = 1;
		rpy.lstMail = new List<SMail>(s.Account.Mails);
	}

	private void MailRead(Session s, Req_Mail_Read req, ref Rpy_Mail_Read rpy)
	{
		List<SMail> mails = s.Account.Mails;
		int index = mails.FindIndex(m => m.lMail_UID == req.lMail_UID);
		if (index < 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		SMail mail = mails[index];
		mail.byState = 2;
		mails[index] = mail;
	}

	private void MailTake(Session s, Req_Mail_Take req, ref Rpy_Mail_Take rpy)
	{
		StandInAccount a = s.Account;
		int index = a.Mails.FindIndex(m => m.lMail_UID == req.lMail_UID);
		if (index < 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		rpy.lstRewardValue = new List<SReward_Value>();
		rpy.lstItem = new List<SItem>();
		rpy.lstCard = new List<SCard>();
		TakeMail(a, index, rpy.lstRewardValue, rpy.lstItem);
	}

	private void MailTakeAll(Session s, Req_Mail_Take_All req, ref Rpy_Mail_Take_All rpy)
	{
		StandInAccount a = s.Account;
		rpy.lstDeleteMail = new List<long>();
		rpy.lstRewardValue = new List<SReward_Value>();
		rpy.lstItem = new List<SItem>();
		while (a.Mails.Count > 0)
		{
			rpy.lstDeleteMail.Add(a.Mails[0].lMail_UID);
			TakeMail(a, 0, rpy.lstRewardValue, rpy.lstItem);
		}
	}

	// Gives a mail's attachments (currencies as their new totals, items as their new stacks) and deletes it.
	private static void TakeMail(StandInAccount a, int index, List<SReward_Value> values, List<SItem> items)
	{
		SMail mail = a.Mails[index];
		a.Mails.RemoveAt(index);
		if (mail.lstAppendItem == null)
			return;
		foreach (SAppendItem append in mail.lstAppendItem)
		{
			if (a.AddCurrency(append.iAdd_PID, append.iAdd_Qty))
			{
				SReward_Value v = new SReward_Value();
				v.iItemPID = append.iAdd_PID;
				v.iQty = (int)a.CurrencyTotal(append.iAdd_PID);
				values.Add(v);
			}
			else if (append.iAdd_Qty > 0)
			{
				items.Add(a.AddItem(append.iAdd_PID, append.iAdd_Qty));
			}
		}
	}

	private void NavigationComp(Session s, Req_Navigation_Comp req, ref Rpy_Navigation_Comp rpy)
	{
		if (!s.Account.NavigationComp.Contains(req.iNevi_PID))
			s.Account.NavigationComp.Add(req.iNevi_PID);
	}

	// Billing answers unpaid: no purchase starts, no receipt passes, nothing paid is granted.
	private void BillingCheck(Session s, Req_Billing_Check req, ref Rpy_Billing_Check rpy)
	{
		rpy.byRet = (byte)EN_Network_Result.NotRightAccountInfo;
		rpy.szDevelopPayload = string.Empty;
	}

	private void VerifyReceipt(Session s, Req_Verify_Receipt req, ref Rpy_Verify_Receipt rpy)
	{
		rpy.iRet = (int)EN_Network_Result.InvalidPurchaseToken;
	}

	private void TaiwanBillingFinish(Session s, Req_Taiwan_Billing_Finish req, ref Rpy_Taiwan_Billing_Finish rpy)
	{
		rpy.byRet = (byte)EN_Network_Result.InvalidPurchaseToken;
	}

	// A coupon of StandInSocialData.Coupons sends its reward by mail, once to each user; a code used already
	// (ERR_4) or unknown (ERR_3) is refused.
	private void Coupon(Session s, Req_Coupon req, ref Rpy_Coupon rpy)
	{
		StandInAccount a = s.Account;
		string code = (req.strCouponNum ?? string.Empty).Trim();
		int[] reward;
		if (!StandInSocialData.Coupons.TryGetValue(code, out reward))
		{
			rpy.byRet = (byte)RESULT_COUPON.ERR_3;
			return;
		}
		if (a.Social.CouponsUsed.Contains(code))
		{
			rpy.byRet = (byte)RESULT_COUPON.ERR_4;
			return;
		}
		a.Social.CouponsUsed.Add(code);
		SMail mail = NewMail(a, "Coupon", "The reward of coupon " + code + ".");
		mail.lstAppendItem.Add(new SAppendItem { iAdd_PID = reward[0], iAdd_Qty = reward[1] });
		a.Mails.Add(mail);
		rpy.byRet = (byte)RESULT_COUPON.SUCCESS;
	}
}
