/*
 * Resolves string keys into display text through tables loaded from a "Taiwan" subfolder, fills UI
 * labels with the result, and screens or masks forbidden words and characters in player input.
 * Preload_Init or InitForPermission loads only the main table and publishes the instance through
 * s_This for the static helpers. Recv_Rpy_Login reloads the main table and adds the dialog, event
 * and forbidden tables, so the dialog, event and word-check methods depend on that reply having
 * arrived. Data_Release empties every table and clears s_This, after which the static helpers echo
 * the key back.
 */
using UnityEngine;
using System.Collections.Generic;
using SRDef;
using SRNet;
using System;
using System.Text;
using DG.Tweening;

public class Info_String : InfoType {

	[System.Serializable]
	public class Master_Language{
		public SystemLanguage sysLangType;
	}
	
	private const string c_Taiwan = "Taiwan";
	
	private const string c_TableName	= "String_Table";
	private const string c_DialogTableName	= "DialogString_Table";
	private const string c_EventTableName	= "Event_String_Table";
	
	private const string c_ForbiddenUnitCodeBlockTableName	= "Forbidden_UnicodeBlock";

	private const char c_SplitChar = ' ';
	private const char c_ReplaceChar = '*';

	public enum LANGUAGE {
		KOREAN = 0,
		ENGLISH,
		JAPANESE,
		CN_Hant,	// 중국어 번체
		ES,	// 스페인어
		ID,	// 인도네시아어
		PT_BR,	// 포르투갈어
	}

	/// <summary>
	/// Main key-to-text table. GetDicData returns the key itself when it is absent, so a missing
	/// entry shows the raw key on screen.
	/// </summary>
	[SerializeField]
	Dictionary<string, string> DicStringData;

	Dictionary<int, string> dicDialogString;
	Dictionary<int, string> dicEventString;
	/// <summary>
	/// Forbidden word tables keyed by an integer that the check loops walk. The chat table serves
	/// both whole-word checks and substring masking, while the character table serves substring
	/// checks on names.
	/// </summary>
	Dictionary<int, List<string>> dicForbiddenChatWord;
	Dictionary<int, List<string>> dicForbiddenCharWord;

	/// <summary>
	/// Code point ranges that IsContainedForbiddenUnicodeBlock_Char rejects.
	/// </summary>
	List<ForbiddenUnitCodeBlock> _lstForbiddenUnitCodeBlock;

	[System.Serializable]
	public class ForbiddenUnitCodeBlock {
		[SerializeField]
		private readonly int rangeMin;
		[SerializeField]
		private readonly int rangeMax;

		/// <summary>
		/// Both bounds are inclusive, so a code equal to rangeMin or rangeMax counts as inside.
		/// </summary>
		public bool IsBlockIn(int code) {
			return code >= this.rangeMin && code <= this.rangeMax;
		}
	}
	
	/// <summary>
	/// Instance used by the static helpers. It is set by Preload_Init and InitForPermission and
	/// cleared by Data_Release, so the most recently initialized instance wins.
	/// </summary>
	private static Info_String s_This = null;

	/// <summary>
	/// Fills the main table from the given permission table and publishes this instance, so the
	/// static helpers can resolve keys without Preload_Init having run.
	/// </summary>
	public void InitForPermission(PermissionStringTable permissionStrTable)
	{
		s_This = this;
		permissionStrTable.CopyTo(out DicStringData);
	}

	public override void Preload_Init() {
		s_This = this;
        Load_String_Table(false);
	}

	public override void Data_Release() {
		s_This = null;
        Util.DicDeleteAll(ref DicStringData);

        Util.DicDeleteAll(ref dicDialogString);
        Util.DicDeleteAll(ref dicEventString);

        Util.DicDeleteAll(ref dicForbiddenChatWord);
        Util.DicDeleteAll(ref dicForbiddenCharWord);

        Util.ListDeleteAll(ref _lstForbiddenUnitCodeBlock);

    }

