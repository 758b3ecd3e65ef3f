/*
 * Runs the summoner pick and nickname entry screen as a MonoSingleton. On Start it gives each icon
 * a summoner PID from the info manager and selects the first icon. Clicking an icon highlights it,
 * updates the info panel and remembers its PID. OnChangeEvent trims the nickname as it is typed.
 * OnClickCreate locks input, then NickNameFilter either shows a message and unlocks input or sends
 * the user-create request with the remembered PID.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_SummonerSelect : MonoSingleton<UI_SummonerSelect>
{
	/// <summary>
	/// Character cap when no Hangul syllable has been counted; OnChangeEvent lowers the cap to 8
	/// after one has.
	/// </summary>
	private const int NICKNAME_MAX_COUNT = 14;

	[SerializeField] private UIButton Button_Create = null;
	[SerializeField] private List<CSummoner_Card> _lstSummonerIcon = new List<CSummoner_Card>();
	[SerializeField] private Summoner_Info _SummonerInfo;
	[SerializeField] private UIInput Input_NickName = null;
	[SerializeField] private UILabel Label_NickName = null;

	private List<int> _lstSummonerPID = new List<int>();
	/// <summary>
	/// PID sent with the create request; it starts at 1 and changes only when a click selects a
	/// different icon.
	/// </summary>
	private int iLastSelectPID = 1;

	/// <summary>
	/// Counters reset and refilled by each OnChangeEvent; iKorCount also decides the length cap.
	/// </summary>
	private int iKorCount = 0;
	private int iEngCount = 0;
	private int iNumCount = 0;
	private int iMaxCount = 0;
	protected override void Awake()
	{
		base.Awake();
		_SummonerInfo.InitCharObj();
	}

	protected override void OnDestroy()
	{
		Button_Create = null;
		foreach (var item in _lstSummonerIcon)
		{
			item.Dispose();
		}
		_SummonerInfo.Dispose();
		Input_NickName = null;
		Label_NickName = null;

		Util.ListDeleteAll(_lstSummonerIcon);
		Util.ListDeleteAll(_lstSummonerPID);
		
		base.OnDestroy();
	}

	void Start()
	{
		OpenSummonerSelect();
		Util.SetCameraMouse(false);
	}

	public void OpenSummonerSelect()
	{
		_lstSummonerPID = MonoSingleton<Info_Manager>.instance.Char.GetSummonerPIDs();
		SetSummonerIconList();
		// With no prior selection the selected index goes from -1 to 0, so this call fills the
		// info panel and iLastSelectPID for the first icon.
		OnClickSummonerCard(_lstSummonerIcon[0].thisObject);
	}

	/// <summary>
	/// Pairs icons and PIDs by position, so there must be at least as many PIDs as icons; extra
	/// PIDs are ignored.
	/// </summary>
	void SetSummonerIconList()
	{
		int Summoner_Index = 0;
		foreach (var item in _lstSummonerIcon)
		{
			item.SetCard(_lstSummonerPID[Summoner_Index], OnClickSummonerCard);
			Summoner_Index++;
		}
	}

	public void OnClickSummonerCard(GameObject gIcon)
	{
		// Compares the selected index before and after marking only the icon matching gIcon, so
		// clicking the already-selected icon skips the panel refresh.
		int iBeforeIdx = _lstSummonerIcon.FindIndex((CSummoner_Card item) => { return item.GetSelectState() == true; });

		for (int i = 0; i < _lstSummonerIcon.Count; i++)
		{
			bool bCheck = _lstSummonerIcon[i].CheckSameObject(gIcon);
			_lstSummonerIcon[i].SetSelect(bCheck);
		}

		int iAfterIdx = _lstSummonerIcon.FindIndex((CSummoner_Card item) => { return item.GetSelectState() == true; });
		if (iBeforeIdx == iAfterIdx) return; // 전과 같으면 정보 갱신 패스. 연출 변경이 없음.

		_SummonerInfo.SetSummonerInfo(_lstSummonerIcon[iAfterIdx].iPID);
		iLastSelectPID = _lstSummonerIcon[iAfterIdx].iPID;
	}

	public void OnClickCreate()
	{
		SetCreateFlag(true);
		NickNameFilter();
	}

	/// <summary>
	/// True locks the screen during a create attempt by turning camera touch off and disabling the
	/// button. False restores both and clears the typed nickname, so every failed check below also
	/// resets the input.
	/// </summary>
	public void SetCreateFlag(bool _bFlag)
	{
		Util.SetCameraTouch(!_bFlag);
		if (!_bFlag)
		{
			Input_NickName.value = string.Empty;
			Label_NickName.text = string.Empty;
			Input_NickName.UpdateLabel();
		}
		Button_Create.enabled = !_bFlag;
	}


	/// <summary>
	/// The checks run in order, and the first failure shows its message and calls
	/// SetCreateFlag(false). The order is: an empty value or a label still showing the
	/// "SummonerSelect7" string, a forbidden word, a listed symbol or whitespace, then the length.
	/// Only a name that passes every check reaches the server, sent with an empty real ID.
	/// </summary>
	private void NickNameFilter()
	{
		// input에 값이 없으면 고고
		if (Label_NickName.text == MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect7") ||
			Input_NickName.value == string.Empty)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX,
				MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect5"),
				null
				);
            SetCreateFlag(false);
			return;
		}
		
		string strTargetData = Label_NickName.text;

		if (MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_Char(strTargetData))
		{
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("SummonerSelect4", 0.5f, null);
			SetCreateFlag(false);
			return;		//이 메소드를 나가서 원래 진행하려던 로직을 수행하지 않는다.
		}

        // Matches any one listed symbol, any whitespace, or a double quote, written as "" inside
        // the verbatim string.
        string sFilter = @"[~!@\#$%<>^&*\()\-=+_\’]|\s|""";
        Regex rx = new Regex(sFilter);

        bool bSpecialChar = rx.IsMatch(strTargetData);
        string sResultString = string.Empty;

        // Symbols are reported before length. For example, a 20-character name containing a space
        // gets "SummonerSelect10", while 15 plain letters get "SummonerSelect5" because the cap is
        // 14 UTF-16 chars.
        if(bSpecialChar)
        {   //닉네임에 특수문자 가능할 때는 삭제해주면 된다.
            sResultString = "SummonerSelect10";
        }
        else if (NICKNAME_MAX_COUNT < strTargetData.Length || strTargetData == string.Empty)
        {
            sResultString = "SummonerSelect5";
        }

		if (string.Empty != sResultString)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString(sResultString),
                null);
            SetCreateFlag(false);
			return;
		}


        Debug.Log("UI_SummonerSelect : Success Input NickName. Call Send_Req_User_Create");
        string strUserID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;
		string strRealID = string.Empty;
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_User_Create(strUserID, strTargetData, strRealID, iLastSelectPID);
	}

    /// <summary>
    /// Truncates the input to its cap. The cap is checked before the current character is counted,
    /// and drops to 8 only after a Hangul syllable (U+AC00 to U+D7AF) has been counted. So "가"
    /// followed by 10 letters keeps 8 characters, while 10 letters followed by "가" keeps all 11.
    /// </summary>
    public void OnChangeEvent()
    {
        string text = Input_NickName.value;
        int i = 0;
        iKorCount = 0;
        iEngCount = 0;
        iNumCount = 0;
        foreach (char c in text)
        {
            if (iKorCount > 0)
            {
                iMaxCount = 8;  //16바이트 === 8캐릭터
            }
            else
            {
                iMaxCount = NICKNAME_MAX_COUNT;
            }

            if (i >= iMaxCount)
                break;
            if (c >= 'a' && c <= 'z')         // ASCII ( a~z )
                iEngCount++;
            else if (c >= 'A' && c <= 'Z')    // ASCII ( A~Z )
                iEngCount++;
            else if (c >= 0xAC00 && c <= 0xD7AF) // 한글 ( 가~핳 )
                iKorCount++;
            else if (c >= '0' && c <= '9')    // 숫자 ( 0~9 )
                iNumCount++;
            i++;            
        }
        int count = i;
        if (count < text.Length)
        {
            text = text.Remove(count);
        }
        // The value is written back on every change, unchanged when no trimming happened.
        Input_NickName.value = text;
    }

	/// <summary>
	/// One selectable summoner icon holding the PID given by SetCard.
	/// </summary>
	[Serializable]
	private class CSummoner_Card
	{	//소환사 스탠다드 덱.
		[SerializeField] Transform trans = null;
		[SerializeField] public GameObject thisObject = null;
		[SerializeField] SRCardObjectCreator cardObj = null;
		[SerializeField] UIEventListener event_listener = null;
		[SerializeField] GameObject gOn = null;
		[SerializeField] GameObject gOff = null;

		//0이면 생성된 InfoCard가 없는 경우를 나타냄.(멤버변수 디폴트 초기화)
		private int iSummonerPID = 0;
		private bool bSelected = false;

		/// <summary>
		/// The setter discards its value, so the PID can only change through SetCard.
		/// </summary>
		public int iPID
		{
			get { return iSummonerPID; }

			//세팅은 "SetCard" 함수로만 가능.
			set { }
		}

		public void Dispose()
		{
			trans = null;
			thisObject = null;
			cardObj = null;
			event_listener = null;
			gOff = null;
			gOn = null;
		}

		public void SetCard(int _iPID, UIEventListener.VoidDelegate _event)
		{
			iSummonerPID = _iPID;
			cardObj.SetUnitCardData(MonoSingleton<Info_Manager>.instance.Char.GetCharData(iSummonerPID), 0, 0, 0, true, 0);
			event_listener.onClick = _event;
		}

		/// <summary>
		/// A selected icon shows gOn at scale 1.3, and every other icon shows gOff at 0.9.
		/// </summary>
		public void SetSelect(bool _bSelect)
		{
			bSelected = _bSelect;
			gOn.SetActive(bSelected);
			gOff.SetActive(!bSelected);
			if (true == gOff.activeSelf)
				trans.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			else
				trans.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		}

		public bool GetSelectState()
		{
			return bSelected;
		}

		public bool CheckSameObject(GameObject go)
		{
			return go == thisObject;
		}
	}

	/// <summary>
	/// Info panel for the chosen summoner. InitCharObj, called from Awake, creates the character
	/// object that SetCharObject drives; without it that step is skipped.
	/// </summary>
	[Serializable]
	private struct Summoner_Info
	{
		[SerializeField] private Transform trans;
		[SerializeField] private GameObject goCharPos;
		[SerializeField] private UILabel Label_Name;
		[SerializeField] private UILabel Label_Element;
		[SerializeField] private UILabel Label_Des;
		[SerializeField] private UITexture Tex_Summoner_Background;
		[SerializeField] private List<GameObject> lstEfxBackground;

		private CharUI charObject;
		public void InitCharObj()
		{
			charObject = CharUI.Create(goCharPos);
		}

		public void Dispose()
		{
			trans = null;
			goCharPos = null;
			Label_Name = null;
			Label_Element = null;
			Label_Des = null;
			Tex_Summoner_Background = null;
			Util.ListDeleteAll(lstEfxBackground);

			if(charObject != null)
			{
				charObject.Close();
				charObject = null;
			}
		}

		public void SetSummonerInfo(int _iPID)
		{	Info_Char.Master_SummonerChar SummonerInfo;
			// An unknown PID blanks the labels and texture, but the effect and character steps
			// still run.
			if (MonoSingleton<Info_Manager>.instance.Char.TryGetSummoner(_iPID, out SummonerInfo))
			{
				Def.E_ATTRIBUTE eAttribute = SummonerInfo.GetAttributeType();
				Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_iPID);
				Label_Element.text = MonoSingleton<Info_Manager>.instance.String.GetAttributeString(eAttribute);
				Label_Des.text = MonoSingleton<Info_Manager>.instance.String.GetString(SummonerInfo.strDesc);
				Tex_Summoner_Background.mainTexture = IconUtil.LoadSummonerSelectBgTexture(eAttribute);
			}
			else
			{	//못찾았을 경우가 없겠지만 예외처리용.
				Label_Name.text = string.Empty;
				Label_Element.text = string.Empty;
				Label_Des.text = string.Empty;
				Tex_Summoner_Background.mainTexture = null;
			}
			SetEffect(_iPID);
			SetCharObject(_iPID);
		}

		/// <summary>
		/// Activates each background effect whose object name contains the PID's digits. Matching
		/// is by substring, so PID 1 also matches a name containing 12.
		/// </summary>
		private void SetEffect(int _iPID)
		{
			foreach(var item in lstEfxBackground)
			{
				string strName = item.name;
				bool bSameObject = strName.Contains(_iPID.ToString());
				item.SetActive(bSameObject);
			}
		}
		
		private void SetCharObject(int _iPID)
		{
			// PID 0 or a missing character object leaves the character unchanged.
			if(charObject != null && _iPID != 0)
			{
				charObject.SetChar(_iPID, false, 1, SpriteAniName.E_TYPE.Social_Idle, false, null);
			}
		}
	}
}
