using UnityEngine;
using System.Collections.Generic;

public class UI_Alarm : MonoBehaviour
{
    public enum EALARM_TPYE : byte
    {
        /// <summary>
        /// Values 1 to 13 are indexes shared with the server; values above NET_ALARM_MAX are set
        /// only on the client.
        /// </summary>
        EALARM_MISSION          =  1,
        EALARM_DAY_MISSION      =  2,
        EALARM_MAIL             =  3,
        EALARM_CHEST            =  4,
        EALARM_ATTENDANCE       =  5,
        EALARM_PVP              =  6,
        EALARM_FRIEND_STAMINA   =  7,
        EALARM_EVENT            =  8,
        EALARM_EXPLORE          =  9,
        EALARM_CHAOSTOWER       =  10,
        EALARM_FRIEND_ACCEPT    =  11,
        EALARM_NEW_USER_ATTENDANCE = 12,
        EALARM_RUOLETTE         = 13,
        NET_ALARM_MAX          = 19,

        EALARM_UNIT = 20,
        EALARM_TOPSCROLL = 21,
        EALARM_ACTIVETITY = 22,
		EALARM_SPELLBOOK = 23,
        EALARM_EVENT_OR_ATTENDANCE = 24,
        EALARM_FRIEND_ALL = 25,
        EALARM_LVPackage = 26, // 레벨업패키지 
        EALARM_DAY_MISSION_TIME = 27, // 일일 시간별 보상
        EALARM_ON_SUMMONCARD = 28, // 소환으로 추가된 카드 알림
        /// <summary>
        /// ETC instances are never put in dicAlarm; they are driven directly through
        /// SetAlarmPrefab.
        /// </summary>
        EALARM_ETC          = 200,
        /// <summary>
        /// Size of bAlarm; every value must stay below it and below 256, because the loops use byte
        /// counters.
        /// </summary>
        EALARM_END            = 201
    }

    /// <summary>
    /// Alarm flags by the lobby place that shows them. QUICK is the home quick menu, whose
    /// open/close list is the top scroll.
    /// </summary>
    public static class ERDTABLE
    {
        public const int QUICK = (int)EALARM_TPYE.EALARM_TOPSCROLL;
    }

    private UISprite Sprite_Alarm;

    private GameObject _goSprite_Alarm;
    public GameObject gAlarm = null;
    private Transform _trAlarm = null;

    public EALARM_TPYE eAlarmCheck; //위치에 상관하지 않고 알람의 갯수를 체크하여 띄우는 알람.
    [SerializeField]
    private float posX = 0;
    [SerializeField]
    private float posY = 0;

    //■Alarm 추가시 여기에 하나 추가해두면 됨.
    //현재는 게임 시작 시 서버에 체크. 통신을 해야하는 거는 여기와 서버에만 추가하면 됨. 통신 안해도 되는 캐릭터의 경우 Lobby와 UI_Friend(친구에서 받기 완료 시) 에서만
    private static bool[] bAlarm = new bool[(byte)EALARM_TPYE.EALARM_END];

    /// <summary>
    /// One live badge per type. A newer instance replaces an older one in InitAlarm.
    /// </summary>
    private static Dictionary<byte, UI_Alarm> dicAlarm = new Dictionary<byte, UI_Alarm>();


    void Awake()
    {
        // Reuses an existing child called "UIAlarm"; otherwise InitAlarm makes one from the
        // prefab.
        _trAlarm = this.transform.FindChild("UIAlarm");

        InitAlarm();
    }


    void OnDestroy()
    {
        DeleteAlarm();
    }

    public void InitAlarm()
    {
        if (_trAlarm == null)
        {
            createAlarmObj();
        }

        InitSprite();

        //■Alarm 추가시 여기 Delegate로 넘겨줄 List에 하나 추가해두면 됨.
        //이 방식으로 등록하면 AlarmCheck() 함수를 통해서 띄우기 가능. 만약 이미 같은 타입이 있다면 간섭이 되므로 주의.
        if (eAlarmCheck != EALARM_TPYE.EALARM_ETC)
        {
            if (!dicAlarm.ContainsKey((byte) eAlarmCheck))
            {
                dicAlarm.Add((byte) eAlarmCheck, this);
            }

            else
            {
                // DeleteAlarm on the old instance already removes the key, so the Add after it
                // does not throw.
                dicAlarm[(byte) eAlarmCheck].DeleteAlarm();
                dicAlarm.Add((byte) eAlarmCheck, this);
            }
			AlarmCheck();
        }
    }