    /// <summary>
    /// Replaces the main table, and with bLoadDialogString also the dialog and event tables. Each
    /// dictionary is cleared and then swapped for a freshly loaded one rather than merged.
    /// </summary>
    void Load_String_Table(bool bLoadDialogString) {

		if (DicStringData != null)
		{
			DicStringData.Clear();
		}
		string strTableName = c_TableName;

        DicStringData = LoadDicFile<string, string>(strTableName);

        if (bLoadDialogString) {
		
			if (dicDialogString != null) {
				dicDialogString.Clear();
			}
			strTableName = c_DialogTableName;

			dicDialogString = LoadDicFile<int, string>(strTableName);
			
			if (dicEventString != null) {
				dicEventString.Clear();
			}
			strTableName = c_EventTableName;

			dicEventString = LoadDicFile<int, string>(strTableName);
		}
    }

    /// <summary>
    /// Loads both forbidden word tables, whose file names come from Info_ForbiddenWord.GetFileName
    /// (true for chat, false for names), and the Unicode range list. Until this runs, those fields
    /// are null and the check methods cannot be used.
    /// </summary>
    void Load_Forbidden_Table() {
        dicForbiddenChatWord = new Dictionary<int, List<string>>();
        dicForbiddenCharWord = new Dictionary<int, List<string>>();

        string strFileName = Info_ForbiddenWord.GetFileName(true);
        dicForbiddenChatWord = LoadFile<Dictionary<int, List<string>>>(strFileName);

        strFileName = Info_ForbiddenWord.GetFileName(false);
        dicForbiddenCharWord = LoadFile<Dictionary<int, List<string>>>(strFileName);

        _lstForbiddenUnitCodeBlock = LoadFile<List<ForbiddenUnitCodeBlock>>(c_ForbiddenUnitCodeBlockTableName);
    }

    /// <summary>
    /// Prefixes the folder, so "String_Table" is loaded as "Taiwan/String_Table". The forbidden
    /// tables and the range list load without this prefix.
    /// </summary>
    Dictionary<TKey, TVal> LoadDicFile<TKey, TVal>(string fileName) {
        fileName = string.Format("{0}/{1}", c_Taiwan, fileName);
        return LoadFile<Dictionary<TKey, TVal>>(fileName);
    }
	
    /// <summary>
    /// 로그인할때 접속 할때마다 언어언어 또는, 빌링처리.
    /// </summary>
    public void Recv_Rpy_Login() {
		// Loads the main table first, then the dialog and event tables, then the forbidden tables;
		// each load fully replaces what it reads.
		Load_String_Table(true);
		Load_Forbidden_Table();
    }

    private string GetDicData(string pid)
    {
        string value;
        if(DicStringData.TryGetValue(pid, out value) == false)
        {
            value = pid;
        }

        return value;
    }

    /// <summary>
    /// Resolves a key with two composition rules, checked in this order. With '&amp;', the first
    /// part is resolved recursively and used as a format string, and the remaining parts are passed
    /// unresolved as its arguments: "Msg1&amp;3&amp;Bob" formats Msg1's text with {0}="3" and
    /// {1}="Bob". Otherwise, '+' joins the looked-up text of each part with single spaces, except
    /// that later parts containing both '[' and ']' get no space. Unknown parts stay as written, so
    /// "5+Info21" gives "5", a space and Info21's text. Null or empty input gives an empty string.
    /// </summary>
    public string GetString(string stringPID)
    {
        if (string.IsNullOrEmpty(stringPID))
        {
            return string.Empty;
        }
        var pids = stringPID.Split('&');
        if (pids.Length > 1)
        {
            var format = GetString(pids[0]);
            var args = new string[pids.Length - 1];
            for(var i = 0; i < args.Length; i++)
            {
                args[i] = pids[i + 1];
            }
            var result = string.Format(format, args);
            return result;
        }
        string[] parts = stringPID.Split('+');
        System.Text.StringBuilder strp = new System.Text.StringBuilder();
        for(int i = 0; i < parts.Length; i++) {
            string data = GetDicData(parts[i]);
            if (i == 0) {
                strp.AppendFormat("{0}",data);
            } else {
                if(data.Contains("[") && data.Contains("]")) {
                    strp.AppendFormat("{0}", data);
                } else {
                    strp.AppendFormat(" {0}", data);
                }
            }
        }
        return strp.ToString();
    }

