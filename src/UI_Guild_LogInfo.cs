/*
 * Builds the guild log list by cloning a hidden row prefab once for each entry group taken from
 * the guild info manager, and stacks the rows vertically inside a scroll view. CloseGuildLogTab
 * destroys those rows, so it only has something to remove after OpenGuildLogTab has filled the
 * view.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_LogInfo : CachingMonoBehaviour
{
	[SerializeField]
	private UIScrollView _Scroll_Log;

	[SerializeField]
	private UI_Guild_Log GuildLog_Prefab;

	private GameObject _goPrefab;

	/// <summary>
	/// Each inner list is passed whole to one row, so one row shows one group of log entries.
	/// </summary>
	private List<List<SRNet.SGuildLog>> lstLog = new List<List<SRNet.SGuildLog>>();

	protected override void OnDestroy()
	{
		_Scroll_Log = null;
		GuildLog_Prefab = null;
		_goPrefab = null;
		Util.ListDeleteAll(lstLog);
		base.OnDestroy();
	}

	public void OpenGuildLogTab()
	{
		SetActive(true);
		lstLog = MonoSingleton<Info_Manager>.instance.Guild.GetGuildLogList();
		SetLogScroll();
		_Scroll_Log.ResetPosition();
	}

	public void CloseGuildLogTab()
	{
		if (_Scroll_Log.transform.childCount != 0)
		{
			for (int i = 0; i < _Scroll_Log.transform.childCount; i++)
			{
				Object.Destroy(_Scroll_Log.transform.GetChild(i).gameObject);
			}
		}
		gameObject.SetActive(false);
	}

	private void SetLogScroll()
	{
		if (_goPrefab == null)
		{
			_goPrefab = GuildLog_Prefab.gameObject;
			_goPrefab.SetActive(false);
		}
		// num is the summed height of the rows placed so far. With heights 100 and 80, row 0 sits
		// at 0, row 1 at y -122 and row 2 at y -202.
		int num = 0;
		for (int i = 0; i < lstLog.Count; i++)
		{
			GameObject val = Object.Instantiate<GameObject>(_goPrefab);
			val.SetActive(true);
			UI_Guild_Log component = val.GetComponent<UI_Guild_Log>();
			component.SetLogObject(lstLog[i]);
			Transform transform = val.transform;
			transform.parent = _Scroll_Log.transform;
			transform.localScale = Vector3.one;
			if (i != 0)
			{
				transform.localPosition = new Vector3(0f, -(num + 22));
			}
			else
			{
				transform.localPosition = Vector3.zero;
			}
			num += (int)component.GetBoxSize().y;
		}
	}
}
