/*
 * Lays out the lobby's top bar. SetTopSlot takes the current panel, puts each resource icon into
 * the left, centre or right slot or hides it, then toggles the icon row root, chat button,
 * top-left area and icon box. UpdateAllTop refreshes the summoner portrait, the active icons'
 * values and the newbie button, while UpdateTop refreshes a single icon. OnDestroy releases the
 * list, the serialized references and the summoner struct's widgets.
 */
using UnityEngine;
using System.Collections.Generic;

// Top
public class UI_TopInfo : CachingMonoBehaviour 
{
	[SerializeField] private Vector3 LeftSlotPos; 
    [SerializeField] private Vector3 CenterSlotPos;
	[SerializeField] private Vector3 RightSlotPos;

	[SerializeField] private GameObject TopInfoRoot;
	
    [SerializeField] private GameObject Button_MoreGame;
    [SerializeField] private GameObject Button_Chatting;
    [SerializeField] private GameObject Button_GooglePlayGame;

    [SerializeField] private UI_Top_IconBox _IconBox;

	//TOPLEFT
	[SerializeField] private GameObject TopLeft;
	[SerializeField] private NewbieButton newbieBtn;


	/// <summary>
	/// SetSlotPos and GetTopScript index this list by enum value, so entries must be ordered EGOLD,
	/// EDIA, ESTAMINA, EARENA_TRY.
	/// </summary>
	[SerializeField] private List<UI_TopIconBase> lstTopInfo = new List<UI_TopIconBase>();

    public UI_Top_IconBox script_IconBox
    {
        get { return _IconBox; }
    }
    
    /// <summary>
    /// Serializable so its widgets can be assigned in the inspector. Because _uiSummoner is a
    /// struct field, Release and SetUserInfo are called on that field directly and act on it in
    /// place.
    /// </summary>
    [System.Serializable] 
	private struct SummonerUI
	{
		[SerializeField] private UILabel Label_Level;
		[SerializeField] private UILabel Label_Name;
		[SerializeField] private UITexture Tex_Icon;
        [SerializeField] private UITexture Tex_Frame;

		public void Release()
		{
			Label_Level = null;
			Label_Name = null;
			Tex_Icon = null;
            Tex_Frame = null;
		}
		
		/// <summary>
		/// Fills the portrait with its frame, the level and the nickname from the user record.
		/// </summary>
		public void SetUserInfo() 
		{
			Info_User infoUser = MonoSingleton<Info_Manager>.instance.User;
			IconUtil.SetCharIconWithFrame(Tex_Icon, infoUser.sUser.iCharIcon_PID, Tex_Frame, infoUser.sUser.iFrameIcon_PID);

			int userLv = infoUser.GetLevel();
            Label_Level.text = userLv.ToString();

			Label_Name.text = infoUser.sUser.strNickName;
			
			float ratio = infoUser.GetExpRatio();
		}
	}
	[SerializeField] private SummonerUI _uiSummoner;

	public enum ETOPINFO_TYPE : byte
	{ 
		EGOLD = 0, 
		EDIA,
		ESTAMINA,
		EARENA_TRY,
		END,
	};

	public enum ESLOT : byte
	{
		ONE = 0,
		TWO,
		THREE,
		END
	}
	
	protected override void OnDestroy()
	{
		TopInfoRoot = null;
		
		Util.ListDeleteAll(lstTopInfo);

		Button_MoreGame = null;
        Button_Chatting = null;
        Button_GooglePlayGame = null;

		TopLeft = null;
		newbieBtn = null;

		_uiSummoner.Release();

        _IconBox = null;

		base.OnDestroy();
	}
	
	/// <summary>
	/// Refreshes only active icons that have a value label, so hidden ones are not touched until
	/// shown again.
	/// </summary>
	public void UpdateAllTop()
	{
		SetUserInfo();
		
		for( int i = 0; i < lstTopInfo.Count; i ++ )
		{
			if( lstTopInfo[i].gameObject.activeSelf == true )
			{
                if (lstTopInfo[i].GetValueLabel() != null)
                {
                    lstTopInfo[i].SetTopInfo();
                }
			}
		}

		newbieBtn.CheckState();
	}

	/// <summary>
	/// Finds the icon by its eTopType rather than list position. The type must be in the list,
	/// since FindIndex gives -1 otherwise.
	/// </summary>
	public void UpdateTop( ETOPINFO_TYPE _type )
	{
		int index = lstTopInfo.FindIndex(item => item.eTopType == _type);
		lstTopInfo[index].SetTopInfo();
	}
	