    /// <summary>
    /// Label에 StringPID에 해당하는 문자열을 설정한다.
    /// </summary>
    public void SetLabel(UILabel label, string stringPID)
    {
		if(label != null)
		{
            label.text = GetString(stringPID);
        }
    }
    
    /// <summary>
    /// String Schema에 해당하는 텍스트를 반환한다.
    /// </summary>
    public static string GetStringText(string stringPID)
    {
        // Without an instance, before initialization or after Data_Release, the key itself is
        // returned untranslated.
        if( s_This == null )
            return stringPID;
        return s_This.GetString(stringPID);
    }
    
    /// <summary>
    /// Label에 해당하는 텍스트를 설정한다.
    /// </summary>
    
    public static void SetLabelString(UILabel label, string stringPID)
    {
        // Without an instance, the raw key is written to the label instead of its text.
        if (s_This != null)
            s_This.SetLabel(label, stringPID);
        else if (label != null)
            label.text = stringPID;
    }

	/// <summary>
	/// An empty key clears the label. A label carrying a UILocalization component is handed the key
	/// and refreshed through Setlanguage; any other label gets GetString's result directly.
	/// </summary>
	public void SetLabelLocalization(UILabel label, string stringPID)
	{
		if (label != null)
		{
			if (string.IsNullOrEmpty(stringPID))
			{
				label.text = string.Empty;
			}
			else
			{
				UILocalization component = label.GetComponent<UILocalization>();
				if (component != null)
				{
					component.keyvalue = stringPID;
					component.Setlanguage();
				}
				else
				{
					this.SetLabel(label, stringPID);
				}
			}
		}
	}

    /// <summary>
    /// Each attribute maps to a two-key '+' join ending in Attr1, so the result is two looked-up
    /// texts separated by a space. An unlisted attribute yields an empty string.
    /// </summary>
    public string GetAttributeString(Def.E_ATTRIBUTE attrType)
    {
        string szString;

        switch (attrType)
        {
            case Def.E_ATTRIBUTE.DARK:
                szString = "Attr2+Attr1"; break;

            case Def.E_ATTRIBUTE.LIGHT:
                szString = "Attr3+Attr1"; break;

            case Def.E_ATTRIBUTE.FIRE:
                szString = "Attr4+Attr1"; break;

            case Def.E_ATTRIBUTE.WATER:
                szString = "Attr5+Attr1"; break;

            case Def.E_ATTRIBUTE.TREE:
                szString = "Attr6+Attr1"; break;

            default:
                szString = ""; break;
        }
        szString = GetString(szString);
        return szString;
    }

    /// <summary>
    /// Values at or below NONE give an empty string. Others build the key from the enum's number,
    /// so a value of 3 looks up "Tribe3".
    /// </summary>
    public string GetTribeString(Info_Char.E_TRIBE typeTribe)
    {
        string szString = string.Empty;

        if (typeTribe > Info_Char.E_TRIBE.NONE) {
            szString = GetString(string.Format("Tribe{0}", (int)typeTribe));
        }

        return szString;
    }
    
    public string GetAtkTypeString(Info_Char.E_ATTACK_TYPE typePos)
    {
        string szString;

        switch (typePos)
        {
            case Info_Char.E_ATTACK_TYPE.ATTACK: szString = "Deck3"; break;
            case Info_Char.E_ATTACK_TYPE.DEFENSE: szString = "Deck2"; break;
            case Info_Char.E_ATTACK_TYPE.SUPPORT: szString = "Deck4"; break;
            case Info_Char.E_ATTACK_TYPE.NECROMANCER: szString = "Deck5"; break;
            default: szString = ""; break;
        }
        szString = GetString(szString);
        return szString;
    }
       
