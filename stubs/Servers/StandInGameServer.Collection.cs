// Stand-in for the game server (GS), collection part: what growing units, equipment, the inventory and the spell
// book change in the account (exp items, skills, equipping and crafting artifacts, enhancing them, using and
// fusing items, summoning a card from its stones, spell training). The values the tables hold for these come
// from StandInData, which is aligned with the tables.
using System;
using System.Collections.Generic;
using SRNet;

internal partial class StandInGameServer
{
	partial void RegisterCollection()
	{
		On<Req_Item_Use_Only_Exp, Rpy_Item_Use_Only_Exp>("P_Req_Item_Use_Only_Exp", ItemUseOnlyExp);
		On<Req_Card_Enhance, Rpy_Card_Enhance>("P_Req_Card_Enhance", CardEnhance);
		On<Req_Card_Evolution, Rpy_Card_Evolution>("P_Req_Card_Evolution", CardEvolution);
		On<Req_Char_SkillUp, Rpy_Char_SkillUp>("P_Req_Char_SkillUp", CharSkillUp);
		On<Req_Item_Combine, Rpy_Item_Combine>("P_Req_Item_Combine", ItemCombine);
		On<Req_Item_PutOn, Rpy_Item_PutOn>("P_Req_Item_PutOn", ItemPutOn);
		On<Req_Item_PutOn_Auto, Rpy_Item_PutOn_Auto>("P_Req_Item_PutOn_Auto", ItemPutOnAuto);
		On<Req_Artifact_Enhance, Rpy_Artifact_Enhance>("P_Req_Artifact_Enhance", ArtifactEnhance);
		On<Req_Item_Use, Rpy_Item_Use>("P_Req_Item_Use", ItemUse);
	}

	// Reply code for a cost the account cannot pay (gold, stones, skill points) or a step past the last one.
	private const byte CannotPay = (byte)RESULT_ITEM.ERR_2;

	// The artifacts a card's next enhance step needs (its recipe at the card's enhance), null past the last step.
	private static int[] EnhanceStep(SCard c)
	{
		return c.byEnhance < StandInData.EnhanceRecipe.Length ? StandInData.EnhanceRecipe[c.byEnhance] : null;
	}

	private static void EnsureSlots(ref SCard c)
	{
		if (c.list_Artifact_PID == null)
			c.list_Artifact_PID = new List<int>();
		if (c.list_Artifact_EnhancePoint == null)
			c.list_Artifact_EnhancePoint = new List<int>();
		while (c.list_Artifact_PID.Count < 6)
			c.list_Artifact_PID.Add(0);
		while (c.list_Artifact_EnhancePoint.Count < 6)
			c.list_Artifact_EnhancePoint.Add(0);
	}

	// Exp items on one card: each picked item gives its card exp; the card's new exp and the items left come back.
	private void ItemUseOnlyExp(Session s, Req_Item_Use_Only_Exp req, ref Rpy_Item_Use_Only_Exp rpy)
	{
		StandInAccount a = s.Account;
		int card = a.CardIndex(req.lTarget_Card_UID);
		List<SValue_UID> use = req.lstTarget_Item ?? new List<SValue_UID>();
		int exp = 0;
		foreach (SValue_UID v in use)
		{
			int item = a.ItemIndexByUID(v.lTarget_UID);
			int value;
			if (card < 0 || item < 0 || v.iValue <= 0 || a.Items[item].iQty < v.iValue
				|| !StandInData.ItemCardExp.TryGetValue(a.Items[item].iPID, out value))
			{
				rpy.byRet = NotHeld;
				return;
			}
			exp += value * v.iValue;
		}
		rpy.lst_UseItem = new List<SItem>();
		foreach (SValue_UID v in use)
			rpy.lst_UseItem.Add(a.AddItem(a.Items[a.ItemIndexByUID(v.lTarget_UID)].iPID, -v.iValue));
		SCard c = a.Cards[card];
		c.iExp += exp;
		a.Cards[card] = c;
		rpy.tCardInfo = new SValue_UID();
		rpy.tCardInfo.lTarget_UID = c.lCard_UID;
		rpy.tCardInfo.iValue = c.iExp;
	}

