/*
 * Keeps global game settings and debug switches in a singleton that survives scene loads,
 * alongside static helpers. These compare floats within an epsilon, forward resource loads to
 * ResourceManager, dump loaded texture memory to the log, log formatted text by level and draw
 * random numbers. Awake sets the screen width ratio against a 1280-pixel-wide reference.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System.Linq;

public class SR_Global : MonoSingleton<SR_Global>
{
    public enum ELOGTYPE
    {
        NORMAL,
        WARNING,
        ERROR,
    }

    public const int iScreenWidth = 1280;
    public const int iScreenHeight = 720;

    /// <summary>
    /// Serialized, so the inspector value replaces the default of 20, and it can be read and
    /// replaced at runtime through the two accessors below.
    /// </summary>
    [SerializeField]
    float _cdnRespondWaitTimeSecMax = 20.0f;

    public bool bHide_UseSkillSommonCutIn = false;
    public bool bSkillOpenCount;                    // 스킬 오픈카운트 시간을 줄이는 모드.
    public bool bFreeUseSkillOption;                // 코스트와 스킬 쿨타임을 무시하고 스킬을 사용할 수 있는 옵션.
    public bool bUseMagicAccountSkill;              // Magic Account 마법진 스킬 사용.

    /// <summary>
    /// Stays 1 until Awake runs, then becomes 1280 divided by the actual screen width: 0.6667 on a
    /// 1920-wide screen and 2 on a 640-wide one.
    /// </summary>
    public static float fScreenWidthRatio = 1f;

    public static Vector2 vecMagicZone = new Vector2(250, 150);

    public static float fEpsilon = 0.00001f;

    // 두 Vector3의 X,Y,Z가 거의 일치하는지 리턴해 주는 함수.
    public static bool bIsEqualFloat(Vector3 vec1, Vector3 vec2, float Epsilon = 0.00001f)
    {
        return Vector3.Distance(vec1, vec2) <= Epsilon;
    }

    // 두 float 값이 일치하는지 리턴해 주는 함수.
    public static bool bIsEqualFloat(float fx, float fy)
    {
        return Mathf.Abs(fx - fy) <= SR_Global.fEpsilon;
    }

    protected override void Awake()
    {
        base.Awake();

        fScreenWidthRatio = 1280f / NGUITools.screenSize.x;

        // Keeps this object and its settings alive when a new scene loads.
        DontDestroyOnLoad(this);
    }

    public float GetCDNRespondWaitTimeSecMax()
    {
        return _cdnRespondWaitTimeSecMax;
    }

    public void SetCDNRespondWaitTimeSecMax(float timeMax)
    {
        _cdnRespondWaitTimeSecMax = timeMax;
    }

    // Prefab을 로드하여 리턴 해준다.
    public static Object Resource_Load_Prefab(string strResourceName, bool bShowLog = true, bool isInstantiate = false)
    {
        return MonoSingleton<ResourceManager>.instance.loadPrefab(strResourceName, bShowLog, isInstantiate);
    }

    // AUdio을 로드하여 리턴 해준다.
    public static AudioClip Resource_Load_Audio(string strResourceName)
    {
        return MonoSingleton<ResourceManager>.instance.loadAudio(strResourceName);
    }
    // Texture를 로드하여 리턴 해준다.
    public static Texture2D Resource_Load_Texture2D(string strResourceName)
    {
        return MonoSingleton<ResourceManager>.instance.loadTexture2D(strResourceName);
    }
    // txt파일을 로드하여 리턴 해준다.
    public static TextAsset Resource_LoadText(string strResourceName)
    {
        return MonoSingleton<ResourceManager>.instance.loadText(strResourceName);
    }

    public static void CheckRuntimeMemory()
    {
        // Collects every loaded Texture2D sorted by ascending runtime memory size and walks the
        // list from its end, so the largest texture is logged first as Size#1. Ranks come from the
        // list index, so skipped textures whose names start with "d_" still use up a rank. The
        // running total is shown in whole KB by integer division, and the builder is emptied after
        // each line so every texture is its own log entry.
        List<Object> listRes = Resources.FindObjectsOfTypeAll(typeof(Texture2D)).OrderBy((go) => { return Profiler.GetRuntimeMemorySize(go); }).ToList();

        StringBuilder strBuilder = new StringBuilder();

        int total = 0;
        for (int i = listRes.Count - 1; i >= 0; --i)
        {
            if (listRes[i].name.StartsWith("d_") == true && string.IsNullOrEmpty(listRes[i].name) == false)
                continue;

            total += Profiler.GetRuntimeMemorySize(listRes[i]);

            strBuilder.Append(typeof(Texture2D).ToString());
            strBuilder.Append(" Size#");
            strBuilder.Append(listRes.Count - i);
            strBuilder.Append(" : ");
            strBuilder.Append(listRes[i].name);
            strBuilder.Append(" / Instance ID : ");
            strBuilder.Append(listRes[i].GetInstanceID());
            strBuilder.Append(" / Mem : ");
            strBuilder.Append(Profiler.GetRuntimeMemorySize(listRes[i]).ToString());
            strBuilder.Append("B / Total : ");
            strBuilder.Append(total / 1024);
            strBuilder.Append("KB ");
            strBuilder.Append("\n");
            Debug.Log(strBuilder.ToString());
            strBuilder.Length = 0;
        }
    }

    /// <summary>
    /// The format string uses composite placeholders such as {0}; AppendFormat throws
    /// FormatException when a placeholder has no matching argument.
    /// </summary>
    public static void ConsoleLog(ELOGTYPE logType, string strFormat, params object[] objEvents)
    {
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.AppendFormat(strFormat, objEvents);

        if (logType == ELOGTYPE.NORMAL)
        {
            Debug.Log(strBuilder.ToString());
        }
        else if (logType == ELOGTYPE.WARNING)
        {
            Debug.LogWarning(strBuilder.ToString());
        }
        else if (logType == ELOGTYPE.ERROR)
        {
            Debug.LogError(strBuilder.ToString());
        }
    }

    public static int Rand(int start, int end)
    {
        // Unity's integer Random.Range leaves out its max, so Rand(1, 6) returns 1 to 6.
        return Random.Range(start, end + 1); // An integer between start and end inclusive.
    }

    public static int Rand(int count)
    {
        // Unity returns the min when min equals max, so Rand(0) yields 0.
        return Random.Range(0, count); // An integer between 0 and count-1 inclusive.
    }

    public static float Randf(float start, float end)
    {
        // Unity's float Random.Range includes both ends.
        return Random.Range(start, end);
    }
}
