using SRNet;
using Xunit;

// Job 45 from the home screen, for a user at level 35 (the explore farms' level; levels 1..34 take 20 * L
// experience each, Exp_User_Table): a gold farm of one hour started on the first slot with a deck is kept on the
// stand-in server and shown on the excavation screen (600 gold an hour); once its time is over, a tap on the slot
// shows the reward, gives its gold and frees the slot.
[Collection("EngineHost")]
public class JobsExploreTests
{
	const string Panel = HostSession.Anchor + "Panels/Panel_EXPLORE/";
	const string Button = HostSession.Anchor + "Panels/Panel_HOME/Buttons/Button_EXPLORE";
	const string Slot0 = Panel + "_uiExploreDiscover/Excavation_SlotList/_slotPosList_0/Slot";
	readonly StandInServers servers;

	public JobsExploreTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	[Fact]
	public void FarmStartsOnTheServerAndGivesItsRewardWhenDone()
	{
		const string nick = "ExploreUser";
		string data = HostSession.NewDataFolder();
		try
		{
			using (HostProcess first = HostSession.NewUserInLobby(data, nick))
				first.DumpAndQuit(Button);
			StandInAccount a = Run.Account(servers, nick);
			lock (servers.Accounts.SyncRoot)
				a.Exp = 11901;
			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Lobby");
				Run.Wait(host, 30);

				Run.Click(host, Button, 30);
				Run.Click(host, Panel + "_uiExploreMain/Button_Discover", 20);
				Run.Click(host, Slot0, 20);
				Run.Click(host, Panel + "_uiExplorePopup/Explore_SelectType/Tab_0", 20);
				Run.Click(host, Panel + "_uiExplorePopup/Explore_SelectTime/Time_0", 30);
				Run.Click(host, HostSession.Anchor + "Panels/Panel_DECKSETTING/Button_AutoSetting", 20);
				Run.Click(host, HostSession.Anchor + "Panels/Panel_DECKSETTING/Button_Start", 40);

				SFarmUser farm;
				lock (servers.Accounts.SyncRoot)
				{
					Assert.Single(a.Farms);
					farm = a.Farms[0];
				}
				Assert.Equal(0, (int)farm.byExplore_FarmType);	// EFARM_TYPE.GOLD
				Assert.Equal(0, (int)farm.bySlotNum);
				Assert.NotEmpty(farm.lstFarmMatchChar);
				string screen = Run.Dump(host, Panel + "_uiExploreDiscover");
				Run.Has(screen, "Label_Speed  \"600/ h\"");

				// The farm's time is over on the server; the screen opened again shows its reward box.
				lock (servers.Accounts.SyncRoot)
				{
					farm.iFarmEndTime = (int)StandInServers.Now() - 10;
					a.Farms[0] = farm;
				}
				Run.Back(host, 20);
				Run.Back(host, 20);
				Run.Click(host, Button, 30);
				Run.Click(host, Panel + "_uiExploreMain/Button_Discover", 20);
				int gold;
				lock (servers.Accounts.SyncRoot)
					gold = a.Gold;
				Run.Click(host, Slot0, 60);
				Run.Has(Run.Dump(host, HostSession.Anchor + "Popup_List/UIRewardInfo_Popup"), "Label_Qty  \"X600\"");
				lock (servers.Accounts.SyncRoot)
				{
					Assert.Empty(a.Farms);
					Assert.Equal(gold + 600, a.Gold);
				}
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}
}
