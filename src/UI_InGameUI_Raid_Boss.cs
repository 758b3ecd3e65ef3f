/*
 * Boss-fight HUD panel that shows either the boss's name and attribute icon or, in guild dungeons,
 * the stage name, along with a damage or HP display and a buff icon list. Init hides both headers,
 * initializes the child parts and hides itself. SetBossInfo then picks the header by game mode and
 * shows the panel. Damage, HP and buff calls pass straight to the child components.
 */
using UnityEngine;

public class UI_InGameUI_Raid_Boss : CachingMonoBehaviour
{
    [SerializeField]
    private BossNameObj _bossName = new BossNameObj();

    [SerializeField]
    private UILabel Label_StageName = null;
    [SerializeField]
    private UILabel Label_LifeTime = null;

    [SerializeField]
    private UI_InGameUI_Raid_Boss_Damage _uiDamage = null;

    [SerializeField]
    private UI_InGameUI_Raid_Boss_BuffIconList _uiBuffIconList = null;

    /// <summary>
    /// The attribute last applied, starting at the enum's default value; a call with the same value
    /// as the current one returns early.
    /// </summary>
    private Def.E_ATTRIBUTE _currBossAttr;

    public void Init()
    {        
        _bossName.SetActive(false);
        Label_StageName.SetActive(false);
        
        _uiDamage.Init();
        _uiBuffIconList.Init();

        SetActive( false );
    }

    protected override void OnDestroy()
    {
        _bossName.Release();

        Label_StageName = null;
        Label_LifeTime = null;
        _uiDamage = null;
        _uiBuffIconList = null;
        base.OnDestroy();
    }

    public UILabel GetLimitTimeLabel()
    {
        return Label_LifeTime;
    }
    public void SetBossInfo()
    {
        Info_Manager infoMng = MonoSingleton<Info_Manager>.instance;

        // Guild dungeons show only the stage name and skip the summoner lookup.
        if( infoMng.Map.Check_GameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON, true) )
        {
            SetActive(true);
            _bossName.SetActive(false);
            Label_StageName.SetActive(true);
            Label_StageName.text = infoMng.GuildJourney.GetCurrDungeonStageName();            
            return;
        }

        Char charObj = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
        if(charObj == null )
        {
            return;
        }

        Info_Char.Master_Char masterData = charObj.Info.masterRef;
        if (masterData == null)
        {
            return;
        }

        SetActive(true);
        _bossName.SetActive(true);
        Label_StageName.SetActive(false);         

        Def.E_ATTRIBUTE bossAttr = masterData.CardType.AttrType;
        _bossName.Label_BossName.text = infoMng.String.GetString(masterData.Name);
        SetAttribute(bossAttr);
    }

    public void SetAttribute(Def.E_ATTRIBUTE attr)
    {
        // A repeated attribute is skipped, so the icon is not updated again.
        if (_currBossAttr == attr)
        {
            return;
        }
        
        _currBossAttr = attr;

        if (_currBossAttr != Def.E_ATTRIBUTE.None)
        {
            IconUtil.SetAttrIcon(_bossName.Sprite_Property, _currBossAttr);
        }
        else
        {
            // None clears the icon by removing the sprite name.
            _bossName.Sprite_Property.spriteName = null;
        }
    }


    public void AddDamage( int addDmg )
    {
        _uiDamage.AddDamage(addDmg);
    }

    public void SetHP( float hp )
    {
        _uiDamage.SetHP(hp);
    }

    public void AddBuff(bool bBuff, Info_Skill.Master_Skill skillData)
    {
        _uiBuffIconList.AddBuff( skillData);
    }

    public void StartBlink( bool bBuff, int iSkillPID )
    {
        _uiBuffIconList.StartBlink(iSkillPID);
    }

    public void DelBuff(bool bBuff, int iSkillPID)
    {
        _uiBuffIconList.DelBuff(iSkillPID);
    }

    /// <summary>
    /// Serializable so its three references are set together in the inspector; Release clears them
    /// when the panel is destroyed.
    /// </summary>
    [System.Serializable]
    private struct BossNameObj
    {
        public GameObject _root;
        public UISprite Sprite_Property;
        public UILabel Label_BossName;

        public void SetActive(bool bActive)
        {
            _root.SetActive(bActive);
        }

        public void Release()
        {
            _root = null;
            Sprite_Property = null;
            Label_BossName = null;
        }
    }


}
