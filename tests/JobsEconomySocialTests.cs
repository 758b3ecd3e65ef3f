using System;
using System.Collections.Generic;
using System.Linq;
using SRNet;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Helpers of the economy and social jobs' runs through the host program.
static class SocialRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Home = Anchor + "Panels/Panel_HOME/Buttons/";
	public const string Top = Anchor + "Panels/Panel_MAIN_TOP/TopInfo/";
	public const string Market = Anchor + "Panels/Panel_MARKET/";
	public const string Shop = Anchor + "Panels/Panel_BM_SHOP/";
	public const string Friend = Anchor + "Panels/Panel_FRIEND/";
	public const string Guild = Anchor + "Panels/Panel_GUILD/";
	public const string Chat = Anchor + "Panels/Panel_CHAT/";
	public const string Popups = Anchor + "Popup_List/";

	// Clicks the button of the message box on top (Button_Yes, Button_OK ...).
	public static void Answer(HostProcess host, string button)
	{
		string box = Run.Dump(host, "UI_PopupManager");
		string line = box.Split('\n').LastOrDefault(l => l.Contains("@ UI_PopupManager/") && l.Contains("/" + button));
		Assert.True(line != null, "no " + button + " in:\n" + box);
		Run.Click(host, line.Substring(line.IndexOf("@ ") + 2).Trim(), 20);
	}

	// The back key until the home screen shows again.
	public static void BackHome(HostProcess host)
	{
		for (int i = 0; i < 8 && Run.Dump(host, Home + "Button_UNIT").Contains("is not active"); i++)
		{
			host.Send("back");
			host.WaitFor("pressed back");
			Run.Wait(host, 10);
		}
		Assert.DoesNotContain("is not active", Run.Dump(host, Home + "Button_UNIT"));
	}

	// The cell of a scroll list of two cells a line.
	public static string Cell2(string scrollRoot, int index)
	{
		return scrollRoot + "/New Game Object[" + (index / 2) + "]/Cell[" + (index % 2) + "]";
	}

}


// A user grown to level 30 (the guild, hidden market and every shop open), with gold and diamonds to spend. The
// account is grown on the server between two sessions, as the next login reads it; a special package is on offer
// for that login, so the lobby opens it. The first test of the class starts the sessions.
public sealed class SocialFixture : IDisposable
{
	public const string Nick = "SocialUser";
	public readonly string Data = HostSession.NewDataFolder();
	public HostProcess Host { get; private set; }

	public void Start(StandInServers servers)
	{
		if (Host != null)
			return;
		using (HostProcess first = HostSession.NewUserInLobby(Data, Nick))
		{
			first.DumpAndQuit(SocialRun.Home);
		}
		StandInAccount a = Run.Account(servers, Nick);
		lock (servers.Accounts.SyncRoot)
		{
			a.Exp = 8701;
			a.Gold = 400000;
			a.Dia = 3000;
		}
		StandInSocialData.SpecialPackageOnOffer = true;
		try
		{
			Host = new HostProcess(Data);
			Host.WaitFor("[scene] SR_Lobby");
			Run.Wait(Host, 30);
		}
		finally
		{
			StandInSocialData.SpecialPackageOnOffer = false;
		}
	}

	public void Dispose()
	{
		if (Host != null)
			Host.Dispose();
		HostSession.Delete(Data);
	}
}

