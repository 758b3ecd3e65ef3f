/*
 * Holds serialized per-language permission string packs plus a separate key/value list, and after
 * Init answers lookups through an Info_String instance that it creates. Init must run first: it
 * indexes the packs by language into dicLangPack and then hands this component to the new
 * Info_String, so calling GetString before Init dereferences a null field. OnDestroy passes the
 * lists and the dictionary to the Util cleanup helpers and releases the Info_String.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PermissionStringTable : MonoBehaviour
{
    [NonSerialized]
    Info_String _infoString;

    [SerializeField, HideInInspector]
    List<Master_PermissionLangPack> _listLangPack = new List<Master_PermissionLangPack>();

    [SerializeField, HideInInspector]
    List<Master_StringPair> _listTaiwan = new List<Master_StringPair>();

    [NonSerialized]
    Dictionary<Info_String.LANGUAGE, Master_PermissionLangPack> _dicLangPack = new Dictionary<Info_String.LANGUAGE, Master_PermissionLangPack>();
    public Dictionary<Info_String.LANGUAGE, Master_PermissionLangPack> dicLangPack { get { return _dicLangPack; } }




    void OnDestroy()
    {
        Util.ListDeleteAll(ref _listLangPack);
        Util.ListDeleteAll(ref _listTaiwan);
        Util.DicDeleteAll(ref _dicLangPack);

        if (_infoString != null)
        {
            _infoString.Data_Release();
            _infoString = null;
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated langType, so each pack needs a distinct language, and a
    /// second Init call on the same component throws at the first pack.
    /// </summary>
    public void Init()
    {
        foreach (var pack in _listLangPack)
            _dicLangPack.Add(pack.langType, pack);

        _infoString = ScriptableObject.CreateInstance<Info_String>();
        _infoString.InitForPermission(this);
    }

    public void CopyTo(out Dictionary<string, string> dicDest)
    {
        Master_PermissionLangPack.CopyToDic(_listTaiwan, out dicDest);
    }

    public string GetString(string stringPID)
    {
        return _infoString.GetString(stringPID);
    }



    #region - Subclass: Master_PermissionLangPack -

    [Serializable]
    public class Master_StringPair
    {
        public string key;
        public string val;
    }

    [Serializable]
    public class Master_PermissionLangPack : Info_String.Master_Language
    {
        public Info_String.LANGUAGE langType;
        public List<Master_StringPair> lstStringPair;


        public void CopyToDic(out Dictionary<string, string> dicDest)
        {
            CopyToDic(lstStringPair, out dicDest);
        }

        /// <summary>
        /// Builds a fresh dictionary on every call. A repeated key throws from Dictionary.Add, and
        /// a null list throws when the loop iterates it.
        /// </summary>
        public static void CopyToDic(List<Master_StringPair> lstSrc, out Dictionary<string, string> dicDest)
        {
            dicDest = new Dictionary<string, string>();

            foreach (var pair in lstSrc)
                dicDest.Add(pair.key, pair.val);
        }
    }
    #endregion
}
