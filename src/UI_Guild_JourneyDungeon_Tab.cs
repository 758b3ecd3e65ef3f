/*
 * Scroll cell that shows one stage of a guild dungeon as a tab: its name, a bar coloured by lock
 * state, and a status line. An opened stage shows progress computed from its monsters' remaining
 * HP. A locked stage shows a full bar and the guild participation cost. The dungeon list calls
 * SetTabData for each cell it fills.
 */
using UnityEngine;

public class UI_Guild_JourneyDungeon_Tab : UIScrollCell 
{
    //---------------------------------
    [SerializeField] Color                              _lockColor;
    [SerializeField] Color                              _unlockColor;
    [SerializeField] UI_Guild_JourneyDungeonList        _dungeon_List;
    [SerializeField] UIProgressBar                      Bar_Value;
    [SerializeField] UILabel                            Label_DungeonName;
    [SerializeField] UILabel                            Label_State;

    //---------------------------------
    int                                 iStagePID;
    Info_GuildJourney.RunTime_GuildDungeonStageData     _stageInfo;

    //------------------------------------------------------
    protected override void OnDestroy()	{
        Bar_Value			= null;
        Label_DungeonName	= null;
        Label_State			= null;
        _dungeon_List		= null;
        base.OnDestroy();	
    }

    // Event Func
    public void SetTabData(Info_GuildJourney.RunTime_GuildDungeonData runtimeDungeonInfo, int stagePID) {
        iStagePID			= stagePID;
        runtimeDungeonInfo.TryGetRunTimeStageData(iStagePID, out _stageInfo);

        // The bar's foreground colour switches between the serialized unlock and lock colours.
        bool isOpened				= _stageInfo.IsOpenedStage;

        Bar_Value.foregroundWidget.color	= isOpened ? _unlockColor : _lockColor;
        Label_DungeonName.text				= _stageInfo._masterStageData.GetStageName();
        if (isOpened) {
            // progress is handled as a 0 to 100 percentage. It is scaled by 0.01 for the bar and
            // printed with two decimals, so 37.5 gives a bar value of 0.375 and "37.50%".
            float cur						= _stageInfo._masterStageData.CalcCurMonsterSumHP(_stageInfo.netStageData.lst_MonsterHp);
            float progress					= _stageInfo._masterStageData.CalcStageProgress(cur);
            Bar_Value.value					= progress * 0.01f;
            Label_State.text				= string.Format("{0} {1:0.00}%", Info_Manager.instance.String.GetString("Guild_Dungeon28"), progress);
        }
        else {
            // A locked stage shows a full bar in the lock colour, and the participation cost is
            // printed with thousands separators.
            Bar_Value.value					= 1f;
            var strInstance					= Info_Manager.instance.String;
            Label_State.text				= string.Format("{0}({1} {2})", strInstance.GetString("Guild_Dungeon2"), strInstance.GetString("Guild23"), Util.ConvNumberToStringWithComma(_stageInfo._masterStageData.Cost_Guild_Participation));
        }
    }
}
