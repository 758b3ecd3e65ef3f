using System;
using System.Collections.Generic;
using System.Linq;
using SRNet;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Helpers of the collection jobs' runs through the host program.
static class CollectionRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Home = Anchor + "Panels/Panel_HOME/Buttons/";
	public const string Unit = Anchor + "Panels/Panel_UNIT/";
	public const string UnitList = Unit + "script_CardList/_unitScrollPanel/ScrollRoot";
	public const string CardInfo = Unit + "Unit_CardInfo(Clone)/";
	public const string CardPopups = CardInfo + "_gPopupRoot/";
	public const string Inventory = Anchor + "Panels/Panel_INVENTORY/";
	public const string Popups = Anchor + "Popup_List/";

	// The back key (and OK on a message box) until the home screen shows again.
	public static void BackHome(HostProcess host)
	{
		for (int i = 0; i < 8 && Run.Dump(host, Home + "Button_UNIT").Contains("is not active"); i++)
		{
			if (!Run.Dump(host, "UI_PopupManager/UI_MsgBox_BOX/Button_OK").Contains("is not active") && !Run.Dump(host, "UI_PopupManager/UI_MsgBox_BOX/Button_OK").Contains("no object"))
			{
				Run.Click(host, "UI_PopupManager/UI_MsgBox_BOX/Button_OK");
				continue;
			}
			host.Send("back");
			host.WaitFor("pressed back");
			Run.Wait(host, 10);
		}
	}

	// What dump shows on a cell's name label.
	public static string Name(string name)
	{
		return "Label_Name  \"" + name + "\"";
	}

	// What dump shows on an item's icon.
	public static string Icon(int itemPID)
	{
		return "texture=icon_item_" + itemPID;
	}

	// The path of the cell of a scroll list (lines of cells, as dump shows them) that shows the text (Name, Icon).
	public static string CellOf(HostProcess host, string root, string shown)
	{
		int line = -1, cell = -1;
		foreach (string l in Run.Dump(host, root).Split('\n'))
		{
			string t = l.TrimStart(' ');
			int depth = (l.Length - t.Length) / 2;
			if (depth == 1 && t.StartsWith("New Game Object"))
			{
				line++;
				cell = -1;
			}
			else if (depth == 2 && t.StartsWith("cellPrefab"))
				cell++;
			else if (depth > 2 && t.Contains(shown))
				return root + "/New Game Object[" + line + "]/cellPrefab[" + cell + "]";
		}
		Assert.Fail("no cell showing " + shown + " under " + root);
		return null;
	}

	// Opens the unit panel and the card info of the named card.
	public static void OpenCard(HostProcess host, string name)
	{
		Run.Click(host, Home + "Button_UNIT", 20);
		Run.Click(host, CellOf(host, UnitList, Name(name)), 20);
	}

	public static SCard Card(StandInAccount a, int pid)
	{
		return a.Cards.Find(c => c.iChar_PID == pid);
	}

}


// One new user in the lobby, shared by the facts of JobsCollectionTests; each fact goes back to the home screen.
public sealed class CollectionFixture : IDisposable
{
	public const string Nick = "CollUser";
	public readonly string Data = HostSession.NewDataFolder();
	public readonly HostProcess Host;

