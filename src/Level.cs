/*
 * Holds experience-table rows and turns a total experience value into a level, a progress ratio
 * and a display string. LevelData keeps one row's start and needed experience. Its static helpers
 * share the same level-1 adjustment. Info_Level<T> loads a dictionary of rows by level through
 * LoadFile and finds the row for an experience total by scanning start values. Info_UserLevel and
 * Info_CardLevel bind the generic type to the two row types and are created through
 * ScriptableObject.CreateInstance.
 */
using System.Collections.Generic;

[System.Serializable]
public class LevelData {
    public readonly int Level;
    public readonly int NeedExp;
    public readonly int StartExp;
    public readonly int EndExp;

    public LevelData() {
        Level = 0;
        NeedExp = 0;
        StartExp = 0;
        EndExp = 0;
    }

    public float GetExpRatio(int totalExp) {
        return CalcExpRatio(Level, totalExp, StartExp, NeedExp);
    }

    public float GetOffsetExpRatio(int offsetExp) {
        return CalcOffsetExpRatio(Level, offsetExp, NeedExp);
    }

    public string FormatExpString(int exp) {
        return FormatExpString(Level, exp, StartExp, NeedExp);
    }

    /// <summary>
    /// Converts total experience to experience within the level by subtracting the level's start.
    /// </summary>
    public static float CalcExpRatio(int level, int totalExp, int startExp, int needExp) {
        // 전체 경험치 - 레벨별 시작 경험치 = 레벨별 경험치
        return CalcOffsetExpRatio(level, totalExp - startExp, needExp);
    }

    public static float CalcOffsetExpRatio(int level, int offsetExp, int needExp) {
        float ratio = 0f;

        // Example at level 3 with need 50 and offset 24: the offset becomes 25, giving 0.5. At
        // level 1 the need becomes 49, giving 24/49. A need of 1 at level 1 drops to 0, so the
        // ratio is 1 and no division happens.
        if (needExp > 0 && offsetExp >= 0) {
            // 레벨 별 1 레벨 경험치는 0레벨이 되므로 +1
            if (level > 1)
                offsetExp++;
            // 2레벨경험치-1레벨경험치-1 = 1레벨시 다음 레벨업 경험치 -1
            else
                needExp--;

            // 현재 경험치 < 레벨업 경험치, 비율 = (현재경험치 - 레벨별 시작 경험치) / 레벨별 경험치
            ratio = offsetExp < needExp ? (float)offsetExp / (float)needExp : 1.0f; // 렙업이 되어 경험치가 0이거나 만땅일 경우는 1이 되도록
        }

        return ratio;
    }

    public static string FormatExpString(int level, int exp, int startExp, int needExp) {
        return FormatExpString(level, exp - startExp, needExp);
    }

    public static string FormatExpString(int level, int offsetExp, int needExp) {
        string str = string.Empty;

        // Returns an empty string when needExp is 0 or less. Unlike the ratio, a negative offset
        // is still formatted.
        if (needExp > 0) {
            // 레벨 별 1 레벨 경험치는 0레벨이 되므로 +1
            if (level > 1)
                offsetExp++;
            // 2레벨경험치-1레벨경험치-1 = 1레벨시 다음 레벨업 경험치 -1
            else
                needExp--;

            // Uses the same +1 or -1 adjustment as the ratio, so the text and the bar agree.
            str = string.Format("{0} / {1}", Util.ConvNumberToStringWithComma(offsetExp), Util.ConvNumberToStringWithComma(needExp));
        }

        return str;
    }
}

[System.Serializable]
public class UserLevelData : LevelData {
    public readonly int Max_Char_Level;
    public readonly int LevelUp_Bonus_Stamina;
    public readonly string LevelUp_Guide;

    public UserLevelData() {
        Max_Char_Level = 0;
        LevelUp_Bonus_Stamina = 0;
        LevelUp_Guide = string.Empty;
    }
}

public class Info_Level<T> : InfoType where T : LevelData {
    private Dictionary<int, T> _dicLevel = new Dictionary<int, T>();

    public Info_Level() {}

    public override void Data_Release()
    {
        Util.DicDeleteAll<int, T>(ref _dicLevel);
    }

    public void LoadTable(string filename) {
        _dicLevel = LoadFile<Dictionary<int, T>>(filename);
    }

    /// <summary>
    /// Keeps the last row whose StartExp does not exceed iExp and stops at the first larger one.
    /// This relies on rows being enumerated in ascending StartExp order, and it yields null for an
    /// empty table or for experience below the first row.
    /// </summary>
    private T TryGetLevelDataByExp(int iExp) {
        T data = null;
        // 현재 들어있는 숫자 보다 작은것을 찾아낸다.
        foreach (KeyValuePair<int, T> pair in _dicLevel) {
            if (iExp < pair.Value.StartExp) {
                break;
            }

            data = pair.Value;
        }

        return data;
    }

    public T TryGetLevelDataByExp(ref int iExp, int iMaxLevel) {
        T data = TryGetLevelDataByExp(iExp);

        // 레벨이 MaxLevel 도달해 있다면 경험치도 최대로 맞춰줌.
        T maxData;
        // Above the cap, returns the max-level row and clamps the caller's experience to that
        // row's start. If there is no row for the cap, the higher row is kept.
        if (data != null && data.Level > iMaxLevel && TryGetLevelDataByLevel(iMaxLevel, out maxData)) {
            data = maxData;
            iExp = data.StartExp;
        }

        return data;
    }

    public bool TryGetLevelDataByLevel(int iLevel, out T data) {
        return _dicLevel.TryGetValue(iLevel, out data);
    }

    public int GetStartExp(int iLevel) {
        T data;
        return (TryGetLevelDataByLevel(iLevel, out data)) ? data.StartExp : 0;
    }

    public int GetLevel(int iExp, int iMaxLevel) {
        T data = TryGetLevelDataByExp(iExp);
        // No matching row reports level 1.
        return (data == null) ? 1 : data.Level;
    }

    public float GetExpRatio(int iExp) {
        T data = TryGetLevelDataByExp(iExp);
        return (data == null) ? 0.0f : data.GetExpRatio(iExp);
    }
}

public class Info_UserLevel : Info_Level<UserLevelData> {
    public Info_UserLevel() { }
    public static Info_UserLevel Create() {
        // Built through CreateInstance, as Unity's ScriptableObject types require, rather than
        // with new.
        return UnityEngine.ScriptableObject.CreateInstance<Info_UserLevel>();
    }
}

public class Info_CardLevel : Info_Level<LevelData> {
    public Info_CardLevel() { }
    public static Info_CardLevel Create() {
        return UnityEngine.ScriptableObject.CreateInstance<Info_CardLevel>();
    }
}