	/// <summary>
	/// Panels not matched below keep the icons' current slots and a visible root, with chat,
	/// TopLeft and the icon box hidden. A UNIT panel with neither card flag set behaves the same
	/// way.
	/// </summary>
	public void SetTopSlot( PanelManager.EPANEL _panel )
	{	
		bool bTopInfoRootShow = true;

        bool bButton_ChattingActive = false;

		bool bTopLeftActive = false; //TopLeft

		switch( _panel )
		{
			case PanelManager.EPANEL.HOME:
				// Home layout: stamina left, gold centre, diamonds right, arena tries hidden. Only
				// HOME turns on TopLeft, the icon box and chat.
				SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.TWO);
				SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.THREE);
				SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.ONE);
				SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
			bTopLeftActive = true;

            if (MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
            {
                bButton_ChattingActive = true;
            }
            else
            {
                bButton_ChattingActive = true;
            }
			break;

			case PanelManager.EPANEL.FRIEND:
			case PanelManager.EPANEL.GUILD:
			case PanelManager.EPANEL.MARKET:
			case PanelManager.EPANEL.ADVENTURE_ENTER:
			case PanelManager.EPANEL.DAILY_DUNGEON:
			case PanelManager.EPANEL.CHAOSTOWER:
			case PanelManager.EPANEL.BM_SHOP:
			case PanelManager.EPANEL.EXPLORE:
            case PanelManager.EPANEL.EVENT:
            case PanelManager.EPANEL.RAID:
            case PanelManager.EPANEL.HEAVENLY_ISLAND:
			case PanelManager.EPANEL.GUILD_JOURNEY:
            {
				SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.TWO);
				SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.THREE);
				SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.ONE);
				SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
            }
            	break;
			
			case PanelManager.EPANEL.ARENA:
			{
				SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.TWO);
				SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.THREE);
				// Arena puts arena tries into the left slot in place of stamina.
				SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.ONE);
				SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.END);
			}       
            break;
			
			case PanelManager.EPANEL.RANK:
			case PanelManager.EPANEL.SUMMONTRAINING:
			case PanelManager.EPANEL.DECKSETTING:
			{
				// These panels hide the whole row and every icon.
				bTopInfoRootShow = false;
				SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.END);
				SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.END);
				SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.END);
				SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
			}	break;
			
			case PanelManager.EPANEL.SPELLBOOK:
				{
				SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.TWO);
				SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.THREE);
				SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.ONE);
				SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
			}break;

            case PanelManager.EPANEL.UNIT:

                UI_Unit_Manager unit = MonoSingleton<PanelManager>.instance.Unit;
                // Card info shows the normal three-resource layout, while the card list hides the
                // row.
                if (unit.activeCardInfo == true)
                {
                    SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.TWO);
                    SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.THREE);
                    SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.ONE);
                    SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
                }
                else if (unit.activeCardList == true)
                {
                    bTopInfoRootShow = false;
                    SetSlotPos(ETOPINFO_TYPE.EGOLD, ESLOT.END);
                    SetSlotPos(ETOPINFO_TYPE.EDIA, ESLOT.END);
                    SetSlotPos(ETOPINFO_TYPE.ESTAMINA, ESLOT.END);
                    SetSlotPos(ETOPINFO_TYPE.EARENA_TRY, ESLOT.END);
                }
                
                break;
		}
	
		TopInfoRoot.SetActive(bTopInfoRootShow);
		
		SetChattingButtonShow( bButton_ChattingActive );

		TopLeft.SetActive( bTopLeftActive );
        _IconBox.SetActive(bTopLeftActive);
	}

    public void SetChattingButtonShow( bool bShow )
    {
        Button_Chatting.SetActive(bShow);
    }

	public void SetUserInfo()
	{
		_uiSummoner.SetUserInfo();
	}

	public UI_TopIconBase GetTopScript( ETOPINFO_TYPE _type )
	{
		return lstTopInfo[(int)(byte)_type];
	}

	void SetSlotPos( ETOPINFO_TYPE slotType, ESLOT slot )
	{
		Vector3 vecPos = Vector3.zero;
		bool bClose = true;

		switch( slot )
		{
			case ESLOT.ONE:		vecPos = LeftSlotPos;		break;
			case ESLOT.TWO:		vecPos = CenterSlotPos;		break;
			case ESLOT.THREE:	vecPos = RightSlotPos;		break;
			// Any other slot, ESLOT.END included, hides the icon at the zero position.
			default:			bClose = false;				break;
		}

		lstTopInfo[(int)(byte)slotType].SetTopPosition( vecPos, bClose );
	}
	

	#region UI_CALLBACK

	public void OnClickMoreGame()
	{
		// Records the activity before opening more-games.
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity( MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.LinkMoreGame );
		GameManager.OpenMoreGame();
	}

	public void OnClickPackageShop()
	{
		UI_BMShop.OpenBMShop( SRNet.ESHOP_TYPE.PACKAGE );
	}
	
	#endregion
}