    /// <summary>
    /// Shows only the largest non-zero unit: days, else hours, else minutes, else a fixed key. A
    /// span of 1 day 5 hours becomes "1+Info19", which GetString renders as "1", a space and that
    /// key's text. Smaller units are dropped, and any span under a minute shows the same text.
    /// </summary>
    public void SetTimeString(UILabel _Label, TimeSpan _Time)
    {
        int date = _Time.Days;
        string szString = "";
        if( date == 0 )
        {
            int hours = _Time.Hours;
            if( hours == 0 )
            {
                int minutes = _Time.Minutes;
                if( minutes == 0 )
                {
                    szString = "Info18";
                }
                else
                {
                    szString = string.Format("{0}+{1}", minutes, "Info21");
                }
            }
            else
            {
                szString = string.Format("{0}+{1}", hours, "Info20");
            }
        }
        else
        {
            szString = string.Format("{0}+{1}", date, "Info19");                        
        }
        SetLabel(_Label, szString);
    }

	#region 통합 알림설정 팝업

	public string GetNotifyAlarmOnOffString_TermPop(bool bEnableNightPush)
	{
		string keyString = bEnableNightPush ? "NetworkMsg413" : "NetworkMsg414";
		return this.getNotifyAlarmOnOffString(keyString);
	}

	public string GetNotifyAlarmOnOffString_OptionPop(bool bEnablePush)
	{
		string keyString = bEnablePush ? "NetworkMsg408" : "NetworkMsg415";
		return getNotifyAlarmOnOffString(keyString);
	}

	public string GetNotifyNightAlarmOnOffString_OptionPop(bool bEnableNightPush)
	{
		string keyString = bEnableNightPush ? "NetworkMsg409" : "NetworkMsg416";
		var str = getNotifyAlarmOnOffString(keyString);
		return str;
	}
	
	/// <summary>
	/// The looked-up text is used as a format string whose {0} receives today's local date as
	/// yyyy/MM/dd. The '/' in that pattern is the current culture's date separator.
	/// </summary>
	private string getNotifyAlarmOnOffString(string strMsgKey)
	{
		var text = GetString(strMsgKey);
        var dt = DateTime.Now;
        return string.Format(text, dt.ToString("yyyy/MM/dd"));
	}

	#endregion
	
	/// <summary>
	/// Keeps the part of the sprite name before the first '+' and appends "+eng". For example,
	/// "btn+kor" becomes "btn+eng", and a name without '+' simply gains the suffix.
	/// </summary>
	public void ConvertLanguageSprite(UISprite sprite)
	{
		string[] split = sprite.spriteName.Split('+');
		sprite.spriteName = string.Format("{0}+eng", split[0]);
	}

	#region Format String
	public static string FormatLevelString(int iLevel)
	{
		return string.Format("{0}", "Lv." + iLevel);
	}

	public static string FormatExpMaxString()
	{
		return "MAX";
	}
	#endregion

	#region Input Check Func
	/// <summary> 
	/// Input 된 문자열 검증.
	/// </summary>
	public static string ValidateInputString(string strInput)
	{
		strInput = NGUIText.StripSymbols(strInput);	// 태그 제외
		return RemoveLineFeedCharIfExist(strInput);	// Return(개행 문자) 남문자 삭제
	}

	/// <summary>
	/// Replaces each "\n" with a space; carriage returns are left in place.
	/// </summary>
	public static string RemoveLineFeedCharIfExist(string strInput)
	{
		return strInput.Replace("\n", " ");
	}
	
	/// <summary>
	/// Treats input as forbidden whenever validation would change it, meaning it contains markup
	/// that NGUIText.StripSymbols removes or a line feed.
	/// </summary>
	private bool IsContainedForbiddenCode(string strText)
	{
		string strReplaced = ValidateInputString(strText);
		return !strText.Equals(strReplaced);
	}
	