    private void createAlarmObj()
    {
        GameObject go_UIAlarm = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/UIAlarm", true, false) as GameObject;

        gAlarm = GameObject.Instantiate(go_UIAlarm) as GameObject;
        gAlarm.name = "UIAlarm";

        _trAlarm = gAlarm.transform;
        _trAlarm.parent = this.transform;
        _trAlarm.localPosition = Vector3.zero;
        _trAlarm.localScale = Vector3.one;
        _trAlarm.localRotation = Quaternion.identity;

        gAlarm.SetActive(true);
    }

    private void InitSprite()
    {
        Sprite_Alarm = _trAlarm.FindChild("Sprite_Alram").GetComponent<UISprite>();
        _goSprite_Alarm = Sprite_Alarm.gameObject;
        _goSprite_Alarm.SetActive(false);
    }

    public void DeleteAlarm()
    {
        // Removes the key only while this instance still owns it, so a newer badge keeps getting
        // refreshes.
        if (dicAlarm.ContainsKey((byte) eAlarmCheck) && dicAlarm[(byte) eAlarmCheck] == this)
        {
            dicAlarm.Remove((byte) eAlarmCheck);
        }

        Destroy(gAlarm);
        gAlarm = null;
        _trAlarm = null;
        Sprite_Alarm = null;
        _goSprite_Alarm = null;
    }

    public void AlarmCheck()
    {
		SetAlarmPrefab(posX, posY, GetAlarm((byte) eAlarmCheck));
	}

    public void SetAlarmPrefab(float _px, float _py, bool _isOn)
    {
        if (_trAlarm != null)
        {
            _trAlarm.localPosition = new Vector3(_px, _py, 0.0f);
            _trAlarm.localScale = Vector3.one;

            _goSprite_Alarm.SetActive(_isOn);
        }
    }

    // 위치를 지정 하지 않거나
    public void SetAlarmPrefab(bool _isOn)
    {
        SetAlarmPrefab(this.posX, this.posY, _isOn);
    }
    public void SetAlarmDepth(int iDepth)
    {
        if (_trAlarm == null)
            return;

        Sprite_Alarm.depth = iDepth;
    }

    public bool GetAlarmState()
    {
        if (_goSprite_Alarm == null)
            return false;

        return _goSprite_Alarm.activeSelf;
    }

    public static void SetAlarm(int _iAlarmType, bool _bIsOn)
    {
        // Types at or above EALARM_END are logged and ignored. A negative value still fails with
        // an index error.
        if (bAlarm.Length > _iAlarmType)
        {
            bAlarm[_iAlarmType] = _bIsOn;
        }
        else
        {
            Debug.Log("잘못된 알람 타입을 입력하였습니다.");
        }
    }

    //알람 상태값을 받아옴.
    public static bool GetAlarm(int _iAlarmType)
    {
        if (bAlarm.Length > _iAlarmType)
        {
            return bAlarm[_iAlarmType];
        }
        else
        {
            Debug.Log("잘못된 알람 타입을 입력하였습니다.");
        }

        return false;
    }

    //해당 알람을 새로고침함.
    public static void RefreshAlarm(byte _iAlarmType)
    {
        if (dicAlarm.ContainsKey(_iAlarmType))
        {
            dicAlarm[_iAlarmType].AlarmCheck();
        }
    }

    //모든 알람을 새로고침함.
    public static void RefreshAllAlarm()
    {
        for (byte i = 0; i < (byte)EALARM_TPYE.EALARM_END; i++)
        {
            if (dicAlarm.ContainsKey(i))
                dicAlarm[i].AlarmCheck();
        }
    }

	public static bool IsOnUnitAlarm()
	{
        bool bReinforceAlarm = false; // 스토리 진행시 보상으로 등록시 팝업 안하고 해제만 일단.
        bool b = MonoSingleton<Info_Manager>.instance.Card.CheckUnitEquipItemAlarm(out bReinforceAlarm);
        if (bReinforceAlarm == true)
            LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE, 0);

