/*
 * One map button for a guild dungeon. CheckOpened shows the dungeon's name and turns the opened
 * effect on when the dungeon has an opened stage. A click passes the button's type and PID to
 * UI_Guild_Journey.StartJourney.
 */
using GameDefine;
using UnityEngine;

// JourneyOpen 몬스터 버튼.
public class UI_Guild_JourneyButton : CachingMonoBehaviour
{
    [SerializeField]
    private Def.EGUILD_JOURNEY_TYPE _type;
    [SerializeField]
    private GameObject _efxOpened;
    [SerializeField]
    private UILabel _label_Name;

    [SerializeField]
    private int _pid = 1;
    protected override void OnDestroy()
    {
        _efxOpened = null;
        _label_Name = null;

        base.OnDestroy();
    }
    public void CheckOpened()
    {
        bool bActive = false;
        string dungeonName = string.Empty;

        Info_GuildJourney.RunTime_GuildDungeonData data = null;
        // With no runtime data for _pid, the name stays blank and the effect is turned off.
        if (MonoSingleton<Info_Manager>.instance.GuildJourney.TryGetRunTimeGuildDungeonData(_pid, out data))
        {
            bActive = data.IsHaveOpenedStage();

            dungeonName = data._masterDungeon.GetDungeonName();
        }

        _label_Name.text = dungeonName;
        SetOpenedEfx(bActive);
    }
    public void SetOpenedEfx(bool bActive)
    {
        _efxOpened.SetActive(bActive);
    }

    public void OnClickStartJourney()
    {
        UI_Guild_Journey.StartJourney(_type, _pid);
    }
}