	/// <summary>
	/// A guild notice is rejected for markup or line feeds first, then for any space-separated word
	/// exactly equal to a chat table entry.
	/// </summary>
	public bool IsContainedForbiddenWord_GuildNotice(string strNotice)
	{
		if (IsContainedForbiddenCode(strNotice))
		{
			return true;
		}

		return this.checkForbiddenWord_Chat(strNotice);
	}

	/// <summary>
	/// Matches whole words only, and case-sensitively. The text is split on spaces, and each
	/// non-empty entry in the buckets from the text length down to 1 is compared with every word.
	/// So "bad" is caught in "so bad" but not in "sobad" or "BAD".
	/// </summary>
	private bool checkForbiddenWord_Chat(string strChat)
	{
		int iLength = strChat.Length;
		string[] strSplit = strChat.Split(' ');
		
		for (int i=iLength; i>=1; i--)
		{
			if (!dicForbiddenChatWord.ContainsKey(i))
			{
				continue;
			}
			
			foreach (string item in dicForbiddenChatWord[i])
			{
				if (item == string.Empty)
				{
					continue;
				}
				
				foreach (string chat in strSplit)
				{
					if (item.Equals(chat)) {
						return true;
					}
				}
			}
		}
		
		return false;
	}

	private bool IsForbiddenUnicodeBlockIn(int unicode) {
		bool isContained = false;
		foreach (var code in this._lstForbiddenUnitCodeBlock) {
			if (code.IsBlockIn(unicode)) {
				isContained = true;
				break;
			}
		}
		return isContained;
	}

	/// <summary>
	/// Walks the text by code point. A surrogate pair is combined into one value above U+FFFF and
	/// the loop skips its low half; any other char, including an unpaired surrogate, is tested by
	/// its own value.
	/// </summary>
	private bool IsContainedForbiddenUnicodeBlock_Char(string strChar)
	{
		bool isContained = false;
		int length = strChar.Length;
		for (int i = 0; i < length; i++) {
			int code = 0;
			if (char.IsSurrogatePair(strChar, i)) {	// BMP를 초과하는 문자열 확인
				code = char.ConvertToUtf32(strChar, i);	// 32비트로 인코딩
				i++;
			}
			else {
				code = strChar[i];
			}
			if (this.IsForbiddenUnicodeBlockIn(code)) {
				isContained = true;
				break;
			}
		}

		return isContained;
	}

	/// <summary> 이모지 인코딩 가능한 지 검증 += 캐릭터 이름 입력 기능 구현</summary>
	public bool IsContainedForbiddenWord_Char(string strChar)
	{
		// The first hit returns true, checking in order: markup or line feeds, forbidden Unicode
		// ranges, character-table substrings, then whole-word chat matches.
		if (this.IsContainedForbiddenCode(strChar)) {
			return true;
		}

		if (this.IsContainedForbiddenUnicodeBlock_Char(strChar)) {
			return true;
		}

		// Character-table entries match anywhere in the name, case-sensitively. Only buckets from
		// 1 up to the name's length are consulted.
		int iLength = strChar.Length;
		for (int i=1; i<=iLength; i++)
		{
			if (!dicForbiddenCharWord.ContainsKey(i))
			{
				continue;
			}
			foreach (string item in dicForbiddenCharWord[i])
			{
				if (strChar.Contains(item))
				{
					return true;
				}
			}
		}

		return this.checkForbiddenWord_Chat(strChar);
	}
	#endregion

