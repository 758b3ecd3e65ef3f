/*
 * Fills a scroll panel with the recommended deck for heavenly island stages, raids or guild
 * dungeons, and hides itself for any other mode. Each cell is filled from lstDeck through
 * SetCellData.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_RecommendDeck : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]	private UIScrollPanel scrollPanel		= null;

	private List<SRNet.DeckSlot>	lstDeck		= new List<SRNet.DeckSlot>();


	private void Awake()
	{
		scrollPanel.InitScrollPanel( this );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		scrollPanel.OnClosePanel();
		scrollPanel = null;
	}

	/// <summary>
	/// Hiding also closes the scroll panel; showing leaves the panel for OpenRecommendDeck to fill.
	/// </summary>
	public override void SetActive(bool bActive)
	{
		if( bActive == false )
		{
			scrollPanel.OnClosePanel();
		}
		
		base.SetActive( bActive );
	}

	public void OpenRecommendDeck(Def.EGAME_MODE_TYPE mode, int iStagePID )
	{
		bool bOpen = false;
		
		switch(mode)
		{
			case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
				{
					Info_HeavenlyIsland islandInfo = MonoSingleton<Info_Manager>.instance.HeavenlyIsland;
					lstDeck = islandInfo.GetIslandRecommendDeck(iStagePID);
					bOpen = true;
				}
				break;
			case Def.EGAME_MODE_TYPE.RAID:
				{
					Info_Raid raidInfo = MonoSingleton<Info_Manager>.instance.Raid;
					lstDeck = raidInfo.lst_RecommendRaidDeck;
					bOpen = true;
				}
				break;
			case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
				{
					Info_GuildJourney journeyInfo = MonoSingleton<Info_Manager>.instance.GuildJourney;
					lstDeck = journeyInfo.lst_RecommendDeck;
					bOpen = true;
				}
				break;
			default:
				SetActive(false);
				break;
		}
		
		if( bOpen == true )
		{
			SetActive(true);
			
			if( lstDeck != null)
			{
				// Entries with a UID of zero or less are dropped before counting, and a null list
				// becomes empty, so the scroll gets zero cells.
				lstDeck.RemoveAll( (item) => { return (item.lUID <= 0 ); });
			}
			else
			{
				lstDeck = new List<SRNet.DeckSlot>();
			}
			
			scrollPanel.SetData( lstDeck.Count, -1, true );
		}
	}
	
	public void CloseRecommendDeck()
	{
		SetActive(false);
	}


	////////////////CardData//////////////////
	// UIScrollPanel의 Data갱신 처리시 Polymorphism처리시... 별 방법을 찾지 못해 딜리게이트 처리 및 뷰 쪽으로 구현위임
	// prefab에 대응되는 각 종 Card별 script에서의 SetData구현

	///////////////UI Control//////////////////
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		if( uiCell == null) return;
		
		UI_RecommendDeck_Icon item = uiCell as UI_RecommendDeck_Icon;
		// Cells beyond the list are left unchanged; any cell passed in is expected to be a
		// UI_RecommendDeck_Icon.
		if( lstDeck.Count > idxItem )
		{
			item.SetDeckIcon( lstDeck[idxItem] );
		}
	}
}
