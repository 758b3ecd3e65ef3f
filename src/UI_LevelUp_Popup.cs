/*
 * Hosts seven level-up result panels (card enhance, card evolution, user level, arena rank, VIP,
 * spell evolution, spell enhance) and shows one at a time. OpenLevelUpPopup records the type,
 * hides the other panels, sets the title text and background height, places the title and effect
 * from that height, registers with UI_PopupManager, shows itself and plays the title effect. The
 * title label stays hidden until EndEffect is called. ClosePopup reads the recorded type to close
 * the matching panel. The data methods fill panels; only the card Open methods and
 * Recv_UserLevelUp open the popup from here.
 */
using ClientCommon;
using System.Collections.Generic;
using UnityEngine;

public class UI_LevelUp_Popup : PopupBase
{
    [SerializeField]
    private Transform _efxRoot;

    [SerializeField]
    private NcEffectEventCatcher _efxTitle;

    [SerializeField]
    private UILabel Label_Title;

    [SerializeField]
    private UISprite Sprite_Background;

    [SerializeField]
    private UI_LevelUp_Enhance_Popup _Enhance;

    [SerializeField]
    private UI_LevelUp_Evolution_Popup _Evolution;

    [SerializeField]
    private UI_LevelUp_User_Popup _User;

    [SerializeField]
    private UI_LevelUp_Rank_Popup _Rank;

    [SerializeField]
    private UI_LevelUp_VIP_Popup _VIP;

    [SerializeField]
    private UI_LevelUp_Spell_Evolution _SpellEvolution;

    [SerializeField]
    private UI_LevelUp_Spell_Enhance _SpellEnhance;

    /// <summary>
    /// Set by OpenLevelUpPopup and read by ClosePopup, so it names the panel that was last shown.
    /// </summary>
    private ELEVELUP_TYPE eNowType;

    /// <summary>
    /// END has no case in either switch below.
    /// </summary>
    public enum ELEVELUP_TYPE : byte
    {
        ENHANCE,
        USERUP,
        EVOLUTION,
        RANK,
        VIP,
        SPELL_EVOLUTION,
        SPELL_ENHANCE,
        END
    }

    private enum EPOPUP_SIZE
    {
        SMALL = 380,
        MIDDLE = 440,
        BIG = 480
    }

    /// <summary>
    /// Each panel is initialised once, then the popup hides itself and stays hidden until
    /// OpenLevelUpPopup activates it.
    /// </summary>
    private void Awake()
    {
        _Enhance.InitObject();
        _Evolution.InitObject();
        _User.InitObject();
        _Rank.InitObject();
        _VIP.InitObject();
        _SpellEvolution.InitObject();
        _SpellEnhance.InitObject();

        SetActive(false);
    }

    /// <summary>
    /// Clears every serialized reference before the base teardown runs.
    /// </summary>
    protected override void OnDestroy()
    {
        _efxRoot = null;
        _efxTitle = null;
        Label_Title = null;
        Sprite_Background = null;

        _Enhance = null;
        _Evolution = null;
        _User = null;
        _Rank = null;
        _VIP = null;
        _SpellEvolution = null;
        _SpellEnhance = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Turning the title effect off here means PlayEffect finds it inactive on the next open and
    /// switches it back on.
    /// </summary>
    private void OnDisable()
	{
		if (_efxTitle != null)
		{
			_efxTitle.SetActive(false);
		}
	}

	public void OpenLevelUpPopup(ELEVELUP_TYPE _type)
	{
		eNowType = _type;
		// Each case hides the other six panels but does not activate its own one. Both the
		// evolution cases set the title from the same string key.
		switch (eNowType)
		{
		case ELEVELUP_TYPE.USERUP:
			_Enhance.SetActive(false);
			_Evolution.SetActive(false);
			_Rank.SetActive(false);
			_VIP.SetActive(false);
			_SpellEvolution.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup19");
			Sprite_Background.SetDimensions(592, 328);
			break;
		case ELEVELUP_TYPE.ENHANCE:
			_Evolution.SetActive(false);
			_User.SetActive(false);
			_Rank.SetActive(false);
			_VIP.SetActive(false);
			_SpellEvolution.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup20");
			// A true result gives a 480-high background and false gives 440. The width is 592 in
			// every case.
			bool flag = _Enhance.CheckSkillIcon();
			if (!flag)
			{
				Sprite_Background.SetDimensions(592, 440);
			}
			else
			{
				Sprite_Background.SetDimensions(592, 480);
			}
			break;
		case ELEVELUP_TYPE.EVOLUTION:
			_Enhance.SetActive(false);
			_User.SetActive(false);
			_Rank.SetActive(false);
			_VIP.SetActive(false);
			_SpellEvolution.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup21");
			Sprite_Background.SetDimensions(592, 440);
			break;
		case ELEVELUP_TYPE.RANK:
			_Enhance.SetActive(false);
			_Evolution.SetActive(false);
			_User.SetActive(false);
			_VIP.SetActive(false);
			_SpellEvolution.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup67");
			Sprite_Background.SetDimensions(592, 328);
			break;
		case ELEVELUP_TYPE.VIP:
			_Enhance.SetActive(false);
			_Evolution.SetActive(false);
			_User.SetActive(false);
			_Rank.SetActive(false);
			_SpellEvolution.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup23");
			Sprite_Background.SetDimensions(592, 175);
			break;
		case ELEVELUP_TYPE.SPELL_EVOLUTION:
			_Enhance.SetActive(false);
			_Evolution.SetActive(false);
			_User.SetActive(false);
			_Rank.SetActive(false);
			_VIP.SetActive(false);
			_SpellEnhance.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Popup21");
			Sprite_Background.SetDimensions(592, 380);
			break;
		case ELEVELUP_TYPE.SPELL_ENHANCE:
			_Enhance.SetActive(false);
			_Evolution.SetActive(false);
			_User.SetActive(false);
			_Rank.SetActive(false);
			_VIP.SetActive(false);
			_SpellEvolution.SetActive(false);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "NetworkMsg332");
			Sprite_Background.SetDimensions(592, 440);
			break;
		}
		// Hidden until EndEffect runs, so the title text appears only once the effect reports its
		// end.
		Label_Title.enabled = false;
		// This must follow the SetDimensions call above, because SetPosition reads the new
		// background height.
		SetPosition();
		// The popup is registered with the manager before it becomes visible.
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		SetActive(true);
		PlayEffect();
	}