// The economy and social jobs of a grown user: the special package, markets, the cash shop with its chests, a
// real-money purchase (refused), level packages, VIP goods, a diamond refill, a coupon, friends, the guild (join,
// donate, its activity, leave, create and manage) and the chat; each checked on the screen and in the account. Then
// the limits: refills a day, VIP grades, sold-out goods, guild level-up points and donations beyond the gold held;
// last, the guild journey of the guild made.
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsEconomySocialTests : IClassFixture<SocialFixture>
{
	const string Nick = SocialFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsEconomySocialTests(ServersFixture servers, SocialFixture fixture)
	{
		this.servers = servers.Servers;
		fixture.Start(this.servers);
		host = fixture.Host;
	}

	StandInAccount Account { get { return Run.Account(servers, Nick); } }

	// The special package on offer opens as the lobby is entered; buying it asks the billing, which refuses.
	[Fact]
	public void A_SpecialPackageOpensInTheLobbyAndItsPurchaseIsRefused()
	{
		string popup = SocialRun.Popups + "Popup_SpecialPackage/";
		string shown = Run.Dump(host, popup);
		Run.Has(shown, "Label_SummonPoint  \"+300 VIP points\"");
		Run.Has(shown, "Label_Qty  \"x300\"");
		int dia = Account.Dia, checks = servers.GameRequestCount("P_Req_Billing_Check");
		Run.Click(host, popup + "productGrid/productPrefab(Clone)/btnConfirmGO", 20);
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Purchases with money are not available.");
		Assert.Equal(checks + 1, servers.GameRequestCount("P_Req_Billing_Check"));
		Assert.Equal(dia, Account.Dia);
		SocialRun.Answer(host, "Button_OK");
		Run.Click(host, popup + "Button_Close");
		SocialRun.BackHome(host);
	}

	// A market offer for gold, one for diamonds (asked first), and a refresh for diamonds.
	[Fact]
	public void B_MarketSellsOffersForTheirPriceAndRefreshesForDiamonds()
	{
		Run.Click(host, SocialRun.Home + "Button_MARKET_NORMAL", 20);
		List<SMarket_Product> offers = Account.Social.Markets[(byte)Info_Market.EMARKET_TYPE.NORMAL];
		int g = offers.FindIndex(o => o.byCostType == (byte)Def.ENONE_ITEM_PID.GOLD);
		int d = offers.FindIndex(o => o.byCostType == (byte)Def.ENONE_ITEM_PID.DIA);
		string root = SocialRun.Market + "_product_Scroll/ScrollRoot";
		Run.Has(Run.Dump(host, SocialRun.Cell2(root, g)), "Label_Money  \"" + offers[g].iCost.ToString("N0") + "\"");

		int gold = Account.Gold, qty = Run.Qty(Account, offers[g].iProduct_PID);
		Run.Click(host, SocialRun.Cell2(root, g));
		Run.Click(host, SocialRun.Market + "script_ItemInfo/Button_Buy", 20);
		Assert.Equal(gold - offers[g].iCost, Account.Gold);
		Assert.Equal(qty + offers[g].iProductQty, Run.Qty(Account, offers[g].iProduct_PID));
		Run.Has(Run.Dump(host, SocialRun.Cell2(root, g)), "Sprite_SoldOut");

		int dia = Account.Dia;
		Run.Click(host, SocialRun.Cell2(root, d));
		Run.Click(host, SocialRun.Market + "script_ItemInfo/Button_Buy");
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Buy this for " + offers[d].iCost + " diamonds?");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(dia - offers[d].iCost, Account.Dia);

		dia = Account.Dia;
		Run.Click(host, SocialRun.Market + "Button_Refresh");
		Run.Has(Run.Dump(host, "UI_PopupManager"), "It costs Diamonds x20.");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(dia - 20, Account.Dia);
		Assert.Equal(1, Account.Social.MarketRefreshes[(byte)Info_Market.EMARKET_TYPE.NORMAL]);
		Assert.DoesNotContain(Account.Social.Markets[(byte)Info_Market.EMARKET_TYPE.NORMAL], o => o.byIsBuy != 0);
		SocialRun.BackHome(host);
	}

	// The hidden market opens for diamonds from its home button and then shows its own offers.
	[Fact]
	public void C_HiddenMarketOpensForDiamonds()
	{
		int dia = Account.Dia;
		Run.Click(host, SocialRun.Home + "Button_MARKET_MYSTERY");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(dia - StandInSocialData.OpenHiddenMarketDia, Account.Dia);
		Assert.Equal(1, Account.Social.HiddenShowType);
		Run.Click(host, SocialRun.Home + "Button_MARKET_MYSTERY", 20);
		SMarket_Product first = Account.Social.Markets[(byte)Info_Market.EMARKET_TYPE.HIDDEN][0];
		Run.Has(Run.Dump(host, SocialRun.Cell2(SocialRun.Market + "_product_Scroll/ScrollRoot", 0)),
			"Label_Money  \"" + first.iCost.ToString("N0") + "\"");
		SocialRun.BackHome(host);
	}

	// The free gold chest gives a gold nugget, which the market then offers to sell at once.
	[Fact]
	public void D_FreeGoldChestGivesANuggetThatTheMarketSells()
	{
		Run.Click(host, SocialRun.Home + "Button_BM_SHOP", 20);
		int gold = Account.Gold;
		Run.Click(host, SocialRun.Cell2(SocialRun.Shop + "productScroll/ScrollRoot", 0) + "/btnBuy");
		Run.Has(Run.Dump(host, SocialRun.Shop + "paymentPopup"), "Label_Price  \"Free\"");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Buy", 60);
		Run.Has(Run.Dump(host, SocialRun.Shop + "resultPopup"), "Label_Name  \"Gold Nugget\"");
		Assert.Equal(gold, Account.Gold);
		Assert.Equal(1, Run.Qty(Account, StandInSocialData.GoldNugget));
		Assert.Equal(1, Account.Social.FreeChestsUsed);
		Run.Click(host, SocialRun.Shop + "resultPopup/_result_1/btnGroupTR/btnGroupTR/btnOkGO");
		SocialRun.BackHome(host);

		Run.Click(host, SocialRun.Home + "Button_MARKET_NORMAL", 20);
		string sell = Run.Dump(host, SocialRun.Market + "script_QuickSell");
		Run.Has(sell, "Gold NuggetX1");
		Run.Has(sell, "Label_Gold  \"500\"");
		gold = Account.Gold;
		Run.Click(host, SocialRun.Market + "script_QuickSell/Button_Sell", 20);
		Assert.Equal(gold + 500, Account.Gold);
		Assert.Equal(0, Run.Qty(Account, StandInSocialData.GoldNugget));
		SocialRun.BackHome(host);
	}

	// A diamond pack for money: the payment popup asks the billing, which refuses; nothing is given.
	[Fact]
	public void E_RealMoneyPurchaseIsRefusedEndToEnd()
	{
		Run.Click(host, SocialRun.Home + "Button_BM_SHOP", 20);
		Run.Click(host, SocialRun.Shop + "liveTabGO/Tab_DIA/toggle", 20);
		string cell = SocialRun.Cell2(SocialRun.Shop + "productScroll/ScrollRoot", 0);
		Run.Has(Run.Dump(host, cell), "Label_Price  \"4.99$\"");
		int dia = Account.Dia, checks = servers.GameRequestCount("P_Req_Billing_Check");
		Run.Click(host, cell + "/btnBuy");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Buy", 20);
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Purchases with money are not available.");
		Assert.Equal(checks + 1, servers.GameRequestCount("P_Req_Billing_Check"));
		Assert.Equal(0, servers.GameRequestCount("P_Req_Taiwan_Billing_Finish"));
		Assert.Equal(dia, Account.Dia);
		SocialRun.Answer(host, "Button_OK");
		SocialRun.BackHome(host);
	}

	// The level package button shows the package's level steps, with no receive button before the package is bought;
	// buying it is refused like any payment.
	[Fact]
	public void F_LevelPackageShowsItsStepsAndItsPurchaseIsRefused()
	{
		Run.Click(host, SocialRun.Top + "lvPackBtn", 30);
		string popup = SocialRun.Popups + "Popup_LvPackage/";
		string shown = Run.Dump(host, popup);
		Run.Has(shown, "Label_ProductName  \"Adventurer's Package\"");
		Run.Has(shown, "Label_Name  \"Diamond 300\"");
		Run.Has(shown, "Label_Name  \"Diamond 800\"");
		Run.HasNot(shown, "recieveBtn");
		int dia = Account.Dia;
		Run.Click(host, popup + "confirmGO/Button_Buy", 20);
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Purchases with money are not available.");
		Assert.Equal(dia, Account.Dia);
		SocialRun.Answer(host, "Button_OK");
		Run.Click(host, popup + "Button_Close");
		SocialRun.BackHome(host);
	}

	// A VIP good for diamonds (once a day), and the one a higher grade needs stays locked; the VIP benefits page through
	// each grade's daily rewards, with no arrow past the first and the last grade; a reward held shows its item's info
	// until it is let go.
	[Fact]
	public void G_VipGoodsSellForDiamondsOnceADay()
	{
		Run.Click(host, SocialRun.Home + "Button_BM_SHOP", 20);
		Run.Click(host, SocialRun.Shop + "liveTabGO/Tab_VIP/toggle", 20);
		string root = SocialRun.Shop + "productScroll/ScrollRoot";
		Run.Has(Run.Dump(host, SocialRun.Cell2(root, 1)), "Label_VIP  \"1\"");
		int dia = Account.Dia, potions = Run.Qty(Account, 1002);
		Run.Click(host, SocialRun.Cell2(root, 0) + "/btnBuy");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Buy", 20);
		Assert.Equal(dia - 100, Account.Dia);
		Assert.Equal(potions + 5, Run.Qty(Account, 1002));
		Run.Has(Run.Dump(host, SocialRun.Cell2(root, 0)), "Sprite_SoldOut");
		Run.Click(host, SocialRun.Shop + "vipInfoGO/Button_Benefit");
		Run.HasNot(Run.Dump(host, SocialRun.Shop + "benefitPopup"), "Button_Prev");
		Run.Click(host, SocialRun.Shop + "benefitPopup/rightBtn/Button_Next");
		Run.Has(Run.Dump(host, SocialRun.Shop + "benefitPopup/Slot1"), "Label_Qty  \"x1,000\"");
		Run.Press(host, "press", SocialRun.Shop + "benefitPopup/Slot2");
		Run.Has(Run.Dump(host, SocialRun.Popups + "UIItemInfo"), "Label_Name  \"Stamina Potion\"");
		Run.Press(host, "release", SocialRun.Shop + "benefitPopup/Slot2");
		Assert.False(ShellRun.IsShown(host, SocialRun.Popups + "UIItemInfo"));
		Run.Click(host, SocialRun.Shop + "benefitPopup/rightBtn/Button_Next");
		Run.HasNot(Run.Dump(host, SocialRun.Shop + "benefitPopup"), "Button_Next");
		Run.Click(host, SocialRun.Shop + "benefitPopup/Button_Close");
		SocialRun.BackHome(host);
	}

	// The stamina of the top bar bought with diamonds at the price of the day's first purchase, and a pouch of gold.
	[Fact]
	public void H_StaminaAndGoldRefillForDiamonds()
	{
		Run.Click(host, SocialRun.Top + "TopInfoRoot/Top_ESTAMINA");
		string popup = SocialRun.Popups + "UIPopup_UseDia/";
		string shown = Run.Dump(host, popup);
		Run.Has(shown, "Label_Dia  \"50\"");
		Run.Has(shown, "3 / 3");
		int dia = Account.Dia, stamina = Account.Stamina;
		Run.Click(host, popup + "Button_Exchange", 20);
		Assert.Equal(dia - 50, Account.Dia);
		Assert.Equal(stamina + 120, Account.Stamina);
		Assert.Equal(1, Account.Social.BuyStaminaCount);
		Run.Has(Run.Dump(host, SocialRun.Top + "TopInfoRoot/Top_EDIA"), "Label_Value  \"" + Account.Dia.ToString("N0") + "\"");
		SocialRun.BackHome(host);

		Run.Click(host, SocialRun.Home + "Button_BM_SHOP", 20);
		Run.Click(host, SocialRun.Shop + "liveTabGO/Tab_GOLD/toggle", 20);
		dia = Account.Dia;
		int gold = Account.Gold;
		Run.Click(host, SocialRun.Cell2(SocialRun.Shop + "productScroll/ScrollRoot", 0) + "/btnBuy");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Buy", 20);
		Assert.Equal(dia - 100, Account.Dia);
		Assert.Equal(gold + 20000, Account.Gold);
		SocialRun.BackHome(host);
	}

	// A coupon the server knows sends its reward by mail, once: the second try is refused as used, and a coupon of
	// the right length that the server does not know is refused.
	[Fact]
	public void I_CouponGivesItsRewardOnceAndAWrongOneIsRefused()
	{
		string option = SocialRun.Popups + "UI_Option_Popup/";
		Run.Click(host, SocialRun.Home + "Button_OPTION");
		Run.Click(host, option + "TabButtons/TabButton[1]");
		int mails = Account.Mails.Count;
		string[,] tries = { { "SUMMONERGIFT0001", "The coupon's reward has been sent to your mailbox." },
			{ "SUMMONERGIFT0001", "This coupon has been used already." }, { "ABCD1234EFGH5678", "This coupon is not valid." } };
		for (int i = 0; i < tries.GetLength(0); i++)
		{
			Run.Click(host, option + "Tabs/Tab_GameInfo/Button_Coupon");
			Run.Type(host, option + "SubPopups/CouponInput/Input_CouponNumber", tries[i, 0]);
			Run.Click(host, option + "SubPopups/CouponInput/Button_OK", 20);
			Run.Has(Run.Dump(host, "UI_PopupManager"), tries[i, 1]);
			SocialRun.Answer(host, "Button_OK");
			Assert.Equal(mails + 1, Account.Mails.Count);
		}
		SAppendItem reward = Account.Mails.Last().lstAppendItem.Single();
		Assert.Equal(StandInSocialData.Coupons["SUMMONERGIFT0001"], new[] { reward.iAdd_PID, reward.iAdd_Qty });
		Run.Click(host, option + "Button_Close");
		SocialRun.BackHome(host);
	}

	// Friends: the made-up player's proposal accepted, their stamina gift taken, another found and asked, who says
	// yes by the next refresh of the list.
	[Fact]
	public void J_FriendsAreMadeAndGiveStamina()
	{
		string cell = SocialRun.Friend + "_friendScroll/ScrollRoot/Cell[0]/";
		Run.Click(host, SocialRun.Home + "Button_FRIEND", 20);
		Run.Click(host, SocialRun.Friend + "Tabs/Tab_1", 20);
		Run.Has(Run.Dump(host, cell), "Rowan");
		Run.Click(host, cell + "_recvReqBtnGroup/Button_Accept", 20);
		Run.Click(host, SocialRun.Friend + "Tabs/Tab_0", 20);
		Run.Has(Run.Dump(host, cell), "Lv.22 Rowan");
		int stamina = Account.Stamina;
		Run.Click(host, cell + "_myFriendBtnGroup/_recvStaminaBtn", 20);
		Assert.Equal(stamina + StandInSocialGuilds.GiftStamina, Account.Stamina);

		Run.Click(host, SocialRun.Friend + "Tabs/Tab_3", 20);
		Run.Type(host, SocialRun.Friend + "_searchGO/_nameInput", "Isolde");
		Run.Click(host, SocialRun.Friend + "_searchGO/Button_Search", 20);
		Run.Has(Run.Dump(host, cell), "Lv.31 Isolde");
		Run.Click(host, cell + "_searchBtnGroup/Button_Request", 20);
		Assert.Single(Account.Social.ProposalsSent);
		Run.Click(host, SocialRun.Friend + "Tabs/Tab_0", 20);
		Run.Click(host, SocialRun.Friend + "_btnRefreshGO", 20);
		Run.Has(Run.Dump(host, SocialRun.Friend + "_friendScroll"), "Lv.31 Isolde");
		Assert.Equal(2, Account.Social.Friends.Count);
		SocialRun.BackHome(host);
	}

	// A free guild joined from the list, a donation of gold for guild points, and leaving it again.
	[Fact]
	public void K_GuildJoinedDonatedToAndLeft()
	{
		string joined = SocialRun.Guild + "script_Joined/";
		Run.Click(host, SocialRun.Home + "Button_GUILD", 20);
		string first = SocialRun.Guild + "script_JoinAble/script_Guild_List/Scroll_GuildList/ScrollRoot/Cell[0]/";
		Run.Has(Run.Dump(host, first), "Label_GuildName  \"Iron Wolves\"");
		Run.Click(host, first + "Button_Request", 20);
		Run.Has(Run.Dump(host, joined + "guild_Main"), "Label_GuildName  \"Iron Wolves\"");
		Assert.Equal(1L, Account.Social.GuildNo);

		int gold = Account.Gold;
		Run.Click(host, joined + "guild_Main/Button_Donation");
		Run.Click(host, joined + "guild_Donation/Button_Donation_0", 20);
		Assert.Equal(gold - 10000, Account.Gold);
		Assert.Equal(10, Account.Social.GuildCoin);
		SocialRun.Answer(host, "Button_OK");
		Run.Has(Run.Dump(host, joined + "guild_Main/Label_TodayContribution"), ": 10");
		Run.Click(host, joined + "guild_Donation/Button_Close");

		// The activity of the members, by the tab of donations: the donor first.
		Run.Click(host, joined + "guild_Main/Button_Setting");
		Run.Click(host, joined + "guild_Setting/Button_Activity", 20);
		Run.Click(host, joined + "guild_Activity/Tab_Donations");
		string activity = Run.Dump(host, joined + "guild_Activity/Scroll_MemberActivity");
		Run.Has(activity, "Label_Name  \"Brannoc\"");
		Assert.StartsWith("Label_Name  \"" + Nick + "\"", activity.Split('\n').First(l => l.Contains("Label_Name")).Trim());
		Run.Has(activity, "Label_Donation_Point  \"1 tries\"");
		Run.Back(host);
		Run.Back(host);

		Run.Click(host, joined + "guild_Main/Button_Out");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(0L, Account.Social.GuildNo);
		Run.Has(Run.Dump(host, SocialRun.Guild + "script_JoinAble"), "Iron Wolves");
		SocialRun.BackHome(host);
	}

	// A guild made for diamonds and gold: its first applicant accepted, made a sub-master, and a new notice set.
	[Fact]
	public void L_GuildMadeAndManaged()
	{
		string joined = SocialRun.Guild + "script_Joined/";
		Run.Click(host, SocialRun.Home + "Button_GUILD", 20);
		Run.Click(host, SocialRun.Guild + "script_JoinAble/Tab_1");
		Run.Type(host, SocialRun.Guild + "script_JoinAble/script_Guild_Create/Input_GuildName", "Wolfsbane");
		int gold = Account.Gold, dia = Account.Dia;
		Run.Click(host, SocialRun.Guild + "script_JoinAble/script_Guild_Create/Button_Create");
		SocialRun.Answer(host, "Button_Yes");
		Run.Has(Run.Dump(host, joined + "guild_Main"), "Label_GuildName  \"Wolfsbane\"");
		Assert.Equal(gold - StandInSocialGuilds.CreateGold, Account.Gold);
		Assert.Equal(dia - StandInSocialGuilds.CreateDia, Account.Dia);
		StandInGuild guild = Account.Social.OwnGuild;
		Assert.Equal(1, guild.Members.Find(m => m.UserNo == Account.UserNo).MemberType);

		// The applicant, accepted from the requests of the settings.
		Run.Click(host, joined + "guild_Main/Button_Setting");
		Run.Click(host, joined + "guild_Setting/Button_JoinRequest");
		string request = joined + "guild_JoinRequest/Scroll_Request/";
		string requests = Run.Dump(host, joined + "guild_JoinRequest");
		Run.Has(requests, StandInSocialGuilds.Applicant);
		string accept = requests.Split('\n').First(l => l.Contains("/Button_Accept")).Split(new[] { "@ " }, StringSplitOptions.None)[1].Trim();
		Run.Click(host, accept, 20);
		StandInGuildMember applicant = guild.Members.Find(m => m.Name == StandInSocialGuilds.Applicant);
		Assert.Equal(0, applicant.MemberType);

		// The member, made a sub-master from the member list.
		SocialRun.BackHome(host);
		Run.Click(host, SocialRun.Home + "Button_GUILD", 20);
		string members = joined + "guild_Main/_uiMainContents/Content_Members/_uiScrollPanel/ScrollRoot/";
		string list = Run.Dump(host, members);
		int index = list.Split('\n').Where(l => l.Contains("Label_Name  \"")).ToList().FindIndex(l => l.Contains(StandInSocialGuilds.Applicant));
		Run.Click(host, members + "Cell[" + index + "]/_uiToggle");
		Run.Click(host, members + "Cell[" + index + "]/_rootSelectedMenu/Button_AppointSub");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(4, applicant.MemberType);

		// A new notice, saved from the settings.
		Run.Click(host, joined + "guild_Main/Button_Setting");
		Run.Type(host, joined + "guild_Setting/Input_Notice", "Hunt together");
		Run.Click(host, joined + "guild_Setting/Button_Save", 20);
		Assert.Equal("Hunt together", guild.Notice);
		SocialRun.BackHome(host);
	}

	// A line in the world chat reaches the channel; a line in the guild chat reaches the guild. A friend match's
	// result that another player's client broadcasts (NetManager_CS, run here in this process) reaches the player it
	// names, and not the sender, whom it does not name.
	[Fact]
	public void M_ChatLinesReachTheWorldAndTheGuild()
	{
		Run.Click(host, SocialRun.Home + "Button_CHAT", 20);
		Run.Type(host, SocialRun.Chat + "InputChatText", "Hello world");
		Run.Wait(host, 20);
		Run.Has(Run.Dump(host, SocialRun.Chat + "_uiChatTextList"), Nick + "[-] Hello world");
		Run.Click(host, SocialRun.Chat + "_tabGuildChat/_uiToggle");
		Run.Type(host, SocialRun.Chat + "InputChatText", "Hello guild");
		Run.Wait(host, 20);
		string guild = Run.Dump(host, SocialRun.Chat + "_uiChatTextList");
		Run.Has(guild, "Hello guild");
		Assert.DoesNotContain("Hello world", guild);

		Run.Click(host, SocialRun.Chat + "_tabNormalChat/_uiToggle");
		Assert.Equal(0, BroadcastFromAnotherClient("Rowan won against " + Nick + "!"));
		Run.Wait(host, 20);
		Run.Has(Run.Dump(host, SocialRun.Chat + "_uiChatTextList"), "\nRowan won against " + Nick + "!");
		SocialRun.BackHome(host);
	}

	// A forbidden word is masked where it stands; the same letters elsewhere in the line stay.
	[Fact]
	public void M_ChatMasksOnlyTheForbiddenWord()
	{
		Run.Click(host, SocialRun.Home + "Button_CHAT", 20);
		Run.Type(host, SocialRun.Chat + "InputChatText", "Not a scam at all");
		Run.Wait(host, 20);
		Run.Has(Run.Dump(host, SocialRun.Chat + "_uiChatTextList"), Nick + "[-] Not a **** at all");
		SocialRun.BackHome(host);
	}

	// Logs a client of this process into the chat server and broadcasts the text as the friend match's result does
	// (Info_Chat.Send_Ntf_CS_ClientBroadcasting); returns the lines that reached its own world chat.
	int BroadcastFromAnotherClient(string text)
	{
		Environment.SetEnvironmentVariable("SRNET_SERVER_ADDR", "127.0.0.1");
		EngineHost.Reset();
		EngineHost.LogToConsole = false;
		EngineHost.RegisterScene("ChatBroadcast", 0, () => { new UnityEngine.GameObject("InGameManager"); });
		EngineHost.Start("ChatBroadcast");
		NetCS cs = null;
		try
		{
			DefAddr addr = Singleton<DefAddr>.instance;
			addr.SetAddr();
			addr.NET_CHAT_SERVER_PORT = servers.ChatPort;
			Info_Manager im = MonoSingleton<Info_Manager>.instance;
			if (im.User == null)
				im.Init();
			im.User.sUser.lUserNo = 999001;
			cs = MonoSingleton<NetCS>.instance;
			EngineHost.Step(1);
			Singleton<NetManager_CS>.instance.iChatChannelMax = 0;
			Singleton<NetManager_CS>.instance.Send_Req_CS_Login();
			Assert.True(StepUntil(() => Singleton<NetManager_CS>.instance.iChatChannelMax > 0), "no chat login");
			im.Chatting.Send_Ntf_CS_ClientBroadcasting(im.User.sUser.lUserNo, text);
			StepUntil(() => false, 1000);
			return im.Chatting.NormalChat.Count;
		}
		finally
		{
			if (cs != null)
				cs.NetDisconnect(false);
			EngineHost.Reset();
			Environment.SetEnvironmentVariable("SRNET_SERVER_ADDR", null);
		}
	}

	static bool StepUntil(Func<bool> done, int ms = 10000)
	{
		System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
		while (!done())
		{
			if (sw.ElapsedMilliseconds > ms)
				return false;
			EngineHost.Step(1);
			System.Threading.Thread.Sleep(2);
		}
		return true;
	}

	// The day's stamina refills cost more each time and stop at the grade's limit; a VIP good of a higher grade and
	// one sold out today are refused on the screen: no request, no diamonds spent.
	[Fact]
	public void N_RefillsAndVipGoodsStopAtTheirLimits()
	{
		string popup = SocialRun.Popups + "UIPopup_UseDia/";
		foreach (int price in new[] { 100, 150 })
		{
			Run.Click(host, SocialRun.Top + "TopInfoRoot/Top_ESTAMINA");
			Run.Has(Run.Dump(host, popup), "Label_Dia  \"" + price + "\"");
			int before = Account.Dia;
			Run.Click(host, popup + "Button_Exchange", 20);
			Assert.Equal(before - price, Account.Dia);
		}
		int dia = Account.Dia, refills = servers.GameRequestCount("P_Req_VIP");
		Run.Click(host, SocialRun.Top + "TopInfoRoot/Top_ESTAMINA");
		Run.Has(Run.Dump(host, popup), "0 / 3");
		Run.Click(host, popup + "Button_Exchange", 20);
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Needs VIP 1.");
		SocialRun.Answer(host, "Button_No");
		Assert.Equal(refills, servers.GameRequestCount("P_Req_VIP"));
		Assert.Equal(3, Account.Social.BuyStaminaCount);
		Run.Click(host, popup + "Button_Close");

		Run.Click(host, SocialRun.Home + "Button_BM_SHOP", 20);
		Run.Click(host, SocialRun.Shop + "liveTabGO/Tab_VIP/toggle", 20);
		string root = SocialRun.Shop + "productScroll/ScrollRoot";
		int buys = servers.GameRequestCount("P_Req_MainShop_Buy");
		Run.Click(host, SocialRun.Cell2(root, 1) + "/btnBuy");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Buy", 20);
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Needs VIP 1.");
		SocialRun.Answer(host, "Button_No");
		Run.Click(host, SocialRun.Shop + "paymentPopup/Button_Close");
		Run.Click(host, SocialRun.Cell2(root, 0) + "/btnBuy");
		Assert.Contains("is not active", Run.Dump(host, SocialRun.Shop + "paymentPopup/Button_Buy"));
		Assert.Equal(buys, servers.GameRequestCount("P_Req_MainShop_Buy"));
		Assert.Equal(dia, Account.Dia);
		SocialRun.BackHome(host);
	}

	// The guild made above has no points: its level-up is refused on the screen; a donation of more gold than the
	// user holds offers the gold shop instead; neither reaches the server.
	[Fact]
	public void O_GuildLevelUpAndDonationNeedWhatTheyCost()
	{
		string joined = SocialRun.Guild + "script_Joined/";
		Run.Click(host, SocialRun.Home + "Button_GUILD", 20);
		StandInGuild guild = Account.Social.OwnGuild;
		int levelups = servers.GameRequestCount("P_Req_Guild_Levelup"), donations = servers.GameRequestCount("P_Req_Guild_Donate");
		Run.Click(host, joined + "guild_Main/Button_GuildLevelUp");
		Run.Has(Run.Dump(host, joined + "guild_Levelup"), "Label_NeedGuildPoint  \"100\"");
		Run.Click(host, joined + "guild_Levelup/Button_LevelUp", 20);
		Assert.Equal(levelups, servers.GameRequestCount("P_Req_Guild_Levelup"));
		Assert.Equal(1, guild.Level);
		Run.Click(host, joined + "guild_Levelup/Button_Close");

		int gold = Account.Gold;
		Assert.True(gold < 500000);
		Run.Click(host, joined + "guild_Main/Button_Donation");
		Run.Click(host, joined + "guild_Donation/Button_Donation_3", 20);
		SocialRun.Answer(host, "Button_No");
		Assert.Equal(donations, servers.GameRequestCount("P_Req_Guild_Donate"));
		Assert.Equal(gold, Account.Gold);
		Run.Click(host, joined + "guild_Donation/Button_Close");
		SocialRun.BackHome(host);
	}

	// The guild journey of the guild made above: a point short of its first stage's cost, the master's opening is
	// refused and takes nothing; given the points, the master opens it (the points are spent), fights its battle,
	// and the guild's stage keeps the damage dealt: the result shows it and the stage's progress shows on the return.
	[Fact]
	public void P_GuildJourneyStageOpenedFoughtAndKeptForTheGuild()
	{
		string journey = SocialRun.Anchor + "Panels/Panel_GUILD_JOURNEY/";
		string stages = journey + "Dungeon/List/Scroll_Stages/ScrollRoot/Cell[0]";
		string result = SocialRun.Anchor + "ResultManager/Panel_DungeonResult/";
		StandInGuild guild = Account.Social.OwnGuild;
		lock (servers.Accounts.SyncRoot)
			guild.Donate = StandInGuildJourneyData.Costs[1] - 1;
		Run.Click(host, SocialRun.Home + "Button_GUILD_JOURNEY", 30);
		Run.Has(Run.Dump(host, journey + "Map/Dungeon_1"), "Label_Name  \"Goblin Warrens\"");
		Run.Click(host, journey + "Map/Dungeon_1", 30);
		Run.Has(Run.Dump(host, stages), "Label_State  \"Closed(Guild points 50)\"");
		Run.Click(host, journey + "Dungeon/List/Stage/Button_Enter");
		SocialRun.Answer(host, "Button_Yes");
		Run.Has(Run.Dump(host, "UI_PopupManager"), "Not enough dungeon points.");
		SocialRun.Answer(host, "Button_OK");
		Assert.Equal(StandInGuildJourneyData.Costs[1] - 1L, guild.Donate);
		Assert.False(guild.Journey.Stages.ContainsKey(1));

		lock (servers.Accounts.SyncRoot)
			guild.Donate = StandInGuildJourneyData.Costs[1];
		Run.Click(host, journey + "Dungeon/List/Stage/Button_Enter");
		SocialRun.Answer(host, "Button_Yes");
		Assert.Equal(0L, guild.Donate);
		Run.Has(Run.Dump(host, stages), "Label_State  \"Progress 0.00%\"");

		Run.Click(host, journey + "Dungeon/List/Stage/Button_Enter", 30);
		ModesRun.StartBattle(host);
		string panel = ModesRun.FightToResult(host, "Panel_DungeonResult");
		StandInGuildStage stage = guild.Journey.Stages[1];
		int damage = stage.Damage[Account.UserNo];
		Assert.True(damage > 0);
		Run.Has(panel, "Label_CurrScore  \"" + damage.ToString("N0", System.Globalization.CultureInfo.InvariantCulture) + "\"");
		Assert.Equal(1, stage.Tries[Account.UserNo]);
		Assert.Contains(stage.MonsterHp, hp => hp >= 0);

		host.Send("click " + result + "_Button_Home");
		host.WaitFor("[scene] SR_Lobby");
		Run.Wait(host, 30);
		string back = Run.Dump(host, stages);
		Run.Has(back, "Label_State  \"Progress ");
		Run.HasNot(back, "Progress 0.00%");
		Run.Has(Run.Dump(host, journey + "Dungeon/List/Stage/PlayerInfo"), "Label_MyTryCnt  \"1\"");
		SocialRun.BackHome(host);
	}
}
