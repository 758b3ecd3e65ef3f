/*
 * Holds two forbidden-word maps, one for chat and one for character nicknames, each keyed by int
 * to a list of words. The getters hand out the live dictionary together with the matching resource
 * name, so whatever the caller puts in that dictionary lands in this object.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using LitJson;


public class Info_ForbiddenWord
{
    public const string c_ForbiddenWord = "Forbidden_Words";
    public Dictionary<int, List<string>> dicForbiddenChatWord = new Dictionary<int, List<string>>();
    public Dictionary<int, List<string>> dicForbiddenCharWord = new Dictionary<int, List<string>>();

    public void Dispose()
    {
        Util.DicDeleteAll(ref dicForbiddenChatWord);
        Util.DicDeleteAll(ref dicForbiddenCharWord);
    }
    
    /// <summary>
    /// For example, ("Words", true) gives "Words_Character" and ("Words", false) gives
    /// "Words_Chat".
    /// </summary>
    string getForbiddenSheetName(string filePostfix, bool bCharWord)
    {
        string sheetName = bCharWord ? "Character" : "Chat";
        return string.Concat(filePostfix, "_", sheetName);
    }

    /* ************************************************************
    * Method 		: GetForbiddenChatWord_Dictionary
    * Description	: 채팅 금지 단어 가져오기.
    *				: 리소스 이름도 리턴한다. (배열은 같이 리턴하지 못해서...)
    * ************************************************************/
    public string GetForbiddenChatWord_Dictionary(out Dictionary<int, List<string>> dic)
    {
        // The same dictionary instance is handed out, not a copy.
        dic = this.dicForbiddenChatWord;
        return GetFileName(true);
    }

    /* ************************************************************
    * Method 		: GetForbiddenCharWord_Dictionary
    * Description	: 캐릭터 닉네임 금지 단어 가져오기.
    *				: 리소스 이름도 리턴한다. (배열은 같이 리턴하지 못해서...)
    * ************************************************************/
    public string GetForbiddenCharWord_Dictionary(out Dictionary<int, List<string>> dic)
    {
        dic = this.dicForbiddenCharWord;
        return GetFileName(false);
    }

    public static string GetFileName(bool bChat)
    {
        // true gives "Forbidden_Words_Chat" and false gives "Forbidden_Words_Char".
        if (bChat)
        {
            return string.Concat(c_ForbiddenWord, "_", "Chat");
        }
        else
        {
            return string.Concat(c_ForbiddenWord, "_", "Char");
        }
    }
}