    private void PlayEffect()
    {
        // The effect is started first, then activated if its object is inactive, for example after
        // OnDisable.
        _efxTitle.PlayEffect();
        if(!_efxTitle.activeSelf)
        {
            _efxTitle.SetActive(true);
        }
    }

    public void EndEffect()
    {
        // This is the only place in this class that shows the title label again.
        Label_Title.enabled = true;
    }

    private void SetPosition()
    {
        // Uses integer division of the height. For example, 440 gives 220 - 50 + 46 = 216, and 175
        // gives 87 - 4 = 133.
        Vector3 position = new Vector3(0, (Sprite_Background.height / 2) - 50 + 46);

        Label_Title.cachedTransform.localPosition = position;
        // The title and the effect root share this position, so the effect plays over the title.
        _efxRoot.localPosition = position;
    }

    public override void ClosePopup()
    {
        // The base close runs first, then the panel chosen by eNowType closes its content.
        base.ClosePopup();

        switch(eNowType)
        {
            case ELEVELUP_TYPE.USERUP:
                _User.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.ENHANCE:
                    _Enhance.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.EVOLUTION:
                    _Evolution.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.RANK:
                    _Rank.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.VIP:
                    _VIP.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.SPELL_ENHANCE:
                    _SpellEnhance.CloseThisContent();
                    break;
            case ELEVELUP_TYPE.SPELL_EVOLUTION:
                    _SpellEvolution.CloseThisContent();
                    break;
        }
    }

    #region Card
	public void OpenCardEvolutionPopup()
	{
		OpenLevelUpPopup(ELEVELUP_TYPE.EVOLUTION);
	}

	/// <summary>
	/// This only fills the evolution panel. OpenCardEvolutionPopup shows it.
	/// </summary>
	public void SetCardEvolutionInfo(PlayerMyCharInfo myChar, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT)
	{
		_Evolution.SetEvolutionInfo(myChar, prevBattlerPower, prevSTR, prevAGI, prevINT);
	}

	public void OpenCardEnhancePopup()
	{
		OpenLevelUpPopup(ELEVELUP_TYPE.ENHANCE);
	}

	/// <summary>
	/// This passes the pre-enhance values and the refund list on to the enhance panel.
	/// OpenCardEnhancePopup shows it.
	/// </summary>
	public void SetCardEnhanceInfo(PlayerMyCharInfo myChar, byte byPrevEnhance, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT, List<SRNet.SItem> lstRefund)
	{
		_Enhance.SetEnhanceInfo(myChar, byPrevEnhance, prevBattlerPower, prevSTR, prevAGI, prevINT, lstRefund);
	}
	#endregion

	#region Spell
	/// <summary>
	/// Delegates to the spell panel. The popup does not open itself or set eNowType here.
	/// </summary>
	public void OpenSpellEvolutionPopup(PlayerSpellInfo mySpellInfo)
	{
		_SpellEvolution.OpenSpellEvolutionPopup(mySpellInfo);
	}

	public void OpenSpellBookEnhancePopup(PlayerSpellInfo mySpellInfo)
	{
		_SpellEnhance.SetSpellBookEnhance(mySpellInfo);
	}
	#endregion

	public void OpenRankUpPopup()
	{
		// Looks up an arena first-achieve reward from the user's iRankRewardDia value. The
		// returned reward and the out reward both go to the rank panel.
		Info_Reward info_Reward = MonoSingleton<Info_Manager>.instance.Reward;
		int score = MonoSingleton<Info_Manager>.instance.User.iRankRewardDia;
		Info_Reward.SArenaReward reward;
		Info_Reward.SArenaReward arenaReward = info_Reward.FindArenaFirstAchieve(score, out reward);
		_Rank.SetRankupInfo(arenaReward, reward);
	}

	public void Recv_VIP_Changed(byte byPrevVIP, byte byCurrVIP)
	{
		_VIP.SetVIPInfo(byPrevVIP, byCurrVIP);
	}

	public void Recv_UserLevelUp(UserLevelData prevLevelData, UserLevelData currLevelData)
	{
		// The panel is filled before the popup opens, so it has its data when it becomes visible.
		_User.SetLevelUp(prevLevelData, currLevelData);
		OpenLevelUpPopup(ELEVELUP_TYPE.USERUP);
		// ResultManager is told only in the SR_Game scene, after the popup is open, and only if an
		// instance exists.
		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			ResultManager instance = MonoSingleton<ResultManager>.instance;
			if (instance != null)
			{
				instance.Recv_UserLevelUp();
			}
		}
	}
}
