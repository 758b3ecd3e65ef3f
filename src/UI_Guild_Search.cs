/*
 * Guild search tab that sends the entered name as a search request and shows the returned guilds
 * in a scroll panel. The panel gets each cell's content by calling back into SetCellData, which
 * works because Start registers this class as the panel's data linker. Each reply passed to
 * SetSearchScroll replaces the stored result list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Search : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UILabel Label_GuildName;

	[SerializeField]
	private UIInput Input_GuildName;

	[SerializeField]
	private UIScrollPanel Scroll_SearchResult;

	[SerializeField]
	private UI_Guild_ListItem Result_Prefab;

	private GameObject _goPrefab;

	private List<SRNet.SGuild> lstSearchResult = new List<SRNet.SGuild>();

	protected override void OnDestroy()
	{
		Label_GuildName = null;
		Input_GuildName = null;
		Scroll_SearchResult = null;
		Result_Prefab = null;
		_goPrefab = null;
		Util.ListDeleteAll(lstSearchResult);
		base.OnDestroy();
	}

	private void Start()
	{
		Scroll_SearchResult.InitScrollPanel(this);
	}

	public void OpenGuildSearchTab()
	{
		Input_GuildName.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Guild12");
		SetActive(true);
	}

	public void OnSearch()
	{
		// Empty names are never sent. The text is read from Label_GuildName, not from
		// Input_GuildName.
		if (Label_GuildName.text.Length != 0)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Search(Label_GuildName.text);
		}
	}

	public void SetSearchScroll(List<SRNet.SGuild> _lstSearchResult)
	{
		if (_goPrefab == null)
		{
			_goPrefab = Result_Prefab.gameObject;
			_goPrefab.SetActive(false);
		}
		lstSearchResult = _lstSearchResult;
		// An empty result reopens the tab and shows a message box, and SetData still runs with a
		// count of 0.
		if (lstSearchResult.Count == 0)
		{
			OpenGuildSearchTab();
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild15", null);
		}
		Scroll_SearchResult.SetData(lstSearchResult.Count, 0, false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_ListItem uI_Guild_ListItem = uiCell as UI_Guild_ListItem;
		// The cast and bounds check skip cells of another type and indexes beyond the current
		// result list.
		if (uI_Guild_ListItem != null && lstSearchResult.Count > idxItem)
		{
			uI_Guild_ListItem.SetGuildListItem(lstSearchResult[idxItem]);
		}
	}
}
