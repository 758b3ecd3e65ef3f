/*
 * Runs the campaign map panel. It shows one chapter page at a time for normal or heroic mode,
 * marks a target stage with an arrow, and keeps the page dots and the left/right buttons in step
 * as the player turns pages by button or drag. The static entry points forward to the instance
 * stored in s_This, which Awake sets and OnDestroy clears. Every mode setup goes through
 * onSetAdventure, then applyGameMode, which picks the current chapter; updateChapterInfo then
 * shifts the map, creates the chapter's UI_ChapterObject on first use and refreshes the label,
 * dots, buttons and reward data. UI_ChapterObject copies chapter stage data onto its serialized
 * stage objects in order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class UI_Adventure_Manager : PanelBase
{
	/// <summary>
	/// Width of one chapter page in UI units. Chapter i sits at x = 1170*i inside the map, and the
	/// map is moved to -1170*i to show it; for example, chapter 2 sits at 2340 and the map moves to
	/// -2340.
	/// </summary>
	private const int c_iChapterWidth = 1170;

	/// <summary>
	/// Holds the last-cleared chapter index for both campaign modes. Init fills it, so
	/// applyGameMode can compare a freshly read value against the one it used before.
	/// </summary>
	private struct LastClearChapter
	{
		private int _idxNormal;
		private int _idxHero;

		public void Init()
		{
			Info_Map kInfoMap = MonoSingleton<Info_Manager>.instance.Map;
			_idxNormal = kInfoMap.GetLastClearChapterIndex(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
			_idxHero = kInfoMap.GetLastClearChapterIndex(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
		}

		/// <summary>
		/// Any mode other than the two campaign modes returns 0, which is also a valid chapter
		/// index.
		/// </summary>
		public int Get(Def.EGAME_MODE_TYPE gameMode)
		{
			int idxLastChapterClear = 0;

			switch( gameMode )
			{
				case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:	idxLastChapterClear = _idxNormal;	break;
				case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:	idxLastChapterClear = _idxHero;		break;
			}
			return idxLastChapterClear;
		}
	}

	/// <summary>
	/// Holds the map's "Arrow" child and the map transform it started under. The arrow gets
	/// reparented under a stage object, so it has to go back to trInitParent before chapter objects
	/// are destroyed, or it is destroyed along with them.
	/// </summary>
	private struct SArrow_Obejct
	{
		private Transform trInitParent;
		private Transform trans_Arrow;
		private GameObject gArrow;
		
		public void InitObjects(Transform trMap)
		{
			trInitParent = trMap;
			trans_Arrow = trMap.FindChild("Arrow");
			gArrow = trans_Arrow.gameObject;
			SetActive(false);
		}
		public void RemoveObjects()
		{
			gArrow = null;
			trans_Arrow = null;
		}
		public void SetActive(bool bActive)
		{
			gArrow.SetActive(bActive);
		}
		/// <summary>
		/// Shows the arrow under the given parent, 100 units above it when bMainStage is set and 80
		/// units otherwise.
		/// </summary>
		public void SetHeirarchy(Transform trParent, bool bMainStage)
		{
			SetActive(true);
			trans_Arrow.parent = trParent;
			trans_Arrow.localPosition = bMainStage ? new Vector3(0f, 100f) : new Vector3(0f, 80f);
		}
		/// <summary>
		/// Puts the arrow back under the map and hides it. applyGameMode calls this before any
		/// chapter choice, so no stale marker stays behind.
		/// </summary>
		public void InitArrow()
		{
			if( trans_Arrow != null ) trans_Arrow.parent = trInitParent;
			SetActive(false);
		}
		/// <summary>
		/// Does the same reparenting as InitArrow but keeps the arrow's visibility. InitData calls
		/// it just before destroying chapter objects.
		/// </summary>
		public void OnClosePanel()
		{
			if( trans_Arrow != null ) trans_Arrow.parent = trInitParent;
		}
	}

	/// <summary>
	/// Page indicator with one dot per reachable chapter. Each dot is cloned from the "Dot_"
	/// template and laid out around a centre (pivot) dot.
	/// </summary>
	private struct PageDot_Object
	{
		private struct DotObject
		{
			private GameObject go;
			private Transform tr;
			private UISprite sprite;

			/// <summary>
			/// Assigning a parent keeps the world transform, so the local scale is reset to one
			/// afterwards to keep the clone the template's size.
			/// </summary>
			public DotObject(Transform trParent, GameObject prefab)
			{
				go = GameObject.Instantiate(prefab) as GameObject;
				tr = go.transform;
				tr.parent = trParent;
				tr.localScale = Vector3.one;
				sprite = go.GetComponent<UISprite>();
			}
			public void SetActive(bool bActive)
			{
				go.SetActive(bActive);
			}
			public void SetEnable(bool bEnable)
			{
				sprite.enabled = bEnable;
			}
			public void SetPositionX(float x)
			{
				tr.localPosition = new Vector3(x, 0f);
			}
		}

		private GameObject prefab;
		private Transform trRoot;
		/// <summary>
		/// Spacing between dot centres, taken from the width of the template's "Back" sprite.
		/// </summary>
		private int pivotWidth;
		private List<DotObject> lstDotObj;

		public void InitObjects(Transform trCurrPos)
		{
			trRoot = trCurrPos;
			Transform trDot = trCurrPos.FindChild("Dot_");
			prefab = trDot.gameObject;
			UISprite sprite = trDot.FindChild("Back").GetComponent<UISprite>();
			pivotWidth = sprite.width;
			lstDotObj = new List<DotObject>();
		}

		public void RemoveObjects()
		{
			prefab = null;
			trRoot = null;
			Util.ListDeleteAll(lstDotObj);
		}

		/// <summary>
		/// Grows the pool to iTotalPage dots when needed and never shrinks it; extra dots are only
		/// hidden. Positions are rewritten only when bNeedToAdjustPos is set, so a call without it
		/// keeps the old layout.
		/// </summary>
		public void RefreshDotMarks(int iTotalPage, bool bNeedToAdjustPos)
		{
			int iInsertCount = lstDotObj.Count;

			if( iInsertCount < iTotalPage )
			{
				for( int i = iInsertCount; i < iTotalPage; ++i )
				{
					lstDotObj.Add(new DotObject(trRoot, prefab));
				}

				iInsertCount = lstDotObj.Count;
			}

			for( int i = 0; i < iInsertCount; ++i )
			{
				lstDotObj[i].SetActive(i < iTotalPage);
			}

			if( bNeedToAdjustPos )
			{
				// pivotIndex is ceil(n/2)-1. With an even count, all dots shift left by half a
				// spacing so the row is centred. For n=4 and a width of 20, the pivot is 1 and the
				// dots sit at -30, -10, 10 and 30. For n=3 the pivot is 1 and the dots sit at -20,
				// 0 and 20.
				int nIsOdd = iTotalPage & 1;
				int pivotIndex = (iTotalPage >> 1) + nIsOdd - 1;
				int width = 0;

				if( nIsOdd == 0 )
				{
					width = -(pivotWidth >> 1);

					for( int i = 0; i < iTotalPage; ++i )
					{
						if( i == pivotIndex ) continue;

						float posX = width;

						if( pivotIndex < i ) posX += pivotWidth*(i - pivotIndex);
						else posX -= pivotWidth*(pivotIndex - i);

						lstDotObj[i].SetPositionX(posX);
					}
				}
				else
				{
					width = 0;

					for( int i = 0; i < iTotalPage; ++i )
					{
						if( i == pivotIndex ) continue;

						float posX = width;

						if( i < pivotIndex ) posX -= (pivotIndex - i) * pivotWidth;
						else if( i > pivotIndex ) posX += (i - pivotIndex) * pivotWidth;

						lstDotObj[i].SetPositionX(posX);
					}
				}

				// The loops skip the pivot, so this line places it at the row's reference offset.
				lstDotObj[pivotIndex].SetPositionX(width);
			}
		}

		/// <summary>
		/// Enables the sprite only on the dot at idxChapter. An index outside the pool leaves every
		/// dot disabled.
		/// </summary>
		public void SetEnableDotMark(int idxChapter)
		{
			for( int i = 0; i < lstDotObj.Count; ++i )
			{
				lstDotObj[i].SetEnable(i == idxChapter);
			}
		}
	}

	[SerializeField] private UI_ChapterReward mChapterReward;
	[SerializeField] private UI_ChapterReward_InfoPopup mChapterRewardItemPopup;
	private Transform trans_Map;
	private UIPanel Panel_Map;
	private SpringPanel Spring_Map;
	private UILabel Label_Chapter;

	private SArrow_Obejct sArrowMarks;

	private GameObject gNormalFrame;
	private GameObject gHeroFrame;
	
	private UISprite Sprite_NormalButton;
	private UISprite Sprite_HeroButton;

	private PageDot_Object sPageDots;

	private GameObject gButton_Left;
	private GameObject gButton_Right;
	/// <summary>
	/// Chapter pages keyed by chapter index, created on demand by addChapterObject. InitData
	/// destroys and clears them when the panel is deactivated.
	/// </summary>
	private Dictionary<int, UI_ChapterObject> _dicChapterObject = new Dictionary<int, UI_ChapterObject>();
	private GameObject _prefabStageIcon;
	private Vector3 vec_DragStartPoint;
	private Vector3 vec_DragOutPoint;

	/// <summary>
	/// END means no mode has been applied yet.
	/// </summary>
	private Def.EGAME_MODE_TYPE _eCurrentGameMode = Def.EGAME_MODE_TYPE.END;
	private int _iPrevChapterIndex = -1;
	/// <summary>
	/// A negative value means "not chosen", which lets applyGameMode pick the chapter from the
	/// arrow target or the last cleared chapter.
	/// </summary>
	private int _iCurrChapterIndex = -1;
	private int _iLastClearChapterIndex = -1;
	private LastClearChapter _lastClearChapter;

	/// <summary>
	/// Instance used by the static entry points; while it is null they do nothing.
	/// </summary>
	private static UI_Adventure_Manager s_This = null;
	protected override void	Awake(){
		s_This = this;
		base.Awake();
		InitObjects();
	}
	protected override void	OnDestroy()
	{
		s_This = null;
		RemoveObjects();
		base.OnDestroy();
	}

	/// <summary>
	/// Records a stage for the arrow to point at. This happens only for campaign modes and only
	/// once that stage is cleared; otherwise a toast is shown and false is returned. A placeType of
	/// NOT is derived from the mode (normal gives ARTEFACT, heroic gives SUMMONSTONE), and
	/// getArrowStagePID maps it back to that mode.
	/// </summary>
	public static bool SetAppearPlace(Def.EGAME_MODE_TYPE eGameMode, bool bStageCleared, int iItemPID, int iStagePID, int iNeedQty = 0, Info_Map.eAPPEARPLACE placeType = Info_Map.eAPPEARPLACE.NOT)
	{
		bool bSuccess = false;

		if( Info_Map.Check_CampaignMode(eGameMode) )
		{
			if( !bStageCleared ) MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast14", 1.0f);
			else
			{
				if( placeType == Info_Map.eAPPEARPLACE.NOT )
				{
					placeType = (eGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL) ? Info_Map.eAPPEARPLACE.ARTEFACT : Info_Map.eAPPEARPLACE.SUMMONSTONE;
				}

				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.SetAppearPlace(placeType, iItemPID, iStagePID, iNeedQty);

				bSuccess = true;
			}
		}
		return bSuccess;
	}

	/// <summary>
	/// Opens the panel first, then resets all chapter indices through setAdventure, so the chapter
	/// is chosen again from the recorded target.
	/// </summary>
	public static void MoveToAppearPlace(Def.EGAME_MODE_TYPE eGameMode)
	{
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER);
		SetAdventure(eGameMode);
	}

	public static void SetAndMoveAppearPlace(Def.EGAME_MODE_TYPE eGameMode, bool bStageCleared, int iItemPID, int iStagePID, int iNeedQty = 0, Info_Map.eAPPEARPLACE placeType = Info_Map.eAPPEARPLACE.NOT)
	{
		if( SetAppearPlace(eGameMode, bStageCleared, iItemPID, iStagePID, iNeedQty, placeType) )
		{
			MoveToAppearPlace(eGameMode);
		}
	}

	public static void SetAdventure(Def.EGAME_MODE_TYPE eGameMode)
	{
		if( s_This != null ) s_This.setAdventure(eGameMode);
	}

	public static void SetAdventureLastGameMode(bool bOpenChapterReward = false)
	{
		if( s_This != null ) s_This.setAdventureLastStage(bOpenChapterReward);
	}

	public static void SetAdventureNextStage()
	{
		if( s_This != null ) s_This.setAdventureNextStage();
	}

	public static void SaveCurrentChapterIndex()
	{
		if( s_This != null ) s_This.saveChapterIndex();
	}

	public static void Recv_Rpy_VIP_ResetHeroTry(Def.EGAME_MODE_TYPE gameMode, int iStage_PID)
	{
		if( s_This != null ) s_This.updateStageInfo(gameMode, iStage_PID);
	}

	public UI_ChapterReward_InfoPopup RewardItemPopup
	{
		get { return mChapterRewardItemPopup; }
	}

	/// <summary>
	/// When returning from another panel, rebuilds the current mode but keeps the current chapter
	/// index.
	/// </summary>
	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		if( _bOnReturn ) Refresh();
	}

	public override void		ESCCloseEvent()
	{
		base.ESCCloseEvent();
	}
	override	protected	void	CloseEvent()
	{
	}

	/// <summary>
	/// Deactivating destroys the chapter pages before the base call, so the next showing creates
	/// them again.
	/// </summary>
	public override void SetActive(bool bActive)
	{
		if( bActive == false )
		{
			InitData();
		}

		base.SetActive(bActive);
	}

	/// <summary>
	/// The arrow may be parented under a stage inside one of these chapters, so it is moved back to
	/// the map first.
	/// </summary>
	public void InitData()
	{
		sArrowMarks.OnClosePanel();

		Dictionary<int, UI_ChapterObject>.Enumerator e = _dicChapterObject.GetEnumerator();
		while( e.MoveNext() )
		{
			GameObject.Destroy(e.Current.Value.cachingGO);
		}
		_dicChapterObject.Clear();
	}

	public override void Refresh()
	{
		onSetAdventure(_eCurrentGameMode);
	}

	/// <summary>
	/// Looks up children by fixed hierarchy paths. If a child is renamed, FindChild returns null
	/// and the following member access throws.
	/// </summary>
	private void InitObjects()
	{
		GameObject go = cachingGO;
		Transform tr = cachingTR;
		trans_Map = tr.FindChild("Map");
		Panel_Map = trans_Map.GetComponent<UIPanel>();
		Spring_Map = trans_Map.GetComponent<SpringPanel>();

		Transform trStageInfo = tr.FindChild("Stage_Info");
		Label_Chapter = trStageInfo.FindChild("Label_Chapter").GetComponent<UILabel> ();
		gNormalFrame = trStageInfo.FindChild("NormalFrame").gameObject;
		gHeroFrame = trStageInfo.FindChild("HeroFrame").gameObject;
		Sprite_NormalButton = trStageInfo.FindChild("Button_Normal/CheckMark").GetComponent<UISprite>();
		Sprite_HeroButton = trStageInfo.FindChild("Button_Hero/CheckMark").GetComponent<UISprite>();
		gButton_Left = trStageInfo.FindChild("Button_Left").gameObject;
		gButton_Right = trStageInfo.FindChild("Button_Right").gameObject;

		sArrowMarks.InitObjects(trans_Map);
		sPageDots.InitObjects(trStageInfo.FindChild("CurrentPosition"));
		_prefabStageIcon = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/Chapter/Stage_Icon") as GameObject;
	}
	private void RemoveObjects()
	{
		trans_Map = null;
		Panel_Map = null;
		Spring_Map = null;
		Label_Chapter = null;
		gNormalFrame = null;
		gHeroFrame = null;
		Sprite_NormalButton = null;
		Sprite_HeroButton = null;
		gButton_Left = null;
		gButton_Right = null;
		sArrowMarks.RemoveObjects();
		sPageDots.RemoveObjects();
		_prefabStageIcon = null;
		mChapterReward = null;
		Util.DicDeleteAllToKeyInt(_dicChapterObject, true);
	}

	/// <summary>
	/// Builds "&lt;Stage1 text&gt;&lt;n&gt; - &lt;Chapter n text&gt;" using the one-based number;
	/// for example, index 2 gives the number 3 and the key "Chapter3".
	/// </summary>
	private void setChapterName()
	{
		StringBuilder strbuilder = new StringBuilder();

		strbuilder.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Stage1"));
		strbuilder.Append((_iCurrChapterIndex + 1).ToString());
		strbuilder.Append(" - ");
		strbuilder.Append(MonoSingleton<Info_Manager>.instance.String.GetString(string.Format("Chapter{0}", _iCurrChapterIndex + 1)));

		Label_Chapter.text = strbuilder.ToString();
	}

	/// <summary>
	/// Left shows on any chapter after the first. On the last cleared chapter, Right shows only if
	/// that chapter is fully cleared and the index is not 11. On earlier chapters Right shows; past
	/// the last cleared chapter it is hidden.
	/// </summary>
	private void setMoveButtonState()
	{
		gButton_Left.SetActive(_iCurrChapterIndex > 0);

		if( _iCurrChapterIndex == _iLastClearChapterIndex )
		{
			gButton_Right.SetActive(MonoSingleton<Info_Manager>.instance.Map.IsClearCurrentChapter(_eCurrentGameMode, _iCurrChapterIndex)
				                    && 11 != _iCurrChapterIndex );
		}
		else
		{
			gButton_Right.SetActive(_iCurrChapterIndex < _iLastClearChapterIndex);
		}
	}

	/// <summary>
	/// Recomputes the arrow target after a page move. A target of -1 hides the arrow.
	/// </summary>
	private void RefrshArrowMark()
	{
		bool bShowStageArrowMark = false;
		int iArrowStagePID = getArrowStagePID(out bShowStageArrowMark);
		setArrowMarks(bShowStageArrowMark ? iArrowStagePID : -1);
	}

	/// <summary>
	/// In heroic mode the arrow also stays hidden when the stage has no normal-mode clear record
	/// (iStage_PID of 0). Otherwise it attaches to the first built chapter that contains the stage
	/// and marks that stage as current. If no built chapter holds the stage, the arrow is left as
	/// it was.
	/// </summary>
	private void setArrowMarks(int iArrowStagePID)
	{
		if( iArrowStagePID == -1 )
		{
			sArrowMarks.SetActive(false);
			return;
		}

		if( _eCurrentGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC )
		{
			Def.STAGE_CLEAR_INFO sInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(iArrowStagePID, Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
			if( sInfo.iStage_PID == 0 )
			{
				sArrowMarks.SetActive(false);
				return;
			}
		}

		Dictionary<int, UI_ChapterObject>.Enumerator e = _dicChapterObject.GetEnumerator();
		while( e.MoveNext() )
		{
			KeyValuePair<int, UI_ChapterObject> p = e.Current;
			UI_StageObject stageObj = p.Value.FindStateObject(iArrowStagePID);

			if( stageObj != null )
			{
				sArrowMarks.SetHeirarchy(stageObj.transform, true);
				stageObj.SetState(UI_StageObject.ESTAGE_STATE.NOWSTAGE);
				stageObj.SetCurrentStageEfx(true);
				break;
			}
		}
	}

	/// <summary>
	/// Any mode other than the two campaign modes leaves the button marks and frames unchanged.
	/// </summary>
	private void setModeFrame()
	{
		switch( _eCurrentGameMode )
		{
		case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			Sprite_NormalButton.enabled = true;
			Sprite_HeroButton.enabled = false;

			gNormalFrame.SetActive(true);
			gHeroFrame.SetActive(false);
			break;

		case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			Sprite_NormalButton.enabled = false;
			Sprite_HeroButton.enabled = true;

			gNormalFrame.SetActive(false);
			gHeroFrame.SetActive(true);
			break;
		}
	}

	private void initPageDotMarks(bool bNeedToAdjustPos)
	{
		// One dot per chapter from 0 through the last cleared index; for example, a last cleared
		// index of 3 gives 4 dots.
		sPageDots.RefreshDotMarks(_iLastClearChapterIndex + 1, bNeedToAdjustPos);
	}
	private void setPageDotMark()
	{
		sPageDots.SetEnableDotMark(_iCurrChapterIndex);
	}

	public void OnClickModeNormal()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMode);
		setCurrentMode(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
	}
	public void OnClickModeHeroic()
	{
		// True means the user's level is too low; the toast has already been shown.
		bool bCheckLevelLimit = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_HEROIC);

		if( bCheckLevelLimit )	return;

		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneHeroMode);
		setCurrentMode(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
	}

	public void OnClickMoveLeft()
	{
		onMovePanelLeft();
	}
	public void OnClickMoveRight()
	{
		onMovePanelRight();
	}

	public void OnDragStagePanel()
	{
		vec_DragStartPoint = Input.mousePosition;
	}
	/// <summary>
	/// A horizontal drag of more than 50 pixels turns the page. A rightward drag goes back one
	/// chapter. A leftward drag goes forward only while the Right button is visible, so dragging
	/// obeys the same rule as the button. Shorter drags do nothing.
	/// </summary>
	public void OffDragStagePanel()
	{
		vec_DragOutPoint = Input.mousePosition;

		float gap = Mathf.Abs(vec_DragOutPoint.x - vec_DragStartPoint.x);

		if( vec_DragOutPoint.x > vec_DragStartPoint.x && gap > 50f )
		{
			onMovePanelLeft();
		}
		else if( vec_DragOutPoint.x < vec_DragStartPoint.x && gap > 50f )
		{
			if( gButton_Right.activeSelf == false ) return;

			onMovePanelRight();
		}
	}
	private void onMovePanelLeft()
	{
		if( _iCurrChapterIndex <= 0 ) return;

		_iPrevChapterIndex = _iCurrChapterIndex;
		--_iCurrChapterIndex;

		onMovePanel();
	}
	/// <summary>
	/// At or past the last cleared chapter, a user level below the next chapter's required level
	/// stops the move and shows a toast. Before that point the page advances freely.
	/// </summary>
	private void onMovePanelRight()
	{
		if( _iCurrChapterIndex >= _iLastClearChapterIndex )
		{
			int nRequireLevel = MonoSingleton<Info_Manager>.instance.Map.GetNextChapterRequireLevel(_eCurrentGameMode);

			if( nRequireLevel > MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel )
			{
				if( -1 == nRequireLevel )
				{
					Debug.LogWarning ( "UI_Adventure_Manager Warning : This chapter is final chapter." );
					return;
				}

				MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(nRequireLevel);
				return;
			}
		}

        _iPrevChapterIndex = _iCurrChapterIndex;
        ++_iCurrChapterIndex;
		onMovePanel();
	}
	/// <summary>
	/// updateChapterInfo already places the map at -1170*index, and the spring is aimed at that
	/// same point; for example, index 2 targets x = -2340.
	/// </summary>
	private void onMovePanel()
	{
		updateChapterInfo();
		RefrshArrowMark();

        Vector3 pos = new Vector3(c_iChapterWidth * -_iCurrChapterIndex, 0);


		Spring_Map.MoveSpring(pos, 10f);
	}

	/// <summary>
	/// Unlike the button and drag paths, this checks neither the bounds nor the level; only an
	/// unchanged index is skipped.
	/// </summary>
	public void onMovePanel_AtChapter(int iChapter)
	{
		if( iChapter == _iCurrChapterIndex ) return;
		
		_iPrevChapterIndex = _iCurrChapterIndex;
		_iCurrChapterIndex = iChapter;
		
		onMovePanel();
	}

	/// <summary>
	/// Clears the saved chapter and sets all indices to -1. applyGameMode then chooses the chapter
	/// from the arrow target or the last cleared chapter, and usually re-lays the dots because -1
	/// differs from the fetched index.
	/// </summary>
	private void setAdventure(Def.EGAME_MODE_TYPE eGameMode)
	{
		MonoSingleton<Info_Manager>.instance.Map.ClearSavedChapterIndex();
		_iPrevChapterIndex = -1;
		_iCurrChapterIndex = -1;
		_iLastClearChapterIndex = -1;

		onSetAdventure(eGameMode);
	}
	/// <summary>
	/// Restores the chapter saved for the last played mode, then optionally starts the automatic
	/// chapter reward once the page is built.
	/// </summary>
	private void setAdventureLastStage(bool bOpenChapterReward = false)
	{
		Def.EGAME_MODE_TYPE kLastGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		setAdventureSaveStage(kLastGameMode);

		onSetAdventure(kLastGameMode);
		if( bOpenChapterReward ) mChapterReward.DoAutoReward();
	}
	/// <summary>
	/// If the saved chapter is fully cleared, moves to the mode's last cleared chapter index
	/// instead.
	/// </summary>
	private void setAdventureNextStage()
	{
		Def.EGAME_MODE_TYPE	kLastGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		setAdventureSaveStage(kLastGameMode);

		if ( MonoSingleton<Info_Manager>.instance.Map.IsClearCurrentChapter(kLastGameMode, _iCurrChapterIndex))
			_iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetLastClearChapterIndex(kLastGameMode);

		onSetAdventure(kLastGameMode);
	}
	/// <summary>
	/// Resetting the last-cleared index to -1 makes applyGameMode re-lay the page dots.
	/// </summary>
	private void setAdventureSaveStage(Def.EGAME_MODE_TYPE mode)
	{
		_iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetSavedCurrChapterIndex(mode);
		_iPrevChapterIndex = -1;
		_iLastClearChapterIndex = -1;
	}

	/// <summary>
	/// Re-reads the last cleared chapters each time, so clears made while away from the panel are
	/// picked up.
	/// </summary>
	private void onSetAdventure(Def.EGAME_MODE_TYPE eGameMode)
	{
		_lastClearChapter.Init();
		applyGameMode(eGameMode);
	}

	/// <summary>
	/// Saves the outgoing mode's chapter position before switching, so switching back restores it.
	/// Choosing the mode already shown does nothing.
	/// </summary>
	private void setCurrentMode(Def.EGAME_MODE_TYPE eGameModeNew)
	{
		if( eGameModeNew != _eCurrentGameMode )
		{
			saveChapterIndex();
			_iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetSavedCurrChapterIndex(eGameModeNew);
			applyGameMode(eGameModeNew);
		}
	}

	private void applyGameMode(Def.EGAME_MODE_TYPE eGameMode)
	{
		applyGameMode(eGameMode, _lastClearChapter.Get(eGameMode));
	}

	/// <summary>
	/// The mode is stored first because the dots, frame and arrow target all read it. The arrow
	/// goes back to the map before updateChapterInfo can hide chapters.
	/// </summary>
	private void applyGameMode(Def.EGAME_MODE_TYPE eGameMode, int idxLastClearChapterNew)
	{
		_eCurrentGameMode = eGameMode;
		// Compared before overwriting; a change in the cleared count is what triggers a new dot
		// layout.
		bool bNeedToInitPageMarkPosition = _iLastClearChapterIndex != idxLastClearChapterNew;
		_iLastClearChapterIndex = idxLastClearChapterNew;

		initPageDotMarks(bNeedToInitPageMarkPosition);

		sArrowMarks.InitArrow();

		setModeFrame();

		bool bShowStageArrowMark = false;
		
		int iArrowStagePID = getArrowStagePID(out bShowStageArrowMark);
		
		// With no chapter chosen, the arrow target's chapter is used if there is a positive PID.
		// Otherwise the last cleared chapter is used, but only when the cleared count changed; in
		// any other case the index stays negative.
		if( _iCurrChapterIndex < 0 )
		{
			if( iArrowStagePID > 0 )
			{
				_iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eCurrentGameMode, iArrowStagePID).iChapterIndex;
			}
			else if( bNeedToInitPageMarkPosition )
			{
				_iCurrChapterIndex = _iLastClearChapterIndex;
			}
		}

		updateChapterInfo();
		setArrowMarks(bShowStageArrowMark ? iArrowStagePID : -1);
	}

	/// <summary>
	/// Loads the chapter prefab by its one-based number (index 0 loads "Chapter1") and places it at
	/// x = 1170*index so it lines up with the map offset. Dictionary.Add throws on a duplicate key,
	/// so callers check the dictionary first.
	/// </summary>
	private UI_ChapterObject addChapterObject(int idxChapter)
	{
		string keyPath = string.Format( "Prefab/UI/Lobby/Chapter/Chapter{0}", idxChapter + 1);

		GameObject prefab = SR_Global.Resource_Load_Prefab(keyPath) as GameObject;
		GameObject go = GameObject.Instantiate(prefab) as GameObject;
		Transform tr = go.transform;

		tr.parent = trans_Map;
		tr.localScale = Vector3.one;
		tr.localPosition = new Vector3(c_iChapterWidth * idxChapter, 0f);
		UI_ChapterObject chapterObj = go.GetComponent<UI_ChapterObject>();
		chapterObj.InitObjects(idxChapter, _prefabStageIcon);
		_dicChapterObject.Add(idxChapter, chapterObj);
		return chapterObj;
	}

    private void refreshCurrentChapterObject()
    {
        refreshChapterObject(_iCurrChapterIndex);
    }

	/// <summary>
	/// Creates the page on first use, then shows it and fills it for the current mode.
	/// </summary>
	private void refreshChapterObject(int idxChapter)
	{
		UI_ChapterObject chapterObject;
		if( _dicChapterObject.TryGetValue(idxChapter, out chapterObject) == false )
		{
			chapterObject = addChapterObject(idxChapter);
		}

		chapterObject.SetActive(true);
		chapterObject.Refresh(_eCurrentGameMode);
    }

	/// <summary>
	/// Refreshes the chapter that contains the stage and creates it if needed. A stage not found in
	/// the map data is ignored.
	/// </summary>
	public void Recv_Rpy_ClearTicket(Def.EGAME_MODE_TYPE gameMode, int iStage_PID)
	{
		Info_Map.Master_Stage stageData;
		if( MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, iStage_PID, out stageData) )
		{
			refreshChapterObject(stageData.iChapterIndex);
		}
	}

	/// <summary>
	/// Moves the map and the clip offset by the same amount in opposite directions, so the clip
	/// window stays over the chapter; for example, index 1 puts the map at x -1170 and the clip at
	/// 1170. Other chapters are hidden, not destroyed.
	/// </summary>
	private void updateChapterInfo()
	{
		trans_Map.localPosition = new Vector3(-_iCurrChapterIndex * c_iChapterWidth, 0);
		Panel_Map.clipOffset = new Vector2(_iCurrChapterIndex * c_iChapterWidth, Panel_Map.clipOffset.y);

        foreach (var item in _dicChapterObject)
        {
            if (_iCurrChapterIndex != item.Key)
            {
                item.Value.SetActive(false);
            }
        }

		refreshCurrentChapterObject();
		setChapterName();
		setPageDotMark();
		setMoveButtonState();

        mChapterReward.SetChpaterClearData(_eCurrentGameMode, _iCurrChapterIndex);

	}

	/// <summary>
	/// Ignored if the stage belongs to a mode not currently shown. If that chapter page was never
	/// built, an error is logged; a stage missing from a built page is skipped.
	/// </summary>
	private void updateStageInfo(Def.EGAME_MODE_TYPE gameMode, int iStage_PID)
	{
		if( _eCurrentGameMode != gameMode ) return;

		Info_Map.Master_Stage stageData = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(gameMode, iStage_PID);
		int chapterIdx = stageData.iChapterIndex;
		UI_ChapterObject chapterObject;
		if( _dicChapterObject.TryGetValue(chapterIdx, out chapterObject) )
		{
			UI_StageObject stageObject = chapterObject.FindStateObject(iStage_PID);
			if( stageObject != null )
			{
				stageObject.SetStageIcon(gameMode, chapterIdx, ref stageData, stageData.bIsHiddenStage);
			}
		}
		else
		{
			Debug.LogError(string.Format("Error : UI_Adventure_Manager updateStageInfo method is failed. Can't find iStagePID({0})", iStage_PID));
			return;
		}
	}

	private void saveChapterIndex()
	{
		MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(_eCurrentGameMode, _iCurrChapterIndex, _iLastClearChapterIndex);
	}
	
	/// <summary>
	/// Picks the arrow target. A recorded appear place for the current mode wins when its PID is at
	/// most the last cleared stage PID. Otherwise the stage after the last cleared one is used,
	/// with the arrow shown only when no appear place of either type is recorded. If there is no
	/// next stage, or its required level exceeds the user's, the last cleared PID is returned with
	/// the arrow hidden; applyGameMode still uses that PID to choose a chapter.
	/// </summary>
	private int getArrowStagePID(out bool bShowStageArrowMark)
	{
		Info_Map	kInfoMap = MonoSingleton<Info_Manager>.instance.Map;
		Def.EGAME_MODE_TYPE gameMode = Def.EGAME_MODE_TYPE.END;
        switch (kInfoMap.sAppearPlaceInfo.CheckAppearPlaceType())
        {
        case Info_Map.eAPPEARPLACE.ARTEFACT:
            gameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
            break;
        case Info_Map.eAPPEARPLACE.SUMMONSTONE:
            gameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
            break;
        }


		int iLastClearStagePID = kInfoMap.GetLastClearStagePID(_eCurrentGameMode);

		int iStagePID = -1;
		bShowStageArrowMark = false;
		
		if( _eCurrentGameMode == gameMode )
		{
			int iAppearPlaceStagePID = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.GetStagePID();
			if( iAppearPlaceStagePID <= iLastClearStagePID )
			{
				iStagePID = iAppearPlaceStagePID;
				bShowStageArrowMark = true;
			}
		}

		if( iStagePID == -1 )
		{
			iStagePID = kInfoMap.GetNextStagePID(_eCurrentGameMode, iLastClearStagePID);

			if( iStagePID == -1 )
			{
				iStagePID = iLastClearStagePID;
				bShowStageArrowMark = false;
			}
			else
			{
				Info_Map.Master_Stage sMasterStage = kInfoMap.GetStageInfo(_eCurrentGameMode, iStagePID);

				if( sMasterStage.byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel() )
				{
					iStagePID = iLastClearStagePID;
					bShowStageArrowMark = false;
				}
				else bShowStageArrowMark = gameMode == Def.EGAME_MODE_TYPE.END;
			}
		}
		
		return iStagePID;
	}
}

/// <summary>
/// One chapter page whose serialized stage objects are filled, in list order, from the map data for
/// the current mode.
/// </summary>
public class UI_ChapterObject : CachingMonoBehaviour
{
	[SerializeField] private List<UI_StageObject> _lstStage = new List<UI_StageObject>();
	private int _iChapterIndex = -1;

	protected override void OnDestroy()
	{
		if( _lstStage != null ) { _lstStage.Clear(); _lstStage = null; }
		base.OnDestroy();
	}

	/// <summary>
	/// Numbers the stages from 1 in list order.
	/// </summary>
	public void InitObjects(int idxChapter, GameObject prefabStageIcon)
	{
		_iChapterIndex = idxChapter;

		if( _lstStage != null )
		{
			int iStageNumber = 1;
			for( int i = 0; i < _lstStage.Count; ++i )
			{
				_lstStage[i].InitObjects(iStageNumber++, prefabStageIcon);
			}
		}
	}

	public void Refresh(Def.EGAME_MODE_TYPE gameMode)
	{
		SetChapterData(gameMode);
	}

	/// <summary>
	/// Heroic data is applied only when the chapter has a heroic stage list; any mode other than
	/// the two campaign modes is ignored.
	/// </summary>
	public void SetChapterData(Def.EGAME_MODE_TYPE gameMode)
	{
		switch( gameMode )
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			{
				initStageData(gameMode);
			}
			break;

			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			{
				List<KeyValuePair<int, Info_Map.Master_Stage>> lstData = MonoSingleton<Info_Manager>.instance.Map.GetChapterStage(gameMode, _iChapterIndex);

				if( lstData == null ) break;

				initStageData(gameMode);
			}
			break;
		}
	}
	
	/// <summary>
	/// Pairs data stages with stage objects by position and stops at the shorter list; for example,
	/// 8 data stages and 10 objects leave the last 2 objects untouched. The one-based chapter
	/// number is passed along.
	/// </summary>
	private void initStageData(Def.EGAME_MODE_TYPE gameMode)
	{
		Info_Map.Master_Chapter data;

		if( MonoSingleton<Info_Manager>.instance.Map.TryGetChapterData(gameMode, _iChapterIndex, out data) )
		{
			int chapterNumber = _iChapterIndex + 1;

			using( var iterData = data.lstStage.GetEnumerator() )
			using( var iterStage = _lstStage.GetEnumerator() )
			{
				while (iterData.MoveNext() && iterStage.MoveNext()) 
				{
					Info_Map.Master_Stage stageData = iterData.Current;
					iterStage.Current.SetStageIcon(gameMode, chapterNumber, ref stageData, iterData.Current.bIsHiddenStage);
				}
			}
		}
	}

	/// <summary>
	/// Returns the first stage object whose PID matches, or null if there is none.
	/// </summary>
	public UI_StageObject FindStateObject(int stagePID)
	{
		UI_StageObject stageObj = null;
		if( _lstStage != null )
		{
			int idx = _lstStage.FindIndex(item => item.GetStagePID() == stagePID);
			if( idx != -1 )
			{
				stageObj = _lstStage[idx];
			}
		}

		return stageObj;
	}
}
