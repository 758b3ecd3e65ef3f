/*
 * Draws one stage marker on the adventure map: its flag, the chapter-stage number, stars,
 * hero-clear count and an optional summon-stone progress. InitObject must run first, because it
 * caches the stone label colour that the tint reuses. When a navigator tag is given, InitObject
 * moves clicks onto the tag's collider. In that case SetStageData keeps no click callback, and
 * SetState leaves this object's own collider alone.
 */
using UnityEngine;
using SRBaseDataTable;
using SRDefine;

public class UI_StageIcon : CachingMonoBehaviour
{
	#region Callback
	public delegate void FuncOnClick();
	#endregion
	
    [SerializeField] UISprite	Flag;
    [SerializeField] UISprite	Flag_bottom;
    [SerializeField] UILabel	Label_StageNum;
    [SerializeField] UILabel	Label_HeroCount;
    [SerializeField] GameObject ClearLevel; //* 0개일때 비활성화
    [SerializeField] GameObject[] ClearLevelStars = new GameObject[3]; //* 0~3까지 Star
    [SerializeField] BoxCollider _collider;
    [SerializeField] TweenRotation _twRotation;


	[SerializeField] Vector2 bigFlagSize;
	[SerializeField] Vector2 normalFlagSize;
	
	[SerializeField] Vector3 bigFlagStageNumLocation;
	[SerializeField] Vector3 smallFlagStageNumLocation;

	// 스테이지 스톤
	[SerializeField] GameObject 	stoneStageGO;
	[SerializeField] UIProgressBar	Bar_Stone;
	[SerializeField] UILabel		Label_Stone;
	[SerializeField] UITexture		Tex_Stone;
	[SerializeField] UISprite		Sprite_Stone;
	Color			stoneLabelColor;

	

    MLButtonTag 							_naviTagRef = null;		// 네비게이터 할당
	SoundLinker_UIButton					_naviTagSound = null;
    FuncOnClick                             _funcOnClick;





    protected override void OnDestroy()
    {
        Flag = null;
        Flag_bottom = null;
        Label_StageNum = null;
        Label_HeroCount = null;
        ClearLevel = null;
        ClearLevelStars = null;
        _collider = null;
		_naviTagRef = null;
        _funcOnClick = null;

		stoneStageGO = null;
		Bar_Stone = null;
		Label_Stone = null;
		Tex_Stone = null;
		Sprite_Stone = null;

        base.OnDestroy();
    }

    #region External Method
	/// <summary>
	/// With a navigator tag, the tag gets a collider the same size and centre as this object's,
	/// adding one if needed. This object's own collider is turned off so only the tag takes input.
	/// </summary>
	public void InitObject(Transform trParent, MLButtonTag naviTag)
	{
		SetParent(trParent);

		stoneLabelColor = Label_Stone.color;

		_naviTagRef = naviTag;
		if(_naviTagRef != null)
		{
			BoxCollider	collider = _naviTagRef.GetComponent<BoxCollider>();
			if(collider == null)	collider = _naviTagRef.gameObject.AddComponent<BoxCollider>();
			collider.size = _collider.size;
			collider.center = _collider.center;
			_collider.enabled = false;
			_naviTagSound = GetComponent<SoundLinker_UIButton>();
		}
	}

	public void SetStageData(Def.EGAME_MODE_TYPE mode, int chapterNum, int stageNum, byte byClearStar_Count, int iHeroClear_Count, bool bHiddenStage, FuncOnClick func)
  	{
        // The callback is stored only without a navigator tag, so OnClick does nothing when the
        // tag handles input.
        _funcOnClick = _naviTagRef == null ? func : null;

        Label_StageNum.text = chapterNum + "-" + stageNum;
        SetCurrentStageEfx(false);
        
        SetStageFlag(mode, bHiddenStage);

        // Example: two stars turns on stars 0 and 1 and hides star 2. Zero stars hides the whole
        // star group.
        if (byClearStar_Count > 0)
        {
            ClearLevel.SetActive(true);

            for (int i = 0; i < 3; i++)
            {
                bool bActive = i < byClearStar_Count;

                ClearLevelStars[i].SetActive(bActive);
            }
        }
		else
		{
			ClearLevel.SetActive(false);
		}

        // A negative count blanks the label. Zero is shown in red, and higher counts in white,
        // each followed by the "Info25" string.
        if (iHeroClear_Count < 0)
        {
            Label_HeroCount.text = string.Empty;
        }
        else
        {
			Label_HeroCount.color = iHeroClear_Count > 0 ? Color.white : Color.red;
        	Label_HeroCount.text = string.Format("{0}{1}", iHeroClear_Count, MonoSingleton<Info_Manager>.instance.String.GetString("Info25"));
		}
  	}

