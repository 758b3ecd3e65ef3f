/*
 * Top-level guild panel that chooses between the joinable and joined child views from the stored
 * guild number and the player's member type. It forwards guild network replies to whichever child
 * handles them. Opening the panel sends a network request, while the active event and Refresh both
 * rebuild the view from stored guild info through SetGuildPanel. Awake initialises both child
 * views once.
 */
using UnityEngine;

public class UI_Guild_Manager : PanelBase
{
	public enum EGUILD_SCRIPT_TYPE : byte
	{
		JOINABLE,
		JOINED,
		END
	}

	[SerializeField]
	private UI_Guild_Joinable script_JoinAble;

	[SerializeField]
	private UI_Guild_Joined script_Joined;

	public UI_Guild_Joinable m_Guild_JoinAble => script_JoinAble;

	public UI_Guild_Joined m_Guild_Joined => script_Joined;

	protected override void Awake()
	{
		base.Awake();
		script_JoinAble.InitObject();
		m_Guild_Joined.InitObject();
	}

	protected override void OnDestroy()
	{
		script_JoinAble = null;
		script_Joined = null;
		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);
		// A guild number of 0 means the player has no guild, so the first page of the guild list
		// is requested instead of the player's own guild info.
		if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() == 0L)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_List(0);
		}
		else
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_My_Guild_Info();
		}
	}

	protected override void ActiveEvent()
	{
		SetGuildPanel();
	}

	public override void Refresh()
	{
		SetGuildPanel();
	}

	protected override void CloseEvent()
	{
		if (m_Guild_JoinAble.activeSelf)
		{
			m_Guild_JoinAble.SetActive(false);
		}
	}

	public override void ESCCloseEvent()
	{
		// The joined view gets the first chance to consume ESC. The panel closes itself only when
		// CloseEventCheck returns false.
		if (m_Guild_Joined.activeSelf)
		{
			if (!m_Guild_Joined.CloseEventCheck())
			{
				base.ESCCloseEvent();
			}
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	public void SetGuildPanel()
	{
		bool isOpen = false;
		if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() != 0L)
		{
			// Member types 0, 1 and 4 open the joined view, and 2 and 3 open the joinable view.
			// Any other value leaves both views as they are and hides the chat button.
			switch (MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType)
			{
			case 0:
			case 1:
			case 4:
				m_Guild_Joined.OpenJoinedTab();
				m_Guild_JoinAble.SetActive(false);
				isOpen = true;
				break;
			case 2:
			case 3:
				m_Guild_JoinAble.OpenJoinableTab();
				m_Guild_Joined.SetActive(false);
				break;
			}
		}
		else
		{
			m_Guild_JoinAble.OpenJoinableTab();
			m_Guild_Joined.SetActive(false);
		}
		MonoSingleton<PanelManager>.instance.SetChattingButtonShow(isOpen);
	}

	public void Recv_Rpy_Guild_List(SRNet.Rpy_Guild_List rpy)
	{
		m_Guild_Joined.SetActive(false);
		bool flag = true;
		// An empty reply, or one arriving while the joinable view is hidden or on another tab,
		// reopens the joinable view. Otherwise only the guild list scroll is refreshed at the
		// reply's page.
		if (rpy.lstGuild.Count > 0)
		{
			flag = (!m_Guild_JoinAble.activeSelf || m_Guild_JoinAble.mNowTab != UI_Guild_Joinable.EGUILD_JOINABLE_TAB.GUILD_LIST);
		}
		if (flag)
		{
			m_Guild_JoinAble.OpenJoinableTab();
		}
		else
		{
			m_Guild_JoinAble.mGuildList.SetGuildListScroll(rpy.iPage);
		}
	}

	public void Recv_Rpy_Guild_Search(SRNet.Rpy_Guild_Search rpy)
	{
		m_Guild_JoinAble.Recv_Rpy_Guild_Search(rpy);
	}

	public void Recv_Rpy_Guild_Manage(SRNet.Rpy_Guild_Manage rpy)
	{
		m_Guild_Joined.Recv_Rpy_Guild_Manage(rpy);
	}

	public void Recv_Rpy_Guild_Donate()
	{
		m_Guild_Joined.Recv_Rpy_Guild_Donate();
	}

	public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
	{
		m_Guild_Joined.Recv_Rpy_Guild_Levelup(bBecameMaxLevel);
	}

	public void Recv_Rpy_Guild_Activity_List()
	{
		m_Guild_Joined.Recv_Rpy_Guild_Activity_List();
	}

	public void Recv_Rpy_Guild_Log()
	{
		m_Guild_Joined.Recv_Rpy_Guild_Log();
	}
}
