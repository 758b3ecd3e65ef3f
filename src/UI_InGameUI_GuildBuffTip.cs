/*
 * Fills a tooltip list with the player's guild buffs. Init has the flexible list create its rows,
 * registering each one through onCreateBuffDesc. SetBuffList then fills as many rows as there are
 * buffs and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using SERVICE;
using InGame;
using UserInfo;
using Info_Command;
using Info_ServerData;
using NGUI;

public class UI_InGameUI_GuildBuffTip : UI_TooltipGuildBuffBase
{
	[SerializeField] FlexibleList2D _uiBuffList;
	
	List<UI_InGameUI_GuildBuffDesc> _lstBuffDesc = new List<UI_InGameUI_GuildBuffDesc>();

	protected override void OnDestroy ()
	{
		_uiBuffList = null;
		_lstBuffDesc.Clear();
		_lstBuffDesc = null;
		
		base.OnDestroy ();
	}
	public void Init()
	{
		_uiBuffList.Create(onCreateBuffDesc);
		
		SetBuffList();
	}
	void onCreateBuffDesc(int i, GameObject go)
	{
		var script = go.GetComponent<UI_InGameUI_GuildBuffDesc>();
		script.Init();
		_lstBuffDesc.Add(script);
	}
	void SetBuffList()
	{
		// The result of the base InitTooltip decides which description variant every row shows.
		bool bGuildUser = InitTooltip(null);
		
		List<Info_Guild.PlayerGuildBuff> myGuildBuffList = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildBuffList();
		
		int cntReal = myGuildBuffList == null ? 0 : myGuildBuffList.Count ;
		int cntMax = _lstBuffDesc.Count;		
		// With 3 buffs and 5 rows, rows 0 to 2 are filled and rows 3 and 4 are hidden; a null buff
		// list hides every row.
		int cnt = Mathf.Min(cntReal,cntMax);
		
		for(int i = 0; i < cnt; ++i)
		{
			_lstBuffDesc[i].SetBuffInfo(myGuildBuffList[i], bGuildUser);
		}
		for(int i = cnt; i < cntMax; ++i)
		{
			_lstBuffDesc[i].SetActive(false);
		}
	}
}