        SetAlarm((int)EALARM_TPYE.EALARM_ON_SUMMONCARD, MonoSingleton<Info_Manager>.instance.Item.CheckAbleSummonCard());
        // The unit badge also lights when a summon card is available. EALARM_ON_SUMMONCARD must be
        // set first, as on the line above.
        SetAlarm((int)EALARM_TPYE.EALARM_UNIT, b || GetAlarm((byte)EALARM_TPYE.EALARM_ON_SUMMONCARD)    );
        return b;
	}

    public static void CheckLobbyButtonAlarm()
    {
        bool bInterrupt = true;

        // Must run before topScroll is read, because it sets both day mission flags.
        CheckDayMissionAlarm(); // 우선 순위에 친구 알림 보다 위로 올라가게 됨.

        // The == binds to the last GetAlarm only. With bInterrupt true it is the same as reading
        // that flag.
        bool topScroll = GetAlarm((int)EALARM_TPYE.EALARM_MISSION) ||
                            GetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION) ||
                            GetAlarm((int)EALARM_TPYE.EALARM_UNIT) ||
                            GetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION_TIME) == bInterrupt; // 시간별 미션 우선 띄어 줌.
        SetAlarm((int)EALARM_TPYE.EALARM_TOPSCROLL, topScroll);

        //친구 항목 체크시 친구 요청까지 체크된다.
        bool friend = GetAlarm((int)EALARM_TPYE.EALARM_FRIEND_STAMINA) ||
                           GetAlarm((int)EALARM_TPYE.EALARM_FRIEND_ACCEPT);

        SetAlarm((int)EALARM_TPYE.EALARM_FRIEND_ALL, friend);
        
        bool IsAlarmActivityBtn =   GetAlarm((int)EALARM_TPYE.EALARM_ATTENDANCE) || 
                          friend ||
                          GetAlarm((int)EALARM_TPYE.EALARM_RUOLETTE);

        SetAlarm((int)EALARM_TPYE.EALARM_EVENT_OR_ATTENDANCE, IsAlarmActivityBtn);

        CheckBMLvPackageAlarm();
    }
    /// <summary>
    /// 데일리 알람시 번들 캐릭 해주지 않는다. 지금 번들 캐릭 보내는 시간 차가 있어한다.
    /// </summary>
	static void CheckDayMissionAlarm()
	{
        // 스택 알람이 아니다. 한번 뜻다가 사라진다. - 그래서 EALARM_TPYE.EALARM_DAY_MISSION에서 알림을 키고 EALARM_TPYE.EALARM_DAY_MISSION_TIME OFF
        bool isEabled = GetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION);
        SetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION, GetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION));
        // The timed mission badge shows only while the plain day mission badge is off.
        SetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION_TIME, isEabled ? false : MonoSingleton<Info_Manager>.instance.Mission.CheckOnTimeMission());
	}

    public static void CheckBMLvPackageAlarm()
    {
        SetAlarm((int)EALARM_TPYE.EALARM_LVPackage, MonoSingleton<Info_Manager>.instance.Market.IsOnLvPackageReward());        
    }

    public static void CheckClientAlarm()
    {
        IsOnUnitAlarm();
		CheckLobbyButtonAlarm();
		CheckSpellBookAlarm();
        // Flags are set first; the refresh then pushes them to the badges that exist.
        RefreshAllAlarm();
    }

    public static void DeleteAllAlarm()
    {
        for (byte i = 0; i < (byte)EALARM_TPYE.EALARM_END; i++)
        {
            if (dicAlarm.ContainsKey(i))
            {
                dicAlarm[i].DeleteAlarm();
                dicAlarm.Remove(i);
            }
        }
    }

	static void CheckSpellBookAlarm()
	{
		CheckSpellBookSeal();
		if (bAlarm[(int)EALARM_TPYE.EALARM_SPELLBOOK] == true)
			return;
	}

	static void CheckSpellBookSeal()
	{
		// 마법지 제작을 우선 순위로 둔다.
		bAlarm[(int)EALARM_TPYE.EALARM_SPELLBOOK] = MonoSingleton<Info_Manager>.instance.Spell.CheckSpellBookSealEnable();
	}

    public static bool CheckRealTimeMission()
    {
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOGIN))
            return false;
        // No mission badge on the login scene, or while the mission panel is already open in the
        // lobby.
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) &&
           MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.MISSION))
            return false;

        bool bResult = bAlarm[(int)EALARM_TPYE.EALARM_MISSION];
        if (bResult == false)
            bResult = bAlarm[(int)EALARM_TPYE.EALARM_DAY_MISSION];

        return bResult;
    }
}
