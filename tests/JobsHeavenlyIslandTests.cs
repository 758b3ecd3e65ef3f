using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

// Job 47 and the black market, from the home screen. A new user (level 1) gets the heavenly island's level toast; grown
// to level 45 (levels 1..44 take 20 * L experience each and one point more, Exp_User_Table) it opens the island the
// stand-in server holds open, with its boss, countdown and stages' stamina; the easy stage's battle (its stamina spent
// on the server) is won with the cards summoned by taps, its result shows the first clear's diamonds and each card's
// exp, the account holds them and the definite rewards, and the result leads back to the island in the lobby. A user
// grown to level 50 opens the black market for diamonds and buys one of its goods.
[Collection("EngineHost")]
public class JobsHeavenlyIslandTests
{
	const string Anchor = HostSession.Anchor;
	const string Home = Anchor + "Panels/Panel_HOME/Buttons/";
	const string Island = Anchor + "Panels/Panel_HEAVENLY_ISLAND/";
	const string Hand = Anchor + "UI_InGameUI_Manager/_goInGamePanelParent/Panel_InGameData/AlphaPanel/Bottom/CardList/Card_Unit";
	const string Result = Anchor + "ResultManager/Panel_DefaultResult/";
	readonly StandInServers servers;

	public JobsHeavenlyIslandTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	// A new user on a device of its own; after its first session (run) its experience is set on the server and it
	// signs in again.
	HostProcess Grown(string data, string nick, int exp, System.Action<HostProcess> first)
	{
		using (HostProcess host = HostSession.NewUserInLobby(data, nick))
		{
			Run.Wait(host, 30);
			first(host);
			host.DumpAndQuit(Home);
		}
		StandInAccount a = Run.Account(servers, nick);
		lock (servers.Accounts.SyncRoot)
		{
			a.Exp = exp;
			a.Dia = 1000;
		}
		HostProcess again = new HostProcess(data);
		again.WaitFor("[scene] SR_Lobby");
		Run.Wait(again, 30);
		return again;
	}

	[Fact]
	public void IslandOpensAtItsLevelAndItsWonBattleGivesTheRewards()
	{
		const string nick = "IslandUser";
		string data = HostSession.NewDataFolder();
		try
		{
			using (HostProcess host = Grown(data, nick, 19801,
				first => Run.Has(Run.Click(first, Home + "Button_HEAVENLY_ISLAND"), "Opens at level 45.")))
			{
				StandInAccount a = Run.Account(servers, nick);
				// The countdown shows from the panel's first second on.
				Run.Click(host, Home + "Button_HEAVENLY_ISLAND", 90);
				string panel = Run.Dump(host, Island);
				Run.Has(panel, "Label_Name  \"Storm Warden\"");
				Run.Has(panel, "Label_Stamina  \"Stamina 12\"");
				Assert.True(Regex.IsMatch(panel, "Label_ResetTime  \"[0-9]{2}:[0-9]{2}:[0-9]{2}\""), panel);

				int stamina = a.Stamina;
				Run.Click(host, Island + "Difficulty/Toggle_EASY", 5);
				Run.Click(host, Island + "Button_Deck", 20);
				ModesRun.StartBattle(host);
				host.WaitFor("[scene] SR_Game");
				Assert.Equal(stamina - StandInHeavenlyIslandData.Stamina[0], a.Stamina);

				int dia = a.Dia, potions = Run.Qty(a, StandInHeavenlyIslandData.Definite[0][0]);
				Run.Wait(host, 90);
				string won = null;
				for (int i = 0; i < 60 && won == null; i++)
				{
					if (i < 4)
						host.Send("click " + Hand);
					Run.Wait(host, i == 0 ? 5 : 150);
					if (i == 0)
					{
						host.Send("fast on");
						host.WaitFor("fast on");
					}
					string result = Run.Dump(host, Result);
					if (result.Contains("_Object_Win"))
						won = result;
					Assert.DoesNotContain("_Object_Lose", result);
				}
				host.Send("fast off");
				host.WaitFor("fast off");
				Assert.NotNull(won);
				Run.Has(won, "Tex_Item  texture=icon_item_1\n");
				Run.Has(won, "Label_Qty  \"" + StandInHeavenlyIslandData.FirstClearDia[0] + "\"");
				Run.Has(won, "Label_AddExp  \"EXP +" + StandInData.StageClearCardExp + "\"");
				Assert.Equal(dia + StandInHeavenlyIslandData.FirstClearDia[0], a.Dia);
				Assert.Equal(potions + StandInHeavenlyIslandData.Definite[0][1], Run.Qty(a, StandInHeavenlyIslandData.Definite[0][0]));
				Assert.Equal(new List<int> { StandInHeavenlyIslandData.StagePIDs[0] }, a.Island.ClearedRewards);

				host.Send("click " + Result + "_Button_Home");
				host.WaitFor("[scene] SR_Lobby");
				Run.Wait(host, 30);
				Run.Has(Run.Dump(host, Island), "Label_Name  \"Storm Warden\"");
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}

	[Fact]
	public void BlackMarketOpensAtLevel50AndSellsItsGoods()
	{
		const string nick = "DarkMarket";
		string data = HostSession.NewDataFolder();
		try
		{
			using (HostProcess host = Grown(data, nick, 24501, first => { }))
			{
				StandInAccount a = Run.Account(servers, nick);
				Run.Click(host, Home + "Button_MARKET_BLACK");
				SocialRun.Answer(host, "Button_Yes");
				Assert.Equal(1000 - StandInSocialData.OpenBlackMarketDia, a.Dia);

				Run.Click(host, Home + "Button_MARKET_BLACK", 20);
				List<SRNet.SMarket_Product> goods = a.Social.Markets[(byte)Info_Market.EMARKET_TYPE.BLACK];
				int d = goods.FindIndex(o => o.byCostType == (byte)Def.ENONE_ITEM_PID.DIA);
				int dia = a.Dia, qty = Run.Qty(a, goods[d].iProduct_PID);
				Run.Click(host, SocialRun.Cell2(SocialRun.Market + "_product_Scroll/ScrollRoot", d));
				Run.Click(host, SocialRun.Market + "script_ItemInfo/Button_Buy");
				SocialRun.Answer(host, "Button_Yes");
				Assert.Equal(dia - goods[d].iCost, a.Dia);
				Assert.Equal(qty + goods[d].iProductQty, Run.Qty(a, goods[d].iProduct_PID));
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}
}
