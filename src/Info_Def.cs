using UnityEngine;

/// <summary>
/// Holds the shared tuning values loaded from Def_Table; VAL stays null until Data_Init runs and
/// again after Data_Release.
/// </summary>
public class Info_Def : InfoType
{
    private const string s_TableName = "Def_Table";

    public static DefVal VAL = null;

    /// <summary>
    /// Preload just runs the normal load, so VAL is ready before other tables that may read it.
    /// </summary>
    public override void Preload_Init()
    {
        Data_Init();
    }

    public override void Data_Init()
    {
        VAL = LoadFile<DefVal>(s_TableName);
    }

    public override void Data_Release()
    {
        VAL = null;
    }

    /// <summary>
    /// Field initialisers are defaults only; a field present in the table file replaces them when
    /// the object is deserialised.
    /// </summary>
    [System.Serializable]
    public class DefVal
    {
        [SerializeField]
        public ChatColor chatColor;

        [SerializeField]
        public ChatDef chatDef;

        [SerializeField]
        public InGameLimitTime inGameLimitTime;

        [SerializeField]
        public InGameSummonCost inGameSummonCost;

        [SerializeField]
        public InGameEndingSlow inGameEndingSlow;

        [SerializeField]
        public InGamePlayTimeScale inGamePlayTimeScale;

        [SerializeField]
        public InGameBuff inGameBuff;

        [SerializeField]
        public InGameSummonTraining inGameSummonTraining;

        [SerializeField]
        public InGameRankStarCalcTime inGameRankStarCalcTime;

        [SerializeField]
        public RecoveryCoefficient recoveryCoef;

        [System.Serializable]
        public class ChatNickColorSet
        {
            public readonly string myNick;
            public readonly string otherNick;
        }

        [System.Serializable]
        public class ChatColor
        {
            public readonly ChatNickColorSet normalUser;
            public readonly ChatNickColorSet guildUser;
            public readonly string eventUserNick;
            public readonly string eventType;
            public readonly string defAlarm;
            public readonly string warnAlarm;
        }

        [System.Serializable]
        public class ChatDef
        {
            /// <summary>
            /// Readonly fields can still be filled by the deserialiser, but code cannot change them
            /// at runtime.
            /// </summary>
            public readonly int maxInputChar = 50;        //채팅창에 입력 가능한 최대 문자 수
            public readonly float chatFloodLimitTime = 3.0f;   //채팅 도배 제한 시간(초)
        }

        [System.Serializable]
        public class InGameLimitTime
        {
            /// <summary>
            /// Times are in seconds; hurryUp must stay below each max limit, or the hurry-up effect
            /// starts at once.
            /// </summary>
            public readonly int maxDefault = 240;           //일반스테이지와 모의전투 기본 제한 시간(변경될수도 있으니 다른곳에는 입력하지 말 것)
            public readonly int maxSummonTraining = 60;     //전투훈련장 장소변경 전까지의 제한 시간
            public readonly int maxGuildDungeon = 120;          //길드던전 장소변경 전까지의 제한 시간
            public readonly int hurryUp = 20;               //Hurry Up 연출을 시작하는 제한 시간
        }

        [System.Serializable]
        public class InGameSummonCost
        {
            /// <summary>
            /// With the defaults, cost rises by 1 every 4 seconds, so 60 seconds gives 15 cost.
            /// </summary>
            public readonly float cycleTime = 4.0f;		//코스트 증가 싸이클
            public readonly int addCost = 1;               //싸이클당 증감되는 양
        }

        [System.Serializable]
        public class InGameEndingSlow
        {
            public readonly float startFactor = 0.07f;
            /// <summary>
            /// Ending slow starts at 0.07 of normal speed and speeds up at the given rate per
            /// second.
            /// </summary>
            public readonly float speed = 2.0f;			//2.0f = 초당 2배
        }

        [System.Serializable]
        public class InGamePlayTimeScale
        {
            public readonly float fBaseScale = 1.0f;
            public readonly float fFactor_x1 = 1.0f;   //1배속
            /// <summary>
            /// Factors multiply the base scale: with a base of 1.0, x2 runs at 1.2 and x3 at 1.56.
            /// </summary>
            public readonly float fFactor_x2 = 1.2f;   //2배속 : 1배보다 1.2배 빠름
            public readonly float fFactor_x3 = 1.56f;   //3배속 : 1배보다 1.56배 빠름
        }

        [System.Serializable]
        public class InGameBuff
        {
            public readonly float fBlinkStartTime = 2.0f;           //버프 만료시 버프아이콘 깜빡이는 시간
        }

        [System.Serializable]
        public class InGameSummonTraining
        {
            public readonly float fCharScaleMine = 1.0f;          //내 캐릭터들 크기(체험모드)
            public readonly float fCharScaleEnemy = 1.0f;          //적 캐릭터들 크기(체험모드)
        }

        [System.Serializable]
        public class InGameRankStarCalcTime
        {
            /// <summary>
            /// The 3-star limit must stay below the 2-star limit, or the 2-star band would be
            /// empty.
            /// </summary>
            public readonly int iLimitTimeStar3 = 90;      //3성을 받기 위한 조건. 시전 90초 이내
            public readonly int iLimitTimeStar2 = 150;     //2성을 받기 위한 조건. 시전 150초 이내
        }

        [System.Serializable]
        public class RecoveryCoefficient
        {
            public readonly float time = 10.0f;
            public readonly float HP = 1.0f;
            public readonly float MP = 1.0f;
        }
    }
}
