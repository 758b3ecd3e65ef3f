/*
 * Supplies the text, images and colour shown on loading screens, drawn from a table loaded by
 * Data_Init and keyed by PID. GetLoadingText works out a game mode: 99 unless the scene being
 * moved to is the game scene, and the map's last game mode otherwise. It filters the table to rows
 * matching that mode and returns one of them at random. Rows hold only IDs. Their SLoadingText
 * methods resolve these into textures loaded by path through SR_Global, strings looked up through
 * Info_Manager's String table, and a background colour chosen by attribute.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class Info_LoadingText : InfoType
{
    private Dictionary<int, SLoadingText>	dicLoadingTextData = new Dictionary<int, SLoadingText>();

    #region Public Methods
    public Info_LoadingText() { }
    #endregion
    #region Private Methods
    public override void Data_Init()
    {
        // LoadingText Table
        Load_LoadingText_Table();
    }
    public override void Data_Release()
    {
        Util.DicDeleteAll<int, SLoadingText>(ref dicLoadingTextData);
    }
    /// <summary>
    /// Loading Table
    /// </summary>
    private void Load_LoadingText_Table()
    {
        string strPath = "Loading_Table";
		// Replaces the initial empty dictionary with the loaded table.
		dicLoadingTextData = LoadFile<Dictionary<int, SLoadingText>>(strPath);
    }
    /// <summary>
    /// LoadingTextInfo 정보 반환
    /// </summary>
    /// <param name="_iPID"></param>
    /// <returns></returns>
    private SLoadingText	GetLoadingTextInfo(int _iPID)
    {
        // Every field is pre-filled so a missing PID returns zeros and empty strings instead of
        // default nulls.
        SLoadingText sResult;
        sResult.iPID = 0;
        sResult.iCharImagePID = 0;
        sResult.iBackgroundImage_PID = 0;
        sResult.byGameMode_1 = 0;
        sResult.byGameMode_2 = 0;
        sResult.byGameMode_3 = 0;
        sResult.strDesID = string.Empty;
        sResult.strCharName = string.Empty;

        if (dicLoadingTextData.ContainsKey(_iPID))
        {
            dicLoadingTextData.TryGetValue(_iPID, out sResult);
        }
        else
        {
            Debug.LogWarning(string.Format("Warning : Info_LoadingText GetLoadingTextInfo Method failed, PID({0}) is incorrect value", _iPID));
        }

        return sResult;
    }

    private List<int>	GetLoadingTextKeyList_Type(byte byGameMode)
    {
        List<int>	lstTemp = new List<int>();

        // Collects the keys of every row that applies to the given mode, in dictionary enumeration
        // order.
        foreach (var pair in dicLoadingTextData)
        {
            byte byGame1 = pair.Value.byGameMode_1;
            byte byGame2 = pair.Value.byGameMode_2;
            byte byGame3 = pair.Value.byGameMode_3;

            // A first mode of 99 marks a row as valid for every mode. When the requested mode is
            // itself 99, rows with 99 in any slot also match.
            if(byGame1 == 99)               // 모두 출력대상
            {
                lstTemp.Add(pair.Key);
            }
            else if(byGameMode == byGame1)  // 1번 게임 모드와 일치
            {
                lstTemp.Add(pair.Key);
            }
            else if(byGame2 == byGameMode || byGame3 == byGameMode)	// 2, 3번 게임모드와 일치
            {
                lstTemp.Add(pair.Key);
            }
        }
        return lstTemp;
    }

    #endregion
    #region External Methods
    /// <summary>
    /// Loading Text 얻기
    /// </summary>
    /// <returns></returns>
    public SLoadingText GetLoadingText()
    {
        byte byGameMode = 99;
        // Only when moving into the game scene does the map's last game mode narrow the choice,
        // and anywhere else the value 99 is used.
        if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game)
        {
            byGameMode = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
        }


        // 타입에 맞는 테이블을 고른다.
        List<int> lstTemp = GetLoadingTextKeyList_Type(byGameMode);

        int count = lstTemp.Count;
        if (count > 0)
        {
            int key = 0;
            // 랜덤하게 인덱스를 결정한다
            if (count > 1)
            {
                // Reseeds from the current tick count before drawing. Range with int bounds
                // excludes count, so the index stays in range.
                UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
                int index = UnityEngine.Random.Range(0, count);

                key = lstTemp[index];
            }
            else
            {
                key = lstTemp[0];
            }

            return GetLoadingTextInfo(key);
        }

        // No matching row gives a default struct whose strings are null, unlike the empty strings
        // from GetLoadingTextInfo.
        return new SLoadingText();
    }
    #endregion
    #region customData
    [Serializable]
    public struct SLoadingText
    {
        public Int32 iPID;
        public Int32 iCharImagePID;
        public Int32 iBackgroundImage_PID;
        public byte byGameMode_1;
		public byte byGameMode_2;
		public byte byGameMode_3;

        public String strDesID;
        public String strCharName;

        public Texture2D	GetBackgroundImage()
        {
            // A PID of 0 means no image, so null is returned without loading.
            if (iBackgroundImage_PID == 0)
                return null;
            string strPath = "Icon/SummonerSelect";
            string resPath = String.Format("{0}/summoner_bg_{1}", strPath, iBackgroundImage_PID);
            var texture2D = SR_Global.Resource_Load_Texture2D(resPath);
            return texture2D;
        }
        public Texture2D	GetCharImage()
        {
            if (iCharImagePID == 0)
                return null;
            string strPath = "Icon/Char/FullBodyImage";
            string resPath = String.Format("{0}/{1}", strPath, iCharImagePID);
            var texture2D = SR_Global.Resource_Load_Texture2D(resPath);
            return texture2D;
        }
        public String		GetText()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(this.strDesID);
        }
        public string		GetCharNameText()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(this.strCharName);
        }
        public Color32		GetBackgroundColor()
        {
            Color32 colorBg = Color.white;
            // Reuses the background PID as an attribute value. Values outside the five cases keep
            // white.
            var ebattribute = (Def.E_ATTRIBUTE)(this.iBackgroundImage_PID);
            switch(ebattribute)
            {
            case Def.E_ATTRIBUTE.LIGHT:
                colorBg = new Color32(230, 215, 100, 255);
                break;
            case Def.E_ATTRIBUTE.DARK:
                colorBg = new Color32(220, 50, 160, 255);
                break;
            case Def.E_ATTRIBUTE.FIRE:
                colorBg = new Color32(180, 60, 60, 255);  
                break;
            case Def.E_ATTRIBUTE.TREE:
                colorBg = new Color32(125, 255, 114, 255);
                break;
            case Def.E_ATTRIBUTE.WATER:
                colorBg = new Color32(112, 112, 142, 255);
                break;
            }
            return colorBg;
        }
    };
    #endregion
}
