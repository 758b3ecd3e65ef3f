/*
 * Menu of season entries inside the season panel, listed from the highest number down, with the
 * current seasonNumber highlighted.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class UI_SeasonMenu : CachingMonoBehaviour , IScrollCellDataLinker
{
    #region variable
    [SerializeField]
    UIScrollPanel scrollMenu;

    /// <summary>
    /// Every cell filled by SetCellData is appended, so reused cells may appear more than once; it
    /// is emptied only in CloseEvent.
    /// </summary>
    List<UI_Season> scrollCellList = new List<UI_Season>();
    #endregion

    #region Method
    public void Init()
    {
        scrollMenu.InitScrollPanel(this);
    }

    public void Destroy()
    {
        scrollMenu = null;
    }
    public void OpenRank(ERANK_TYPE rank, int seasonNum = 1)
    {
        // The parameters are not read; the row count comes from the store and is shared through
        // UI_SeasonManager.MaxSeasonNum.
        UI_SeasonManager.MaxSeasonNum = MonoSingleton<Info_Manager>.instance.Rank.GetMaxSeasonNum();

        scrollMenu.SetData(UI_SeasonManager.MaxSeasonNum, 0);
    }

    public void CloseEvent()
    {
        scrollCellList.Clear();
        scrollMenu.OnClosePanel();
        MonoSingleton<Info_Manager>.instance.Rank.ClearAllRankList();
    }


    #region ScrollLinker - Rank Cell Refresh
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Reverses the order: with MaxSeasonNum 5, row 0 is season 5 and row 4 is season 1.
        int convertedIdx = (UI_SeasonManager.MaxSeasonNum - idxItem);

        UI_Season _season = uiCell as UI_Season;

        string getStringLabel = MonoSingleton<Info_Manager>.instance.String.GetString("Arena50");
        string strLabel = string.Format(getStringLabel, convertedIdx);

        _season.SetSeasonData(strLabel, convertedIdx);
        scrollCellList.Add(_season);

        if(UI_SeasonManager.seasonNumber == convertedIdx)
        {
            _season.SetSelectedSprite(true);
        }
        else
        {
            _season.SetSelectedSprite(false);
        }
    }

    public void RefreshSelectedSprite()
    {
        // Walks every recorded cell and highlights only those whose menuIdx matches seasonNumber.
        for (int i = 0; i < scrollCellList.Count; i++)
        {
            if(UI_SeasonManager.seasonNumber == scrollCellList[i].menuIdx)
            {
                scrollCellList[i].SetSelectedSprite(true);
            }
            else
            {
                scrollCellList[i].SetSelectedSprite(false);
            }
        }

    }
    #endregion

    #endregion 
}
