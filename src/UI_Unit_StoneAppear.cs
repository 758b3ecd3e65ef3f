using UnityEngine;

/// <summary>
/// Row for one source of a summon stone: either a stage with its boss or a content entry. Tapping
/// it jumps there if the row is unlocked.
/// </summary>
public class UI_Unit_StoneAppear : UIScrollCell
{
	const Def.EGAME_MODE_TYPE c_StoneAppearGameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;

	// 소환석(보스) 데이터 스탯
	[SerializeField] GameObject stageDataGO = null;														// 스테이지 데이터 오브젝트

	[SerializeField] UITexture Tex_StageChar = null;					// 캐릭터 얼굴 스프라이트
	[SerializeField] UISprite Sprite_Attr = null;						// 속성
	[SerializeField] UILabel Label_Stage = null;						// 스테이지 챕터 및 이름 라벨

	// 소환석 데이터 스탯
	[SerializeField] GameObject contentsDataGO = null;													// 컨텐츠 데이터 오브젝트
	[SerializeField] UISprite Sprite_Icon = null;						// 획득 컨텐츠 아이콘
	[SerializeField] UILabel Label_Des = null;							// 획득 컨텐츠 설명

	[SerializeField] GameObject Sprite_Lock = null;						// 잠금표시
	[SerializeField] UIWidget dataWidget = null;						// 소환석 Stage 데이터

	int _iStagePID = 0;
	public int iStagePID { get { return _iStagePID; } }

	int _iStonePID = 0;
	public int iStonePID { get { return _iStonePID; } }

	bool _isActive = false;
	int iNeedLv = 0;
	Def.ECONTENTS_TYPE contentsType;
	Def.EGAME_MODE_TYPE _mode;
	Vector3 vecIconScale;

	void Awake()
	{
		// The icon's prefab scale is stored before any icon change can alter it.
		vecIconScale = Sprite_Icon.cachedTransform.localScale;
	}

	protected override void OnDestroy()
	{
		stageDataGO = null;
		contentsDataGO = null;
		Tex_StageChar = null;
		Sprite_Attr = null;
		Label_Stage = null;
		Sprite_Lock = null;
		Sprite_Icon = null;
		Label_Des = null;
		dataWidget = null;

		base.OnDestroy();
	}

	public void SetStoneAppear(Def.ECONTENTS_TYPE place, Def.EGAME_MODE_TYPE mode, int stagePID, int stonePID)
	{
		stageDataGO.SetActive(true);
		contentsDataGO.SetActive(false);

		_mode = mode;
		_iStagePID = stagePID;
		_iStonePID = stonePID;
		contentsType = place;

		// 잠금 조건
		//1. 모험 해금 조건으로 주어진 스테이지 달성 (3-3을 깨라 등) 
		//2.스테이지에서 요구하는 요구레벨 미달

		// 스테이지 ID와 모드를 통해 요구 레벨과 잠금 여부를 체크
		_isActive = Info_Manager.instance.Map.CheckRequireLvOnStage(mode, stagePID, out iNeedLv);

		// 스테이지 스프라이트 아틀라스 최적화 문제 해결을 위함
		Info_Map.Master_Stage sStageData = Info_Manager.instance.Map.GetStageInfo(mode, _iStagePID);
		IconUtil.SetCharIconAndAttr(Tex_StageChar, sStageData.iBossPID, Sprite_Attr, false);

		// 스테이지 라벨
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// Heroic campaign stages add a chapter prefix and also need the stage cleared to count as
		// active.
		if (mode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC || mode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
		{
			sb.Append( string.Format("[FFDF24]{0}{1} [FFFFFF]", (sStageData.iChapterIndex + 1), Info_Manager.instance.String.GetString("Unit20")) );
			// 챕터정보
			_isActive = _isActive && Info_Manager.instance.Map.IsClearStage(mode, stagePID);
		}
		SetSlotEnable(_isActive);

		sb.Append( Info_Manager.instance.String.GetString(sStageData.StageNameKey) );
		Label_Stage.text = sb.ToString();
	}

	public void SetStoneAppear(Def.ECONTENTS_TYPE place, int stonePID)
	{
		_iStonePID = stonePID;
		contentsType = place;

		stageDataGO.SetActive(false);
		contentsDataGO.SetActive(true);

		IconUtil.SetContentsIcon(Sprite_Icon, vecIconScale, place, true);
		Label_Des.text = Info_Item.Master_Item.GetItemAppearDes(place);

		// Content rows unlock only by player level.
		iNeedLv = (int)Def.Util.ConvertContentsToNeedLevel(place);

		SetSlotEnable(Info_Manager.instance.User.GetLevel() >= iNeedLv);
	}
	
	void SetSlotEnable(bool enable)
	{
		Sprite_Lock.SetActive(!enable);
		dataWidget.alpha = enable ? 1f : 0.6f;
	}

	public void OnClickAppear()
	{
		// If the level is too low, a toast is shown and nothing else happens.
		if (MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(iNeedLv))
		{
			return;
		}

		if(Info_Item.Master_Item.IsEnableMoveAppearPlace(contentsType))
		{
			//아이템 획득처에 따라 모험, 컨텐츠 이동
			switch (contentsType)
			{
				case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL:
				case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:
					// Both campaign sources jump into heroic mode, passing the stone and stage so
					// that stage can be focused.
					UI_Adventure_Manager.SetAndMoveAppearPlace(c_StoneAppearGameMode, _isActive, _iStonePID, _iStagePID);
					break;
				case Def.ECONTENTS_TYPE.DAILY_DUNGEON:
					MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, _mode, _iStagePID);
					break;
				case Def.ECONTENTS_TYPE.HEAVENLY_ISLAND: // 천공의 섬, 보스 찬트리는 천공의 섬 보스인지 체크해서 메세지 출력
					bool isOpen = Info_Manager.instance.HeavenlyIsland.IsOpenHeavenlyIsland();
					Info_HeavenlyIsland.HeavenlyIslandData islandData = Info_Manager.instance.HeavenlyIsland.GetCurIslandData();

					bool isNow = false;
					if(islandData != null)
					{
						// Jumping is allowed only while the island is open and its current boss
						// matches the character this stone summons.
						isNow = islandData.BossIconPID == Info_Manager.instance.Char.GetCharDataBySummonStonePID(_iStonePID).PID;
					}
					if (!isOpen || !isNow)
					{
						//현재 천공의 섬 보스가 아니다 메세지 출력
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg438");
					}
					else
					{
						MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, Def.EGAME_MODE_TYPE.END);
					}
					break;
				default:
					MonoSingleton<PanelManager>.instance.MoveToContentsPanel(contentsType, Def.EGAME_MODE_TYPE.END);
					break;
			}
		}
	}
}