	/// <summary>
	/// Masks a leading slash command made only of ASCII letters. The command word ends at the first
	/// space, clamped to at least index 2, or at the end of the text. For "/give 10" the space is
	/// at 5, so "give" is checked and the first 5 chars become '*', giving "***** 10"; "/ab"
	/// becomes "***". Digits, non-ASCII letters or a surrogate pair leave the text unchanged, as
	/// does "/ x", where the clamp makes the word " ".
	/// </summary>
	private void ChangeCheatCommand_Chat(ref string strChat)
	{
		int iLength = strChat.Length;
		
		if (iLength < 2 || strChat.StartsWith("/") == false) {
			return;
		}
		
		int iKeywordLastIndex = strChat.IndexOf(' ');
		iKeywordLastIndex = (iKeywordLastIndex < 0) ? iLength : Mathf.Clamp(iKeywordLastIndex, 2, iLength);
		
		int iCharNum = iKeywordLastIndex - 1;
		string strSubChat = strChat.Substring(1, iCharNum);
		if (iCharNum <= 0)
		{
			return;
		}

		//알파벳 체크 
		bool bCheckAlpa = true;
		
		for(int i=0; i<iCharNum; i++)
		{
			if (char.IsSurrogatePair(strSubChat, i)) {
				bCheckAlpa = false;
				break;
			}
			var code = strSubChat[i];
			bool isAlpha = (code >= 'a' && code <= 'z') || (code >= 'A' && code <= 'Z');
			if (!isAlpha) {
				bCheckAlpa = false;
				break;
			}
		}
		
		if(bCheckAlpa == true)
		{ 
			int iReplaceNum = 1 + iCharNum;
			StringBuilder m_BeReplacedChat = new StringBuilder();
			for(int i=0; i<iReplaceNum ; i++)
			{
				m_BeReplacedChat.Append(c_ReplaceChar);
			}
			m_BeReplacedChat.Append(strChat.Substring(iReplaceNum));
			
			strChat = m_BeReplacedChat.ToString();
		}
	}

	/// <summary>
	/// Masks in place and reports whether a forbidden word was masked; the slash-command masking
	/// does not affect the return value. Buckets are scanned from the text length down to 1. The
	/// first entry found anywhere in the text is masked at its first occurrence only, and the
	/// method returns, so other occurrences and other forbidden words stay visible. For example,
	/// with "bad" listed, "a BAD day" becomes "a *** day".
	/// </summary>
	public bool ChangeForbiddenWord_Chat(ref string strChat)
	{
        // / 로 시작하는 치트 차단용도로 사용
        ChangeCheatCommand_Chat(ref strChat);
		
		// 금칙어 긴 구문부터 짧은 구문으로 체크
		int iLength = strChat.Length;

		for (int i=iLength; i>=1; i--)
		{
			if (!dicForbiddenChatWord.ContainsKey(i))
			{
				continue;
			}
			foreach (string item in dicForbiddenChatWord[i])
			{
				// Compares with OrdinalIgnoreCase, so case differences do not hide a match here,
				// unlike in the whole-word checks.
				int iIndex = strChat.IndexOf(item, StringComparison.OrdinalIgnoreCase);
				if (iIndex != -1) {
					int itemLength = item.Length;	// item 최소 길이 1
					for (int j=0; j<itemLength; ++j)
					{
						if (!strChat[iIndex+j].Equals(c_SplitChar)) {
							// Only the character inside the matched word is replaced; spaces are
							// kept so words stay split.
							strChat = strChat.Remove(iIndex+j, 1).Insert(iIndex+j, c_ReplaceChar.ToString());
						}
					}
					return true;
				}
			}
		}
		
		return false;
	}

    /// <summary>
    /// Returns an empty string for unknown keys. The table exists only after Recv_Rpy_Login.
    /// </summary>
    public string GetDialogString(int iKey) {
        string str = "";
        if (dicDialogString.ContainsKey(iKey)) {
            str = dicDialogString[iKey];
        } else {
            str = "";
        }
        return str;
    }
    /// <summary>
    /// Same contract as GetDialogString, backed by the event table.
    /// </summary>
    public string GetEventString(int iKey) {
        if (dicEventString.ContainsKey(iKey)) {
            return dicEventString[iKey];
        } else {
            return "";
        }
    }
}
