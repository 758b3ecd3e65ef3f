/*
 * Maps game events to sound resource pids and turns pids into loaded audio clips with a per-sound
 * volume ratio. Loading runs in two phases: Preload_Init reads the raw pid-to-path table and the
 * lobby BGM table, and Data_Init reads the battle BGM, UI and FX tables. Each category lookup
 * casts an enum, or for skills a computed number, to an int key and returns one or more pids from
 * that row. LoadAudioClip then resolves a pid through the raw table to a path under the Sound
 * folder and loads the clip. Lookups on a table that has not been loaded yet find nothing and
 * return false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Info_Sound : InfoType
{
    /// <summary>
    /// Result of LoadAudioClip. The clip stays null when the pid does not resolve, so callers test
    /// IsValid before playing it.
    /// </summary>
    public class Runtime_Audio
    {
        public AudioClip clip;
        /// <summary>
        /// Defaults to 1, so a sound with no table row leaves the requested volume unchanged.
        /// </summary>
        public float adjVolumeRatio = 1f;

        public bool IsValid()
        {
            return (clip != null);
        }

        /// <summary>
        /// Scales the requested volume by the table ratio. For example, 0.8 with a ratio of 0.5
        /// gives 0.4.
        /// </summary>
        public float GetAdjustVolume(float volume)
        {
            return volume * adjVolumeRatio;
        }
    }

    /*******************************************************************************
        Sound path table
    *******************************************************************************/
    [Serializable]
    class Master_SoundRaw
    {
        /// <summary>
        /// Row of the raw table. The pid is the dictionary key that the category tables point at,
        /// and the path is relative to the Sound folder.
        /// </summary>
        public int pid;
        public string path;
        public float adjVolumeRatio;
    }

    /// <summary>
    /// Every table file and clip path is built as base/name, so the raw table is read from
    /// Sound/Sound_Table.
    /// </summary>
    const string c_basePath = "Sound";

    const string c_fileRaw = "Sound_Table";
    const string c_fileBgmLobby = "SoundBGMLobby_Table";
    const string c_fileBgmBattle = "SoundBGMBattle_Table";
    const string c_fileUI = "SoundUI_Table";
    const string c_fileFXUnit = "SoundFXUnit_Table";
    const string c_fileFXEtc = "SoundFXEtc_Table";
    const string c_fileFXBattleHit = "SoundFXBattleHit_Table";
    const string c_fileFXBattleAtk = "SoundFXBattleAtk_Table";
    const string c_fileFXBattleSkill = "SoundFXBattleSkill_Table";
    const string c_fileFXBattleEffect = "SoundFXBattleEffect_Table";

    /// <summary>
    /// Keyed by pid. The category tables below store only pids, and turning a pid into a file path
    /// goes through this table.
    /// </summary>
    Dictionary<int, Master_SoundRaw> _dicSound = new Dictionary<int, Master_SoundRaw>();

    /// <summary>
    /// Category tables are keyed by the int value of their enum, so an enum value must match the
    /// index column of its table row.
    /// </summary>
    Dictionary<int, Master_SoundBGM> _dicBgmLobby = new Dictionary<int, Master_SoundBGM>();
    Dictionary<int, Master_SoundBGM> _dicBgmBattle = new Dictionary<int, Master_SoundBGM>();

    Dictionary<int, Master_SoundUI> _dicUI = new Dictionary<int, Master_SoundUI>();

    Dictionary<int, Master_SoundFxUnit> _dicFxUnit = new Dictionary<int, Master_SoundFxUnit>();
    Dictionary<int, Master_SoundFxEtc> _dicFxEtc = new Dictionary<int, Master_SoundFxEtc>();
    Dictionary<int, Master_SoundFxBattleHit> _dicFxBattleHit = new Dictionary<int, Master_SoundFxBattleHit>();
    Dictionary<int, Master_SoundFxBattleAtk> _dicFxBattleAtk = new Dictionary<int, Master_SoundFxBattleAtk>();
    Dictionary<int, Master_SoundFxBattleSkill> _dicFxBattleSkill = new Dictionary<int, Master_SoundFxBattleSkill>();
    Dictionary<int, Master_SoundFxBattleEffect> _dicFxBattleEffect = new Dictionary<int, Master_SoundFxBattleEffect>();

    /*******************************************************************************
        Init / Release
    *******************************************************************************/
    void loadBgmLobbyTable() {
        // RAW
        string filePath = string.Format("{0}/{1}", c_basePath, c_fileRaw);
        // The raw table loads in the early phase together with lobby BGM, so lobby music pids can
        // be resolved to clips before Data_Init has run.
        _dicSound = LoadFile<Dictionary<int, Master_SoundRaw>>(filePath);

        // BGM Lobby
        filePath = string.Format("{0}/{1}", c_basePath, c_fileBgmLobby);
        _dicBgmLobby = LoadFile<Dictionary<int, Master_SoundBGM>>(filePath);
    }

    /// <summary>
    /// Runs the early load phase. LoadAudioClip finds nothing until the _dicSound table read here
    /// is in place.
    /// </summary>
    public override void Preload_Init() {
        loadBgmLobbyTable();
    }

    /// <summary>
    /// Loads the remaining category tables. Until this runs, their fields hold the empty
    /// dictionaries from the field initializers, so every lookup on them returns false.
    /// </summary>
    public override void Data_Init() {
        // BGM · Battle
        string filePath = string.Format("{0}/{1}", c_basePath, c_fileBgmBattle);
        _dicBgmBattle = LoadFile<Dictionary<int, Master_SoundBGM>>(filePath);

        // UI
        filePath = string.Format("{0}/{1}", c_basePath, c_fileUI);
        _dicUI = LoadFile<Dictionary<int, Master_SoundUI>>(filePath);

        // Unit FX
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXUnit);
        _dicFxUnit = LoadFile<Dictionary<int, Master_SoundFxUnit>>(filePath);

        // Etc FX
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXEtc);
        _dicFxEtc = LoadFile<Dictionary<int, Master_SoundFxEtc>>(filePath);

        // Battle FX - Hit
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXBattleHit);
        _dicFxBattleHit = LoadFile<Dictionary<int, Master_SoundFxBattleHit>>(filePath);

        // Battle FX - Atk
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXBattleAtk);
        _dicFxBattleAtk = LoadFile<Dictionary<int, Master_SoundFxBattleAtk>>(filePath);

        // Battle FX - Skill
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXBattleSkill);
        _dicFxBattleSkill = LoadFile<Dictionary<int, Master_SoundFxBattleSkill>>(filePath);

        // Battle FX - Effect Sound
        filePath = string.Format("{0}/{1}", c_basePath, c_fileFXBattleEffect);
        _dicFxBattleEffect = LoadFile<Dictionary<int, Master_SoundFxBattleEffect>>(filePath);
    }

    /// <summary>
    /// Releases every table, including the two read in Preload_Init.
    /// </summary>
    public override void Data_Release() {
        // RAW
        Util.DicDeleteAll(ref _dicSound);

        // BGM
        Util.DicDeleteAll(ref _dicBgmLobby);
        Util.DicDeleteAll(ref _dicBgmBattle);

        // UI
        Util.DicDeleteAll(ref _dicUI);

        // FX
        Util.DicDeleteAll(ref _dicFxUnit);
        Util.DicDeleteAll(ref _dicFxEtc);
        Util.DicDeleteAll(ref _dicFxBattleHit);
        Util.DicDeleteAll(ref _dicFxBattleAtk);
        Util.DicDeleteAll(ref _dicFxBattleSkill);
        Util.DicDeleteAll(ref _dicFxBattleEffect);
    }

    /*******************************************************************************
        Load
    *******************************************************************************/
    bool GetSoundPath(int pid, out string path, out float adjVolumeRatio) {
        bool resultOk = false;

        path = string.Empty;
        adjVolumeRatio = 1f;

        Master_SoundRaw master;
        // A pid of 0 or less means no sound, so it fails without a lookup. On failure the path
        // stays empty and the ratio stays 1.
        if (pid > 0 && _dicSound.TryGetValue(pid, out master)) {
            resultOk = true;
            // A row whose path is p yields Sound/p, the same base folder used for the table files.
            path = string.Format("{0}/{1}", c_basePath, master.path);
            adjVolumeRatio = master.adjVolumeRatio;
        }
        return resultOk;
    }

    /// <summary>
    /// Always returns an object, even for an unknown pid. In that case the clip is null and the
    /// ratio is 1.
    /// </summary>
    public Runtime_Audio LoadAudioClip(int pid) {
        Runtime_Audio result = new Runtime_Audio();

        string path;
        // The out parameter writes the ratio straight into the result's field, so no copy step is
        // needed afterwards.
        if (GetSoundPath(pid, out path, out result.adjVolumeRatio)) {
            result.clip = SR_Global.Resource_Load_Audio(path);
        }
        return result;
    }

    /*******************************************************************************
        BGM - Lobby
    *******************************************************************************/
    [Serializable]
    class Master_SoundBGM {
        public int index;
        public int pid;
    }

    /// <summary>
    /// Values are the index keys of the lobby BGM table, counting from 0 for Login up to 10 for
    /// Shop.
    /// </summary>
    public enum E_BGM_LOBBY {
        Login,
        LobbyMain,
        MagicTraining,
        Adventure,
        Arena,
        SummonersWar,
        Daily,
        TestTower,
        Dungeon,
        Prologue,
        Shop,
    }

    /// <summary>
    /// Returns false and pid 0 when the lobby table has no row for the value.
    /// </summary>
    public bool GetBgmLobbySoundPID(E_BGM_LOBBY eType, out int pid) {
        pid = 0;

        Master_SoundBGM master;
        bool resultOk = _dicBgmLobby.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid = master.pid;
        }
        return resultOk;
    }

    /*******************************************************************************
        BGM - Battle
    *******************************************************************************/
    public enum E_BGM_BATTLE {
        Arena,
        SummonersWar,
        Daily,
        TestTower,
        Dungeon,
        InteldeTra,
        Ingame01,
        Ingame02,
        Ingame03,
    }

    public bool GetBgmBattleSoundPID(E_BGM_BATTLE eType, out int pid) {
        pid = 0;

        Master_SoundBGM master;
        bool resultOk = _dicBgmBattle.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid = master.pid;
        }
        return resultOk;
    }

    /*******************************************************************************
        UI
    *******************************************************************************/
    [Serializable]
    class Master_SoundUI {
        public int index;
        public int pid;
        /// <summary>
        /// Holds the int value of an E_UI_LOCAL_TYPE and is matched against it in GetUISounds.
        /// </summary>
        public int localType;
    }

    /// <summary>
    /// As stored in the localType column, 0 is DontUnload, 1 is LobbyOnly and 2 is IngameOnly.
    /// </summary>
    public enum E_UI_LOCAL_TYPE {
        DontUnload,

        LobbyOnly,
        IngameOnly,
    }

    /// <summary>
    /// Keys of the UI table, grouped in hundreds: basic controls from 0, popups from 100, equip
    /// from 200, shop from 300, item use from 400 and mode entry from 500.
    /// </summary>
    public enum E_UI {
        Click,
        Close,
        Back,
        BattleReady,
        Select,
        Check,
        Quick,
        Deck,
        Tab,
        Question,
        Image,
        PageMove,
        SlidePage,
        SlideSummoner,

        PopBigOpen = 100,
        PopBigClose,
        PopSmallOpen,
        PopSmallClose,
        ChatOpen,
        ChatClose,
        HelpOpen,
        HelpClose,
        FilterOpen,
        FilterClose,
        ToastOpen,

        CardEquip = 200,
        CardUnequip,
        MagicEquip,
        MagicUnequip,

        ShopGold = 300,
        ShopDia,

        UsePotion = 400,
        UseFood,

        EnterAdventure = 500,
        EnterArena,
        EnterChest,
        EnterExplore,
        EnterShop,
        EnterGuild,
    }

    /// <summary>
    /// Collects pids for one local type into the caller's list without adding duplicates, so
    /// several calls can share one list.
    /// </summary>
    // True when the table has any UI sound of that type.
    public bool GetUISounds(E_UI_LOCAL_TYPE localType, ref List<int> lstPID) {
        bool bFound = false;
        // Scans every row, since the table is keyed by UI event, not by local type. bFound is set
        // even when the pid was already in the list, so the result reflects the table rather than
        // what was added.
        foreach(KeyValuePair<int, Master_SoundUI> kvp in _dicUI) {
            if (kvp.Value.localType == (int)localType) {
                int pid = kvp.Value.pid;
                bFound = true;
                if (!lstPID.Contains(pid)) {
                    lstPID.Add(pid);
                }
            }
        }
        return bFound;
    }

    /*******************************************************************************
        UI - None Option
    *******************************************************************************/
    public bool GetUISoundPID(E_UI eType, out int pid) {
        pid = 0;
        
        // This lookup returns false for a null table instead of calling TryGetValue on it.
        if (_dicUI == null) {
            return false;
        }

        Master_SoundUI master;
        bool resultOk = _dicUI.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid = master.pid;
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Unit 
    *******************************************************************************/

    [Serializable]
    struct Master_SoundFxUnit {
        /// <summary>
        /// Two alternative pids for one unit sound. Either may be 0, which getRandomSelectPID
        /// treats as missing.
        /// </summary>
        public int index;
        public int pid_1;
        public int pid_2;
    };

    // _dicFxUnit의 index 참조
    public enum E_FX_UNIT {
        // Wings
        WingsDragon,
        WingsAngel,
        WingsVampire,
        WingsMetal,
        WingsAngelMetal,

        // Jet
        JetEingine = 100,

        // Cloak
        CloakWampish = 200,

        // Cry
        CryLion = 300,
        CryDragon,
        CryBeast,
        CryBear,
        CryAnimal,

        // Footstep
        FootstepSmall = 400,
        FootstepNormal,
        FootstepBig,
        FootstepArmor
    }

    /// <summary>
    /// Picks one of two alternatives. An efxFixedPID of 1 or 2 forces pid1 or pid2. With any other
    /// value, or if the forced pid is 0, it flips a coin when both pids are positive and otherwise
    /// takes the positive one. For example, (12, 0, 2) forces 0, falls through and returns 12. When
    /// both pids are 0 or less, it returns pid2.
    /// </summary>
    private int getRandomSelectPID(int pid1, int pid2, int efxFixedPID) {
        int result = 0;

        if (efxFixedPID > 0) {
            switch (efxFixedPID) {
                case 1: result = pid1; break;
                case 2: result = pid2; break;
            }
        }

        if (result == 0) {
            if (pid1 > 0 && pid2 > 0) {
                // Random.value lies in 0 to 1, so each pid is chosen about half the time.
                result = (UnityEngine.Random.value < 0.5f) ? pid1 : pid2;
            }
            else if (pid1 > 0) {
                result = pid1;
            }
            else {
                result = pid2;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns both raw columns. GetFxUnitSoundRandomPID reduces them to one pid.
    /// </summary>
    public bool GetFxUnitSoundPID(E_FX_UNIT eType, out int pid1, out int pid2) {
        pid1 = pid2 = 0;

        Master_SoundFxUnit master;
        bool resultOk = _dicFxUnit.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid1 = master.pid_1;
            pid2 = master.pid_2;
        }
        return resultOk;
    }

    /// <summary>
    /// Returns true whenever the row exists, even if the chosen pid comes out 0.
    /// </summary>
    public bool GetFxUnitSoundRandomPID(E_FX_UNIT eType, int efxFixedPID, out int pid) {
        pid = 0;
        int pid1, pid2;
        bool resultOk = GetFxUnitSoundPID(eType, out pid1, out pid2);
        if (resultOk) {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Etc 
    *******************************************************************************/
    public enum E_FX_ETC {
        /// <summary>
        /// Keys of the Etc FX table. From 1000 up, buff and status sounds come in blocks of ten,
        /// mostly with Load, LoadGlobal and TargetEfx at offsets 0, 1 and 2.
        /// </summary>
        None,
        InGame_Win,
        InGame_Lose,

        Chest_UnitCard = 100,
        BM_Result1,
        BM_Result10,
        
        Level_Up = 110,
        
        Reward_Default = 120,
        Reward_Mission,

        AtkPowerUp_Load = 1000,
        AtkPowerUp_LoadGlobal,
        AtkPowerUp_TargetEfx,

        DefPowerUp_Load = 1010,
        DefPowerUp_LoadGlobal,
        DefPowerUp_TargetEfx,

        MagicDefPowerUp_Load = 1020,
        MagicDefPowerUp_LoadGlobal,
        MagicDefPowerUp_TargetEfx,

        Aggro_Load = 1030,
        Aggro_LoadGlobal,
        Aggro_TargetEfx,

        Silence_Load = 1040,
        /// <summary>
        /// Skips offset 1, so Silence has no LoadGlobal key.
        /// </summary>
        Silence_TargetEfx = 1042,

        Heal_Load = 1050,
        Heal_LoadGlobal,
        Heal_TargetEfx,
    };

    [Serializable]
    class Master_SoundFxEtc {
        public int index;
        public int pid;
    }

    public bool GetFxEtcPID(E_FX_ETC eType, out int pid) {
        pid = 0;
        
        Master_SoundFxEtc master;
        bool resultOk = _dicFxEtc.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid = master.pid;
        }
        return resultOk;
    }

    /// <summary>
    /// Static, so it works without any loaded table. It returns true for the result and reward
    /// sounds (win, lose, chest, gacha results, level up and rewards) and false for every other
    /// value, including None and the buff sounds.
    /// </summary>
    public static bool IsFxEtcIgnoreTimeScale(E_FX_ETC eType) {
        bool resultOk = false;

        switch(eType) {
            case E_FX_ETC.Chest_UnitCard:
            case E_FX_ETC.BM_Result1:
            case E_FX_ETC.BM_Result10:
            case E_FX_ETC.InGame_Win:
            case E_FX_ETC.InGame_Lose:
            case E_FX_ETC.Level_Up:
            case E_FX_ETC.Reward_Default:
            case E_FX_ETC.Reward_Mission:
                resultOk = true;
                break;
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Battle - Hit
    *******************************************************************************/
    public enum E_FX_BATTLE_HIT {
        /// <summary>
        /// Keys of the hit table. Physical hits step by 20 from 100, magic elements step by 20 from
        /// 500, and each row holds two alternative pids.
        /// </summary>
        None,
        Avoid,

        // Shield
        Shield = 10,

        // Property Sword
        Ps_SwordBig = 100,
        Ps_SwordMid,

        // Property Blunt
        Ps_BluntBig = 120,
        Ps_BluntMid,
        Ps_BluntSmall,

        // Property Wood Blunt
        Ps_WoodBluntBig = 140,
        Ps_WoodBluntMid,

        // Property Covering
        Ps_Bow = 160,
        Ps_Gun = 180,
        Ps_Bomb = 200,
        Ps_Stone = 220,

        // Property Magic
        Mg_Flame = 500,
        Mg_Elec = 520,
        Mg_Ice = 540,
        Mg_Posion = 560,
        Mg_Bleeding = 580,
        Mg_Light = 600,
        Mg_Wind = 620,
        Mg_Water = 640,
    }

    [Serializable]
    class Master_SoundFxBattleHit {
        public int index;
        public int pid_1;
        public int pid_2;
    }

    /// <summary>
    /// Adds each positive pid that is not yet in the list and queues it on mgrEfx for loading when
    /// one is given. Pids already present are neither added nor queued again, so repeated calls on
    /// one list queue each pid once.
    /// </summary>
    public void GetFxBattleHitSounds(ref List<int> lstPID, SoundMgrEfx mgrEfx) {
        foreach(KeyValuePair<int, Master_SoundFxBattleEffect> kvp in _dicFxBattleEffect) {
            int pid = kvp.Value.pid;
            if (pid > 0 && !lstPID.Contains(pid)) {
                lstPID.Add(pid);

                if (mgrEfx != null) {
                    mgrEfx.EnqueueLocalLoading(pid);
                }
            }
        }
    }

    public bool GetFxBattleHitSoundPID(E_FX_BATTLE_HIT eType, out int pid1, out int pid2) {
        pid1 = pid2 = 0;

        Master_SoundFxBattleHit master;
        bool resultOk = _dicFxBattleHit.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid1 = master.pid_1;
            pid2 = master.pid_2;
        }
        return resultOk;
    }

    /// <summary>
    /// Returns true when the row exists, even if both of its pids are 0, so the chosen pid can
    /// still be 0.
    /// </summary>
    public bool GetFxBattleHitSoundRandomPID(E_FX_BATTLE_HIT eType, int efxFixedPID, out int pid) {
        pid = 0;
        int pid1, pid2;
        bool resultOk = GetFxBattleHitSoundPID(eType, out pid1, out pid2);
        if (resultOk) {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Battle - Atk
    *******************************************************************************/
    public enum E_FX_BATTLE_ATTACK {
        // Etc
        None,

        // Fist
        Fist_Swing = 1,
        Fist_Smash,
        Fist_MagicShoot,
        Fist_BombThrow,

        // Bomb_Base
        Bomb_Base = 20,
        Bomb_Throw,

        // SwordBig
        SwordBig_Chop = 100,
        SwordBig_Smash,
        SwordBig_UpperCut,
        SwordBig_Stab,
        SwordBig_Swing,

        // SwordMid
        SwordMid_Cut = 120,
        SwordMid_Swing,

        // SwordLong
        SwordLong_Swing = 140,

        // SwordShort
        SwordShort_Stab = 160,
        SwordShort_Swing,
        SwordShort_Throw,

        // SwordPair
        SwordPair_Stab = 180,
        SwordPair_Swing,

        // Ax
        Ax_Swing = 200,

        // Spear
        Spear_Swing = 220,
        Spear_Stab,

        // Blunt
        Blunt_Swing = 240,

        // Nail
        Nail_Swing = 260,

        // StickBig
        StickBig_Swing = 300,

        // StickLong
        StickLong_Swing = 320,

        // StickShort
        StickShort_Swing = 340,

        // Staff
        Staff_Swing = 400,

        // Wand
        Wand_Swing = 420,

        // Drill
        Drill_Swing = 500,
        Drill_Turn,
        Drill_Stab,

        // Gun
        Gun_Shoot = 600,

        // Cannon
        Cannon_Shoot = 620,

        // Bow
        Bow_Shoot = 660,

        // CrossBow
        CrossBow_Shoot = 680,

        // Fire
        Fire_Swing = 700,

        // Elec
        Elec_Base = 720,
        Elec_Swing,
    };

    [Serializable]
    class Master_SoundFxBattleAtk {
        public int index;
        public int pid_1;
        public int pid_2;
    }

    public bool GetFxBattleAtkSoundPID(E_FX_BATTLE_ATTACK eType, out int pid1, out int pid2) {
        pid1 = pid2 = 0;

        Master_SoundFxBattleAtk master;
        bool resultOk = _dicFxBattleAtk.TryGetValue((int)eType, out master);
        if (resultOk) {
            pid1 = master.pid_1;
            pid2 = master.pid_2;
        }
        return resultOk;
    }

    /// <summary>
    /// Returns true when the row exists, even if the chosen pid is 0.
    /// </summary>
    public bool GetFxBattleAtkSoundRandomPID(E_FX_BATTLE_ATTACK eType, int efxFixedPID, out int pid) {
        pid = 0;
        int pid1, pid2;
        bool resultOk = GetFxBattleAtkSoundPID(eType, out pid1, out pid2);
        if (resultOk) {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Battle - Skill
    *******************************************************************************/
    public enum E_FX_BATTLE_SKILL {
        None,
    }

    /// <summary>
    /// Selects which of the three skill-row columns is returned.
    /// </summary>
    public enum E_FX_BATTLE_SKILL_SUB {
        A,
        B,
        C,
    }

    [Serializable]
    class Master_SoundFxBattleSkill {
        public int index;
        public int pid_a;
        public int pid_b;
        public int pid_c;
    }

    /// <summary>
    /// The key combines unit and skill, so unit 1203 with skill 2 gives 120302. skillNo must stay
    /// below 100 to keep one unit's keys apart from the next unit's.
    /// </summary>
    private int calcFxBattleSkillSoundType(int unitPID, int skillNo) {
        return unitPID * 100 + skillNo;
    }

    public bool GetFxBattleSkillSoundPID(int unitPID, int skillNo, out int pidA, out int pidB, out int pidC) {
        bool resultOk = false;
        pidA = pidB = pidC = 0;

        // A skillNo of 0 or less never reaches the table, and the method returns false with all
        // pids 0.
        if (skillNo > 0) {
            int type = calcFxBattleSkillSoundType(unitPID, skillNo);

            Master_SoundFxBattleSkill master;
            resultOk = _dicFxBattleSkill.TryGetValue(type, out master);
            if (resultOk) {
                pidA = master.pid_a;
                pidB = master.pid_b;
                pidC = master.pid_c;
            }
        }
        return resultOk;
    }

    /// <summary>
    /// Same lookup as the overload above, but returns only the column chosen by eSubType.
    /// </summary>
    public bool GetFxBattleSkillSoundPID(int unitPID, int skillNo, E_FX_BATTLE_SKILL_SUB eSubType, out int pid) {
        bool resultOk = false;
        pid = 0;

        if (skillNo > 0) {
            int type = calcFxBattleSkillSoundType(unitPID, skillNo);

            Master_SoundFxBattleSkill master;
            resultOk = _dicFxBattleSkill.TryGetValue(type, out master);
            if (resultOk) {
                switch(eSubType) {
                    case E_FX_BATTLE_SKILL_SUB.A: pid = master.pid_a; break;
                    case E_FX_BATTLE_SKILL_SUB.B: pid = master.pid_b; break;
                    case E_FX_BATTLE_SKILL_SUB.C: pid = master.pid_c; break;
                }
            }
        }
        return resultOk;
    }

    /*******************************************************************************
        FX - Battle - Effect Sound
    *******************************************************************************/
    [Serializable]
    class Master_SoundFxBattleEffect {
        public int index;
        public int pid;
    }

    /// <summary>
    /// Success here means a positive pid, not just a found row. An id of 0 or less, a missing row,
    /// or a row with pid 0 all return false.
    /// </summary>
    public bool GetFxBattleEffectSoundPID(int idEffectSound, out int pid) {
        pid = 0;

        Master_SoundFxBattleEffect master;
        if (idEffectSound > 0 && _dicFxBattleEffect.TryGetValue(idEffectSound, out master)) {
            pid = master.pid;
        }
        return (pid > 0);
    }
}