	/// <summary>
	/// A null stone hides the stone display and sets the flag back to its normal size and label
	/// position.
	/// </summary>
	public void SetStoneData(ref Info_Item.Master_Item stoneData)
	{
		if(stoneData != null)
		{
			Info_Manager infomanager = MonoSingleton<Info_Manager>.instance;

			Info_Item.HaveItemInfo haveItemInfo = infomanager.Item.TryGetHaveItem(stoneData.PID);
			Info_Char.Master_Char charData = infomanager.Char.GetCharDataBySummonStonePID(stoneData.PID);

			int iHaveAmount = haveItemInfo != null ? haveItemInfo.Qty : 0;
			int iNeedAmount = 0;

			// The needed amount comes from the owned card if the character is owned, otherwise
			// from the recipe for its first evolution.
			if(charData.isHaveCard)
			{
				iNeedAmount = infomanager.Card.GetNeedSummonStoneQty(charData.myCardInfo.nCard_UID);
			}
			else
			{
				iNeedAmount = infomanager.Card_Reference.GetEvolutionRecipeQty(charData.byFirstEvolution);
			}
			
			// A need of -1 means full: the bar is filled and "MAX" is shown. Otherwise, 12 owned
			// of 30 needed gives 0.4 and "12/30", and 30 of 30 shows "MAX".
			Bar_Stone.value = iNeedAmount == -1 ? 1 : (float)iHaveAmount / iNeedAmount;
			Label_Stone.text = iNeedAmount <= iHaveAmount 
									|| iNeedAmount == -1 
								? "MAX" : string.Format("{0}/{1}", iHaveAmount, iNeedAmount);
			IconUtil.SetCharSmallFaceIcon(Tex_Stone, charData.IconName);
			
			Flag.SetDimensions((int)bigFlagSize.x, (int)bigFlagSize.y);
			Label_StageNum.cachedTransform.localPosition = bigFlagStageNumLocation;

			stoneStageGO.SetActive(true);
		}
		else
		{
			stoneStageGO.SetActive(false);
			
			Flag.SetDimensions((int)normalFlagSize.x, (int)normalFlagSize.y);
			Label_StageNum.cachedTransform.localPosition = smallFlagStageNumLocation;
		}
	}
	
  	void SetStageFlag(Def.EGAME_MODE_TYPE mode, bool bHidden)
  	{
        string	spriteName = string.Empty;

		if(bHidden)
		{
			spriteName = "Flag_1";
		}
		else
		{
			switch(mode)
			{
			// Hidden stages always use Flag_1. Modes other than these two leave the sprite name
			// empty.
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:	spriteName = "Flag_0";	break;
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:	spriteName = "Flag_2";	break;
			}
		}

		Flag.spriteName = spriteName;
  	}

    public void SetState(UI_StageObject.ESTAGE_STATE state)
    {
		// Cleared and current stages are drawn at full brightness. All other states are dimmed to
		// half.
		float flagTint = (state == UI_StageObject.ESTAGE_STATE.CLEAR || state == UI_StageObject.ESTAGE_STATE.NOWSTAGE ) ? 1.0f : 0.5f;
		SetFlagColorTint(flagTint, flagTint, flagTint);

		// Only runs without a navigator tag, since InitObject already turned this collider off in
		// that case. The default state stays unclickable unless the test all-open flag is set.
		if(_naviTagRef == null)
		{
			if(state != default(UI_StageObject.ESTAGE_STATE)  ||  MonoSingleton<Info_Manager>.instance.Test.bStage_All_Open)
				_collider.enabled = true;
			else
				_collider.enabled = false;
		}
    }

    public void SetCurrentStageEfx(bool bOn)
    {
		// The rotation is reset first so a stopped effect never stays at a tilted angle.
		_twRotation.transform.localRotation = Quaternion.identity;
        _twRotation.enabled = bOn;
	}

  	void SetFlagColorTint(float r, float g, float b)
  	{
		Color	setColor = new Color(r, g, b, 1.0f);
		Flag.color = setColor;
       	Flag_bottom.color = setColor;
		Label_StageNum.color = setColor;
		
		// The bar's foreground alpha follows the tint, so it is 0.5 when the stage is dimmed.
		Bar_Stone.foregroundWidget.alpha = r;		// BackImage는 frag에 None값으로 넣어두니 알파는 변경됨.
		// At full tint the cached colour is put back exactly. Otherwise it is multiplied channel
		// by channel, which halves its RGB at 0.5 tint and keeps its alpha, because the tint's
		// alpha is 1.
		Label_Stone.color = setColor.r == 1 ? stoneLabelColor : stoneLabelColor*setColor;// 흰색으로 보여야하니
		Tex_Stone.color = setColor;
		Sprite_Stone.color = setColor;
  	}

    #endregion	// External Method


    #region Callback
	void OnClick()
	{
		if(_funcOnClick != null)	_funcOnClick();
	}
	#endregion

	/// <summary>
	/// Plays the button sound when the navigator tag reports a click, since this object's own
	/// collider is off in that setup.
	/// </summary>
	public void NotifyNaviTabClicked()
	{
		if(_naviTagSound != null)	_naviTagSound.Play();
	}
}