	// One enhance step: every artifact of the step's recipe must be equipped; they go into the card (enhance
	// points put into them come back as enhance stones), and a skill slot the step opens starts at level 1.
	private void CardEnhance(Session s, Req_Card_Enhance req, ref Rpy_Card_Enhance rpy)
	{
		StandInAccount a = s.Account;
		int index = a.CardIndex(req.lCard_UID);
		if (index < 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		SCard c = a.Cards[index];
		EnsureSlots(ref c);
		int[] step = EnhanceStep(c);
		if (step == null || c.byEnhance >= StandInData.MaxCardEnhance)
		{
			rpy.byRet = CannotPay;
			return;
		}
		int points = 0;
		for (int i = 0; i < step.Length; i++)
		{
			if (c.list_Artifact_PID[i] != step[i])
			{
				rpy.byRet = NotHeld;
				return;
			}
			points += c.list_Artifact_EnhancePoint[i];
		}
		c.byEnhance++;
		c.list_Artifact_PID = new List<int>();
		c.list_Artifact_EnhancePoint = new List<int>();
		for (int slot = 0; slot < StandInData.SkillSlotNeedEnhance.Length; slot++)
			if (StandInData.SkillSlotNeedEnhance[slot] == c.byEnhance && c.list_Skill_Level.Count == slot)
				c.list_Skill_Level.Add(1);
		a.Cards[index] = c;
		rpy.iCard_PID = c.iChar_PID;
		rpy.byEnhance = c.byEnhance;
		rpy.lstRefundItem = new List<SItem>();
		// The refund as the stones' new total (the client shows it less what it holds).
		int refund = points / StandInData.ArtifactEnhanceStonePoint;
		if (refund > 0)
			rpy.lstRefundItem.Add(a.AddItem(StandInData.ArtifactEnhanceStonePID, refund));
	}

	// One evolution step of an owned card, for its stones and gold; with UID 0, summons the card whose stones
	// these are (not owned yet) at its first evolution, for the stones and gold of that step.
	private void CardEvolution(Session s, Req_Card_Evolution req, ref Rpy_Card_Evolution rpy)
	{
		StandInAccount a = s.Account;
		int stone = a.ItemIndexByPID(req.iNeed_SummonStone_PID);
		int index = a.CardIndex(req.lCard_UID);
		int cardPID;
		byte step;
		if (req.lCard_UID == 0)
		{
			if (!StandInData.SummonStoneCards.TryGetValue(req.iNeed_SummonStone_PID, out cardPID) || a.Cards.Exists(x => x.iChar_PID == cardPID))
			{
				rpy.byRet = NotHeld;
				return;
			}
			step = 0;
		}
		else
		{
			int own;
			if (index < 0 || !StandInData.SummonStoneCards.TryGetValue(req.iNeed_SummonStone_PID, out own) || own != a.Cards[index].iChar_PID)
			{
				rpy.byRet = NotHeld;
				return;
			}
			cardPID = own;
			step = a.Cards[index].byEvolution;
		}
		if (step >= StandInData.EvolutionCosts.GetLength(0))
		{
			rpy.byRet = CannotPay;
			return;
		}
		int needStones = StandInData.EvolutionCosts[step, 0], needGold = StandInData.EvolutionCosts[step, 1];
		if (stone < 0 || a.Items[stone].iQty < needStones || a.Gold < needGold)
		{
			rpy.byRet = CannotPay;
			return;
		}
		a.Gold -= needGold;
		// The stones left (the client sets its stack to this; none left removes it).
		rpy.lSummonStone_UID = a.Items[stone].lUID;
		rpy.iSummonStone_Qty = a.AddItem(req.iNeed_SummonStone_PID, -needStones).iQty;
		SCard c;
		if (index < 0)
		{
			c = a.AddCard(cardPID);
		}
		else
		{
			c = a.Cards[index];
			c.byEvolution++;
			a.Cards[index] = c;
		}
		rpy.lCard_UID = c.lCard_UID;
		rpy.iCard_PID = c.iChar_PID;
		rpy.byEvolution = c.byEvolution;
		rpy.iGold = a.Gold;
	}

	// One level of an open skill, for a skill point and the level's gold; a skill stays at or below the card's level.
	private void CharSkillUp(Session s, Req_Char_SkillUp req, ref Rpy_Char_SkillUp rpy)
	{
		StandInAccount a = s.Account;
		int index = a.CardIndex(req.lCard_UID);
		if (index < 0 || a.Cards[index].list_Skill_Level == null || req.bySkillSlot >= a.Cards[index].list_Skill_Level.Count)
		{
			rpy.byRet = NotHeld;
			return;
		}
		RefillSkillPoints(a);
		SCard c = a.Cards[index];
		int level = c.list_Skill_Level[req.bySkillSlot];
		int gold = StandInData.SkillUpGold(req.bySkillSlot, level);
		if (a.SkillPoint <= 0 || a.Gold < gold || level >= StandInData.CardLevel(c.iExp))
		{
			rpy.byRet = CannotPay;
			return;
		}
		if (a.SkillPoint >= StandInData.MaxSkillPoint)
			a.SkillPointRefillTime = StandInServers.Now() + StandInData.SkillPointRefillSeconds;
		a.SkillPoint--;
		a.Gold -= gold;
		c.list_Skill_Level[req.bySkillSlot] = (byte)(level + 1);
		a.Cards[index] = c;
		rpy.iSkill_Level = level + 1;
		rpy.iUser_SkillPoint = a.SkillPoint;
		rpy.lRefillSkillPoint_NextTime = a.SkillPointRefillTime;
		rpy.iGold = a.Gold;
	}

	// The skill points refilled since the last look, one a refill time, up to the most.
	private static void RefillSkillPoints(StandInAccount a)
	{
		long now = StandInServers.Now();
		while (a.SkillPointRefillTime > 0 && a.SkillPointRefillTime <= now && a.SkillPoint < StandInData.MaxSkillPoint)
		{
			a.SkillPoint++;
			a.SkillPointRefillTime += StandInData.SkillPointRefillSeconds;
		}
		if (a.SkillPoint >= StandInData.MaxSkillPoint)
			a.SkillPointRefillTime = 0;
	}

	// Crafts each recipe in order (an earlier one may make a material of a later one); all or nothing.
	private bool Combine(StandInAccount a, List<int> recipes, List<SItem> changed, out int gold)
	{
		gold = 0;
		Dictionary<int, int> need = new Dictionary<int, int>();
		Dictionary<int, int> made = new Dictionary<int, int>();
		foreach (int pid in recipes ?? new List<int>())
		{
			StandInData.Recipe r;
			if (!StandInData.Recipes.TryGetValue(pid, out r))
				return false;
			gold += r.Gold;
			for (int i = 0; i < r.Sources.GetLength(0); i++)
			{
				int src = r.Sources[i, 0], qty = r.Sources[i, 1];
				int fromMade;
				made.TryGetValue(src, out fromMade);
				int use = Math.Min(fromMade, qty);
				made[src] = fromMade - use;
				int old;
				need.TryGetValue(src, out old);
				need[src] = old + qty - use;
			}
			int m;
			made.TryGetValue(pid, out m);
			made[pid] = m + 1;
		}
		if (a.Gold < gold)
			return false;
		foreach (KeyValuePair<int, int> kv in need)
		{
			int item = a.ItemIndexByPID(kv.Key);
			if (kv.Value > 0 && (item < 0 || a.Items[item].iQty < kv.Value))
				return false;
		}
		a.Gold -= gold;
		foreach (KeyValuePair<int, int> kv in need)
			if (kv.Value > 0)
				changed.Add(a.AddItem(kv.Key, -kv.Value));
		foreach (KeyValuePair<int, int> kv in made)
			if (kv.Value > 0)
				changed.Add(a.AddItem(kv.Key, kv.Value));
		return true;
	}

	private void ItemCombine(Session s, Req_Item_Combine req, ref Rpy_Item_Combine rpy)
	{
		rpy.lst_Item = new List<SItem>();
		int gold;
		if (!Combine(s.Account, req.lstCombineReceipt, rpy.lst_Item, out gold))
		{
			rpy.lst_Item.Clear();
			rpy.byRet = CannotPay;
			return;
		}
		rpy.iNeedGold = gold;
		rpy.iGold = s.Account.Gold;
	}

	// Equips one held artifact on an empty slot of a card (byIsEquipSlot 0), the one the card's enhance step names for
	// that slot; the stack as it is left comes back.
	private void ItemPutOn(Session s, Req_Item_PutOn req, ref Rpy_Item_PutOn rpy)
	{
		StandInAccount a = s.Account;
		int index = a.CardIndex(req.lEquip_UID);
		int item = a.ItemIndexByUID(req.sItem.lUID);
		rpy.lEquip_UID = req.lEquip_UID;
		rpy.iEquip_PID = req.iEquip_PID;
		rpy.byIsEquipSlot = req.byIsEquipSlot;
		rpy.iSlotNum = req.iSlotNum;
		rpy.sItem = req.sItem;
		if (index < 0 || item < 0 || req.byIsEquipSlot != 0 || req.iSlotNum < 0 || req.iSlotNum >= 6 || EnhanceStep(a.Cards[index]) == null)
		{
			rpy.byRet = NotHeld;
			return;
		}
		SCard c = a.Cards[index];
		EnsureSlots(ref c);
		int pid = a.Items[item].iPID;
		if (EnhanceStep(c)[req.iSlotNum] != pid || c.list_Artifact_PID[req.iSlotNum] != 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		c.list_Artifact_PID[req.iSlotNum] = pid;
		c.list_Artifact_EnhancePoint[req.iSlotNum] = 0;
		a.Cards[index] = c;
		rpy.sItem = a.AddItem(pid, -1);
	}

	// Crafts what the recipes name, then equips every empty slot of the card's enhance step whose artifact is held.
	private void ItemPutOnAuto(Session s, Req_Item_PutOn_Auto req, ref Rpy_Item_PutOn_Auto rpy)
	{
		StandInAccount a = s.Account;
		int index = a.CardIndex(req.lCardUID);
		if (index < 0 || EnhanceStep(a.Cards[index]) == null)
		{
			rpy.byRet = NotHeld;
			return;
		}
		rpy.lst_UseItem = new List<SItem>();
		int gold;
		if (!Combine(a, req.lstCombineReceipt, rpy.lst_UseItem, out gold))
		{
			rpy.lst_UseItem.Clear();
			rpy.byRet = CannotPay;
			return;
		}
		SCard c = a.Cards[index];
		EnsureSlots(ref c);
		int[] step = EnhanceStep(c);
		for (int i = 0; i < step.Length; i++)
		{
			if (c.list_Artifact_PID[i] == step[i] || a.ItemIndexByPID(step[i]) < 0)
				continue;
			c.list_Artifact_PID[i] = step[i];
			c.list_Artifact_EnhancePoint[i] = 0;
			rpy.lst_UseItem.Add(a.AddItem(step[i], -1));
		}
		a.Cards[index] = c;
		rpy.iNeedGold = gold;
		rpy.iGold = a.Gold;
		rpy.iChar_PID = c.iChar_PID;
		rpy.list_Artifact_PID = new List<int>(c.list_Artifact_PID);
		rpy.list_Artifact_EnhancePoint = new List<int>(c.list_Artifact_EnhancePoint);
	}

	// Enhance points for an equipped artifact from enhance materials, for gold a point (points past the top level
	// are neither kept nor paid). Enhancing for diamonds is a VIP grade's, which no VIP_Table row grants.
	private void ArtifactEnhance(Session s, Req_Artifact_Enhance req, ref Rpy_Artifact_Enhance rpy)
	{
		StandInAccount a = s.Account;
		int index = a.CardIndex(req.lCard_UID);
		if (index < 0 || req.iTarget_SlotNum < 0 || req.iTarget_SlotNum >= 6)
		{
			rpy.byRet = NotHeld;
			return;
		}
		SCard c = a.Cards[index];
		EnsureSlots(ref c);
		if (c.list_Artifact_PID[req.iTarget_SlotNum] != req.iItem_Target_PID || req.iItem_Target_PID == 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		int now = c.list_Artifact_EnhancePoint[req.iTarget_SlotNum];
		int left = StandInData.ArtifactEnhanceMaxPoint - now;
		List<SItem> use = req.ItemList ?? new List<SItem>();
		int points = 0;
		foreach (SItem m in use)
		{
			int item = a.ItemIndexByUID(m.lUID);
			int value;
			if (item < 0 || m.iQty <= 0 || a.Items[item].iQty < m.iQty || !StandInData.ArtifactEnhancePoints.TryGetValue(a.Items[item].iPID, out value))
			{
				rpy.byRet = NotHeld;
				return;
			}
			points += value * m.iQty;
		}
		int gold = StandInData.ArtifactEnhanceGold * Math.Min(points, left);
		if (req.byUseDia != 0 || points == 0 || left <= 0 || a.Gold < gold)
		{
			rpy.byRet = CannotPay;
			return;
		}
		a.Gold -= gold;
		rpy.ItemList = new List<SItem>();
		// The materials as they are left (the client sets each stack to its quantity; none left removes it).
		foreach (SItem m in use)
		{
			SItem rest = m;
			rest.iQty = a.AddItem(a.Items[a.ItemIndexByUID(m.lUID)].iPID, -m.iQty).iQty;
			rpy.ItemList.Add(rest);
		}
		c.list_Artifact_EnhancePoint[req.iTarget_SlotNum] = now + Math.Min(points, left);
		a.Cards[index] = c;
		rpy.lCard_UID = c.lCard_UID;
		rpy.iCard_PID = c.iChar_PID;
		rpy.iTarget_SlotNum = req.iTarget_SlotNum;
		rpy.sItem_Target = new SItem();
		rpy.sItem_Target.iPID = req.iItem_Target_PID;
		rpy.iTarget_EnhancePoint = c.list_Artifact_EnhancePoint[req.iTarget_SlotNum];
		rpy.iGold = a.Gold;
		rpy.iDia = a.Dia;
	}

	// Uses an item for what it does: an exp potion on each target card (its count of potions each), stamina
	// potions (the count of the one target), a selection ticket for the card its target names by PID (a card held
	// already comes as its summon stones instead; one with no stones is refused), a chest opened once as the shop
	// opens it. The targets come back as they are now (a card with its exp, the stamina target with the stamina).
	private void ItemUse(Session s, Req_Item_Use req, ref Rpy_Item_Use rpy)
	{
		StandInAccount a = s.Account;
		int index = a.ItemIndexByUID(req.lUse_Item_UID);
		List<SValue_UID> targets = req.lstTarget_Card ?? new List<SValue_UID>();
		if (index < 0 || targets.Count == 0)
		{
			rpy.byRet = NotHeld;
			return;
		}
		int pid = a.Items[index].iPID;
		int count = 0;
		foreach (SValue_UID t in targets)
			count += Math.Max(0, t.iValue);
		rpy.lstTarget_Card = new List<SValue_UID>();
		rpy.lst_RewardItem = new List<SItem>();
		rpy.lst_RewardCard = new List<SCard>();
		int exp, stamina;
		int[] cards;
		if (count <= 0 || a.Items[index].iQty < count)
		{
			rpy.byRet = CannotPay;
			return;
		}
		if (StandInData.ItemCardExp.TryGetValue(pid, out exp))
		{
			foreach (SValue_UID t in targets)
			{
				if (a.CardIndex(t.lTarget_UID) < 0)
				{
					rpy.byRet = NotHeld;
					return;
				}
			}
			foreach (SValue_UID t in targets)
			{
				int card = a.CardIndex(t.lTarget_UID);
				SCard c = a.Cards[card];
				c.iExp += exp * Math.Max(0, t.iValue);
				a.Cards[card] = c;
				SValue_UID now = new SValue_UID();
				now.lTarget_UID = c.lCard_UID;
				now.iValue = c.iExp;
				rpy.lstTarget_Card.Add(now);
			}
		}
		else if (StandInData.ItemStamina.TryGetValue(pid, out stamina))
		{
			a.Stamina += stamina * count;
			SValue_UID now = new SValue_UID();
			now.lTarget_UID = -1;
			now.iValue = a.Stamina;
			rpy.lstTarget_Card.Add(now);
		}
		else if (StandInData.SelectionCards.TryGetValue(pid, out cards))
		{
			int cardPID = (int)targets[0].lTarget_UID;
			if (count != 1 || Array.IndexOf(cards, cardPID) < 0)
			{
				rpy.byRet = NotHeld;
				return;
			}
			if (!a.Cards.Exists(x => x.iChar_PID == cardPID))
			{
				rpy.lst_RewardCard.Add(a.AddCard(cardPID));
			}
			else
			{
				int stone = -1;
				foreach (KeyValuePair<int, int> kv in StandInData.SummonStoneCards)
					if (kv.Value == cardPID)
						stone = kv.Key;
				if (stone < 0)
				{
					rpy.byRet = (byte)RESULT_ITEM.ERR_5;
					return;
				}
				rpy.lst_RewardItem.Add(a.AddItem(stone, StandInData.EvolutionCosts[0, 0]));
			}
		}
		else if (count != 1 || !OpenChest(a, pid, 0, rpy.lst_RewardItem, rpy.lst_RewardCard))
		{
			rpy.byRet = NotHeld;
			return;
		}
		rpy.sItem = a.AddItem(pid, -count);
	}
}