	public CollectionFixture()
	{
		Host = HostSession.NewUserInLobby(Data, Nick);
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// The collection jobs of a new user: the unit list and a card's info, exp potions, equipping (auto and by hand),
// enhancing an artifact and the card, crafting an artifact from its recipe, summoning a card from its stones, and the
// inventory (a fragment's details, stamina and exp potions, a card ticket, selling); with the refusals of the server
// behind them. The spell book is not open (nothing opens its panel) and a fragment offers no fuse.
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsCollectionTests : IClassFixture<CollectionFixture>
{
	const string Nick = CollectionFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsCollectionTests(ServersFixture servers, CollectionFixture fixture)
	{
		this.servers = servers.Servers;
		host = fixture.Host;
		CollectionRun.BackHome(host);
	}

	StandInAccount Account { get { return Run.Account(servers, Nick); } }

	[Fact]
	public void A_UnitListShowsOwnedAndSummonableCardsAndACardsInfo()
	{
		Run.Click(host, CollectionRun.Home + "Button_UNIT", 20);
		string list = Run.Dump(host, CollectionRun.Unit + "script_CardList");
		Run.Has(list, "_uiLabelOwnCardCount  \"" + Account.Cards.Count + "\"");
		Run.Has(list, "Label_Name  \"Knight\"");
		// The Cleric is not owned, and her ten stones are enough to summon her.
		Run.Has(Run.Dump(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Cleric"))), "Label_Count  \"10 / 10\"");

		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Squire")), 20);
		string info = Run.Dump(host, CollectionRun.CardInfo);
		Run.Has(info, "Label_Name  \"Squire\"");
		Run.Has(info, "Label_Level  \"Lv.1\"");
		Run.Has(info, "Label_Exp  \"0 / 30\"");
		Run.Has(info, "Label_NowSummonStone  \"10\"");
		// The stone tab lists the stages that drop the Squire's stones.
		Run.Click(host, CollectionRun.CardInfo + "TabInfo/TabButton_List/Button_Tab_2");
		Run.Has(Run.Dump(host, CollectionRun.CardInfo + "script_StoneTab"), "Label_Stage  \"Forest Edge\"");
	}

	[Fact]
	public void B_ExpPotionsLevelUpACard()
	{
		CollectionRun.OpenCard(host, "Archer");
		Run.Click(host, CollectionRun.CardInfo + "script_PropertyTab/_trButtonItemUse");
		string cell = CollectionRun.CardPopups + "_ItemUsePopup/Scroll_Item/ScrollRoot/New Game Object/cellPrefab";
		Run.Click(host, cell);
		Run.Click(host, cell);
		Run.Click(host, CollectionRun.CardPopups + "_ItemUsePopup/Button_OK", 20);

		Assert.Equal(200, CollectionRun.Card(Account, CharTablesPIDs.Archer).iExp);
		Assert.Equal(3, Run.Qty(Account, 1001));
		string tab = Run.Dump(host, CollectionRun.CardInfo + "script_PropertyTab");
		Run.Has(tab, "Label_Level  \"Lv.4\"");
		Run.Has(tab, "Label_Exp  \"20 / 120\"");
	}

	[Fact]
	public void C_AutoEquipThenEnhanceAnArtifactAndTheCard()
	{
		CollectionRun.OpenCard(host, "Knight");
		// Enhancing wants all six artifacts on: the client says so and sends nothing.
		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/gButton_Enhance");
		Assert.Equal(0, CollectionRun.Card(Account, CharTablesPIDs.Knight).byEnhance);

		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/gButton_AutoEquip");
		Run.Click(host, CollectionRun.CardPopups + "_AutoEquip/Button_OK", 20);
		SCard knight = CollectionRun.Card(Account, CharTablesPIDs.Knight);
		Assert.Equal(new[] { 3001, 3002, 3003, 3004, 3005, 3006 }, knight.list_Artifact_PID);
		Assert.Equal(1, Run.Qty(Account, 3001));

		// Two enhance stones into the sword: 20 points, 200 gold.
		int gold = Account.Gold;
		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/_uiEquipSlotList/_prefab[0]");
		Run.Click(host, CollectionRun.CardPopups + "_equipPopup/Button_Action", 20);
		string stones = CollectionRun.Popups + "UIItemEnhance_Popup/Material_Scroll/ScrollRoot/New Game Object/cellPrefab";
		Run.Click(host, stones, 30);
		Run.Click(host, stones, 30);
		Run.Click(host, CollectionRun.Popups + "UIItemEnhance_Popup/Button_Enhance", 20);
		Assert.Equal(20, CollectionRun.Card(Account, CharTablesPIDs.Knight).list_Artifact_EnhancePoint[0]);
		Assert.Equal(3, Run.Qty(Account, 5001));
		Assert.Equal(gold - 200, Account.Gold);
		Run.Click(host, CollectionRun.Popups + "UIItemEnhance_Popup/Button_Close");

		// The card's enhance takes the artifacts in and gives the enhance points back as stones.
		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/gButton_Enhance");
		Run.Click(host, "UI_PopupManager/UI_MsgBox_OKCANCEL/Button_Yes", 240);
		knight = CollectionRun.Card(Account, CharTablesPIDs.Knight);
		Assert.Equal(1, knight.byEnhance);
		Assert.Empty(knight.list_Artifact_PID);
		Assert.Equal(5, Run.Qty(Account, 5001));
		string popup = Run.Dump(host, CollectionRun.Popups + "UILevelUp_Popup");
		Run.Has(popup, "Label_Name  \"Knight +1\"");
		Run.Click(host, CollectionRun.Popups + "UILevelUp_Popup/Button_OK");
	}

	[Fact]
	public void D_CraftASteelSwordFromTheEnhancePreview()
	{
		CollectionRun.OpenCard(host, "Grey Wolf");
		int gold = Account.Gold;
		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/gButton_EquipPreview");
		// The next step's first slot: the steel sword, which nobody holds; its recipe opens.
		Run.Click(host, CollectionRun.CardPopups + "_EquipPreview/_uiList/_prefab[0]/_uiItemList/_prefab[0]");
		Run.Click(host, CollectionRun.CardPopups + "_equipPopup/Button_Action");
		string fuse = Run.Dump(host, CollectionRun.CardPopups + "_equipPopup/script_Fuse");
		Run.Has(fuse, "Label_Name  \"Steel Sword\"");
		Run.Has(fuse, "Label_Num  \"3/3\"");
		Run.Has(fuse, "Label_Cost  \"500\"");
		Run.Click(host, CollectionRun.CardPopups + "_equipPopup/script_Fuse/gFuseInfo/Button_Fuse", 20);

		Assert.Equal(1, Run.Qty(Account, 3007));
		Assert.Equal(0, Run.Qty(Account, 4001));
		Assert.Equal(gold - 500, Account.Gold);
		Run.Has(Run.Dump(host, CollectionRun.CardPopups + "_equipPopup/Label_Qty"), "\"1\"");
	}

	[Fact]
	public void C2_AFragmentShowsWhatItCraftsAndOffersNoFuse()
	{
		// The fragment's button is Info (SetItemButton never picks the fuse): its details name the steel sword, and
		// where to find it the stages whose reward box drops it; a stage not cleared yet is not moved to.
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		string desc = CollectionRun.Inventory + "_itemDesc/";
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(4001)));
		Run.Click(host, desc + "Button_Info");
		string detail = Run.Dump(host, desc + "_rootPopups/_popupDetailInfo");
		Run.Has(detail, CollectionRun.Name("Steel Sword"));
		Run.Has(detail, CollectionRun.Name("Goblin Trail"));
		Run.Has(detail, CollectionRun.Name("Goblin Camp"));
		Run.Has(Run.Click(host, desc + "_rootPopups/_popupDetailInfo/InfoScroll/_prefabDetailInfo(Clone)[2]/itemList/_prefab[0]"),
			"[message] UI_PopupManager/UI_MsgBox_TOAST");
		Run.Has(Run.Dump(host, desc + "_rootPopups/_popupPieceFuse"), "is not active");
	}

	[Fact]
	public void E0_EquipTheCraftedSwordByHand()
	{
		// The Knight's second step wants the steel sword in its first slot, and one is held (crafted in D).
		CollectionRun.OpenCard(host, "Knight +1");
		Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/_uiEquipSlotList/_prefab[0]");
		Run.Has(Run.Dump(host, CollectionRun.CardPopups + "_equipPopup/Button_Action"), "\"Equip\"");
		Run.Click(host, CollectionRun.CardPopups + "_equipPopup/Button_Action", 40);

		Assert.Equal(3007, CollectionRun.Card(Account, CharTablesPIDs.Knight).list_Artifact_PID[0]);
		Assert.Equal(0, Run.Qty(Account, 3007));
		// The popup has closed; the slot shows the sword on.
		Run.Has(Run.Dump(host, CollectionRun.CardPopups + "_equipPopup"), "is not active");
		Run.Has(Run.Dump(host, CollectionRun.CardInfo + "script_BaseInfo/_uiEquipSlotList/_prefab[0]"), CollectionRun.Icon(3007));
	}

	[Fact]
	public void A2_TheSpellBookIsNotOpenFromHome()
	{
		// The home button says the spell book is not open yet; nothing else opens it (no content moves there).
		Run.Has(Run.Click(host, CollectionRun.Home + "Button_SPELLBOOK"), "[message] UI_PopupManager/UI_MsgBox_TOAST");
		Run.Has(Run.Dump(host, CollectionRun.Anchor + "Panels/Panel_SPELLBOOK"), "no object");
	}

	[Fact]
	public void E1_ASummonTheServerPurseCannotPayIsRefusedAndChangesNothing()
	{
		// The client's purse pays the summon; the server's holds less than it costs.
		StandInAccount a = Account;
		int gold = a.Gold;
		lock (servers.Accounts.SyncRoot)
			a.Gold = 999;
		try
		{
			Run.Click(host, CollectionRun.Home + "Button_UNIT", 20);
			Run.Has(Run.Click(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Cleric"))),
				"[message] UI_PopupManager/UI_MsgBox_OK_CANCEL");
			Run.Has(Run.Click(host, "UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes", 30), "[message] UI_PopupManager/UI_MsgBox_BOX");
			Assert.Equal(0, a.Cards.Count(c => c.iChar_PID == CharTablesPIDs.Cleric));
			Assert.Equal(10, Run.Qty(a, 2002));
			Assert.Equal(999, a.Gold);
			// The list still offers her.
			CollectionRun.BackHome(host);
			Run.Click(host, CollectionRun.Home + "Button_UNIT", 20);
			Run.Has(Run.Dump(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Cleric"))), "Label_Count  \"10 / 10\"");
		}
		finally
		{
			lock (servers.Accounts.SyncRoot)
				a.Gold = gold;
		}
	}

	[Fact]
	public void E2_SummonACardFromItsStones()
	{
		int gold = Account.Gold;
		Run.Click(host, CollectionRun.Home + "Button_UNIT", 20);
		Run.Has(Run.Click(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Cleric"))),
			"[message] UI_PopupManager/UI_MsgBox_OK_CANCEL");
		Run.Click(host, "UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes", 60);

		Assert.Equal(1, Account.Cards.Count(c => c.iChar_PID == CharTablesPIDs.Cleric));
		Assert.Equal(0, Run.Qty(Account, 2002));
		Assert.Equal(gold - 1000, Account.Gold);
		Run.Has(Run.Dump(host, CollectionRun.Popups + "UIGetCard_Popup/_card"), "Label_Name  \"Cleric\"");
		Run.Click(host, CollectionRun.Popups + "UIGetCard_Popup/Button_EventClose");

		// Her prayer's tooltip tells what it heals at her level 1 and its level 1: HP 40 + 5 + 2, MP 10 + 2 + 10% of
		// her 100 MP + 5.
		CollectionRun.BackHome(host);
		CollectionRun.OpenCard(host, "Cleric");
		Run.Click(host, CollectionRun.CardInfo + "script_PropertyTab/_uiSkillList/0");
		Run.Has(Run.Dump(host, CollectionRun.CardInfo + "script_PropertyTab/_uiSkillTooltip"), "(Healing : +47)(Healing : +27)");
	}

	[Fact]
	public void F_InventoryUsesStaminaPotionsAndACardTicketAndSells()
	{
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		string grid = CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot";
		string desc = CollectionRun.Inventory + "_itemDesc/";
		string popups = desc + "_rootPopups/";

		int stamina = Account.Stamina;
		Run.Click(host, CollectionRun.CellOf(host, grid, CollectionRun.Icon(1002)));
		Run.Click(host, desc + "Button_Info");
		Run.Click(host, popups + "_popupStaminaItemUse/Button_Max");
		Run.Click(host, popups + "_popupStaminaItemUse/Button_Use", 20);
		Assert.Equal(stamina + 60, Account.Stamina);
		Assert.Equal(0, Run.Qty(Account, 1002));

		// The ticket for a hero card lists every hero card of its row: the Knight is held already (and has no
		// stones), the summoner Selene is new.
		Run.Click(host, CollectionRun.CellOf(host, grid, CollectionRun.Icon(1003)));
		Run.Click(host, desc + "Button_Info");
		string cards = popups + "_popupSelection/mScroll_Card/ScrollRoot";
		Run.Click(host, CollectionRun.CellOf(host, cards, CollectionRun.Name("Knight")));
		Run.Has(Run.Click(host, popups + "_popupSelection/mButton_OK", 20), "[message] UI_PopupManager/UI_MsgBox_BOX");
		Assert.Equal(1, Run.Qty(Account, 1003));
		CollectionRun.BackHome(host);
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		Run.Click(host, CollectionRun.CellOf(host, grid, CollectionRun.Icon(1003)));
		Run.Click(host, desc + "Button_Info");
		Run.Click(host, CollectionRun.CellOf(host, cards, CollectionRun.Name("Selene")));
		Run.Click(host, popups + "_popupSelection/mButton_OK", 60);
		Assert.Equal(1, Account.Cards.Count(c => c.iChar_PID == CharTablesPIDs.Selene));
		Assert.Equal(0, Run.Qty(Account, 1003));
		Run.Has(Run.Dump(host, CollectionRun.Popups + "UIGetCard_Popup/_card"), "Label_Name  \"Selene\"");
		Run.Click(host, CollectionRun.Popups + "UIGetCard_Popup/Button_EventClose", 20);

		// Selling one of the three exp potions left.
		int gold = Account.Gold;
		Run.Click(host, CollectionRun.CellOf(host, grid, CollectionRun.Icon(1001)));
		Run.Click(host, desc + "Button_Sell");
		Run.Click(host, popups + "_popupItemSell/Button_Sell", 20);
		Assert.Equal(2, Run.Qty(Account, 1001));
		Assert.Equal(gold + 10, Account.Gold);
		Run.Has(Run.Dump(host, desc + "Label_Qty"), "2");
	}

	[Fact]
	public void G_InventoryGivesAnExpPotionToACard()
	{
		// One of the two potions left, on the Archer (exp 200 from B).
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		string desc = CollectionRun.Inventory + "_itemDesc/";
		string popup = desc + "_rootPopups/_popupPotionUse/";
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(1001)));
		Run.Click(host, desc + "Button_Info");
		Run.Click(host, CollectionRun.CellOf(host, popup + "_cardScrollPanel/ScrollRoot", CollectionRun.Name("Archer")));
		Run.Click(host, popup + "Button_Use", 20);

		Assert.Equal(300, CollectionRun.Card(Account, CharTablesPIDs.Archer).iExp);
		Assert.Equal(1, Run.Qty(Account, 1001));
		Run.Has(Run.Dump(host, desc + "Label_Qty"), "1");
	}
}

// A user grown past the first steps: level 7 (the skill tab opens), a Squire at level 4, gold for an evolution and
// the Squire's stones for it, and no skill points left. The account is grown on the server between two sessions, as
// the next login reads it; the first test of the class starts the sessions (the fixture has no servers of its own).
public sealed class GrownCollectionFixture : IDisposable
{
	public const string Nick = "CollGrown";
	public readonly string Data = HostSession.NewDataFolder();
	public HostProcess Host { get; private set; }

	public void Start(StandInServers servers)
	{
		if (Host != null)
			return;
		using (HostProcess first = HostSession.NewUserInLobby(Data, Nick))
		{
			first.DumpAndQuit(CollectionRun.Home);
		}
		StandInAccount a = Run.Account(servers, Nick);
		lock (servers.Accounts.SyncRoot)
		{
			a.Exp = 500;
			a.Gold = 100000;
			a.AddItem(2001, 10);
			a.SkillPoint = 0;
			a.SkillPointRefillTime = StandInServers.Now() + 3600;
			int squire = a.Cards.FindIndex(c => c.iChar_PID == CharTablesPIDs.Squire);
			SCard card = a.Cards[squire];
			card.iExp = 200;
			a.Cards[squire] = card;
		}
		Host = new HostProcess(Data);
		Host.WaitFor("[scene] SR_Lobby");
		Run.Wait(Host, 30);
	}

	public void Dispose()
	{
		if (Host != null)
			Host.Dispose();
		HostSession.Delete(Data);
	}
}

// The growth a grown user reaches on the Squire: its evolution for its stones and gold, and a unit skill's level for
// gold and a skill point (points bought for diamonds; refused by the server when the points are gone). The facts
// stay on the Squire's info (a level-up guide of a grown user keeps the back key from leaving it).
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsCollectionGrownTests : IClassFixture<GrownCollectionFixture>
{
	const string Nick = GrownCollectionFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsCollectionGrownTests(ServersFixture servers, GrownCollectionFixture fixture)
	{
		this.servers = servers.Servers;
		fixture.Start(this.servers);
		host = fixture.Host;
		if (!Run.Dump(host, CollectionRun.CardInfo + "script_BaseInfo/Label_Name").Contains("\"Squire\""))
			CollectionRun.OpenCard(host, "Squire");
	}

	StandInAccount Account { get { return Run.Account(servers, Nick); } }

	[Fact]
	public void B_SkillPointsBoughtLevelUpASkillUntilThePointsRunOut()
	{
		Run.Click(host, CollectionRun.CardInfo + "TabInfo/TabButton_List/Button_Tab_1");
		string up = CollectionRun.CardInfo + "script_SkillTab/_uiSkillList/ScrollRoot/cellPrefab/_rootUnLockedObj/Button_SkillUp";
		// The skill bar shows the skill's tooltip until the next touch.
		string tip = CollectionRun.CardInfo + "script_SkillTab/_uiSkillTooltip";
		Run.Click(host, CollectionRun.CardInfo + "script_SkillTab/_uiSkillList/ScrollRoot/cellPrefab/Button_SkillBar");
		Run.Has(Run.Dump(host, tip), "A heavy blow for twice the damage.");
		// No points left: ten are bought for diamonds (VIP purchase 2).
		Run.Has(Run.Dump(host, CollectionRun.CardInfo + "script_SkillTab/Label_SkillPoint"), "\"0\"");
		int dia = Account.Dia;
		Run.Has(Run.Click(host, CollectionRun.CardInfo + "script_SkillTab/Button_BuySkillPoint"), "[message] UI_PopupManager/UI_MsgBox_YESNO");
		Run.Has(Run.Dump(host, tip), "is not active");
		Run.Click(host, "UI_PopupManager/UI_MsgBox_YESNO/Button_Yes", 20);
		Assert.Equal(10, Account.SkillPoint);
		Assert.Equal(dia - 20, Account.Dia);
		string tab = Run.Dump(host, CollectionRun.CardInfo + "script_SkillTab");
		Run.Has(tab, "Label_SkillPoint  \"10\"");
		Run.Has(tab, "Label_Maxlevel  \"/ 4\"");
		int gold = Account.Gold;
		Run.Click(host, up, 20);
		Assert.Equal(2, CollectionRun.Card(Account, CharTablesPIDs.Squire).list_Skill_Level[0]);
		Assert.Equal(9, Account.SkillPoint);
		Assert.Equal(gold - 100, Account.Gold);
		tab = Run.Dump(host, CollectionRun.CardInfo + "script_SkillTab");
		Run.Has(tab, "Label_SkillPoint  \"9\"");
		Run.Has(tab, "Label_Level  \"2\"");

		// The client still counts nine points; the server has none left and refuses.
		lock (servers.Accounts.SyncRoot)
			Account.SkillPoint = 0;
		Run.Has(Run.Click(host, up, 20), "[message] UI_PopupManager/UI_MsgBox_BOX");
		Assert.Equal(2, CollectionRun.Card(Account, CharTablesPIDs.Squire).list_Skill_Level[0]);
		Assert.Equal(gold - 100, Account.Gold);
		Run.Click(host, "UI_PopupManager/UI_MsgBox_BOX/Button_OK");
	}

	[Fact]
	public void A_AnOwnedCardEvolvesForItsStonesAndGold()
	{
		int gold = Account.Gold;
		Run.Has(Run.Click(host, CollectionRun.CardInfo + "script_BaseInfo/gButton_Evolution"),
			"[message] UI_PopupManager/UI_MsgBox_OKCANCEL");
		Run.Click(host, "UI_PopupManager/UI_MsgBox_OKCANCEL/Button_Yes", 240);

		Assert.Equal(2, CollectionRun.Card(Account, CharTablesPIDs.Squire).byEvolution);
		Assert.Equal(0, Run.Qty(Account, 2001));
		Assert.Equal(gold - 35000, Account.Gold);
		Run.Has(Run.Dump(host, CollectionRun.Popups + "UILevelUp_Popup"), "Label_Title");
		Run.Has(Run.Dump(host, CollectionRun.CardInfo + "script_BaseInfo/Label_NowSummonStone"), "\"0\"");
		Run.Click(host, CollectionRun.Popups + "UILevelUp_Popup/Button_OK");
	}
}

// The card PIDs of the tables (tools/TableWriter/CharTables.cs).
static class CharTablesPIDs
{
	public const int Selene = 2, Squire = 101, Archer = 102, Knight = 106, Wolf = 104, Cleric = 107;
}
