/*
 * Shows one top-bar counter (gold, diamonds, stamina or arena tries), picked by eTopType. Awake
 * hooks the count tween's finish callback, sets the icon sprite and size, and hides the object
 * until UI_TopInfo places it with SetTopPosition. SetTopInfo reads the current value from
 * Info_Manager and formats it. PlayChangeAni instead animates from an old to a new value and, when
 * the tween ends, re-reads the live value.
 */
using UnityEngine;

public class UI_TopIconBase : CachingMonoBehaviour 
{
	public UI_TopInfo.ETOPINFO_TYPE eTopType;
	[SerializeField] private UISprite Sprite_Icon;
	[SerializeField] private UILabel Label_Value;

	[SerializeField] private TweenCount tw_Count;
	/// <summary>
	/// Copied into the tween's ignoreTimeScale in Awake, so the count animation keeps running while
	/// the time scale is zero.
	/// </summary>
	public bool bUnscaledTime;
    private int iValue = 0;

	private int iPrevValue = 0;
	private int iNowValue = 0;

	protected virtual void Awake()
	{
		tw_Count.SetOnFinished( EndChagneAni );
		tw_Count.ignoreTimeScale = bUnscaledTime;
		SetTopIcon();
		
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Sprite_Icon = null;
		Label_Value = null;
		
		base.OnDestroy();
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// A type outside the four cases leaves iValue unchanged, and SetLabel then writes nothing.
	/// </summary>
	public virtual void SetTopInfo()
	{
		if( Label_Value == null )
		{
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UI_TopInfo.cs::SetTopInfo() :: Label_Value null\n");
			return;
		}
		switch( eTopType )
		{
			case UI_TopInfo.ETOPINFO_TYPE.EGOLD:		iValue = Info_Manager.instance.User.sUser.Gold;						break;
			case UI_TopInfo.ETOPINFO_TYPE.EDIA:			iValue = Info_Manager.instance.User.sUser.Dia;						break;
			case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:		iValue = Info_Manager.instance.User.sUser.Stamina;					break;
			case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY: iValue = Info_Manager.instance.Arena.ArenaCount; break;
		}
		
		SetLabel();
	}
  
    void SetLabel(){

        if( Label_Value == null ){
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UI_TopInfo.cs::SetTopInfo() :: Label_Value null\n");
            return;
        }

        switch(eTopType){
            
            case UI_TopInfo.ETOPINFO_TYPE.EGOLD:
                 Util.SetLabelTextAsSortOfMoney(Label_Value, iValue);
            break;
            case UI_TopInfo.ETOPINFO_TYPE.EDIA:
                Util.SetLabelTextAsSortOfMoney(Label_Value, iValue);
            break;
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                int userLv = Info_Manager.instance.User.GetLevel();
                string pTextPre = Util.ConvNumberToStringWithComma(iValue);
                // The bracketed hex is an NGUI colour tag for the "/max" part. Maximum stamina is
                // 60 at level 1 and level plus 60 above it; for example, level 25 with 24 stamina
                // shows 24/85.
                Label_Value.text = string.Format("{0}[BA8F5D]/{1}", pTextPre, userLv > 1 ? userLv + 60 : 60 );
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                Label_Value.text = string.Format("{0}[BA8F5D]/{1}", iValue, 5);
            break;

        }


    }
    	protected void Refresh()
	{
		SetTopInfo();
	}

	protected void SetTopIcon()
	{
		switch( eTopType )
		{
			case UI_TopInfo.ETOPINFO_TYPE.EGOLD:
				Sprite_Icon.spriteName = "icon_common_coin_gold";
				Sprite_Icon.GetComponent<UIWidget>().SetDimensions(40, 36);
                break;
			case UI_TopInfo.ETOPINFO_TYPE.EDIA:
				Sprite_Icon.spriteName = "icon_common_diamond";
				Sprite_Icon.GetComponent<UIWidget>().SetDimensions(36, 33);
                break;
			case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
				Sprite_Icon.spriteName = "icon_common_stamina";
				Sprite_Icon.GetComponent<UIWidget>().SetDimensions(39, 38);
                break;
			case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
				Sprite_Icon.spriteName = "icon_deckselect_mercenary";
				Sprite_Icon.GetComponent<UIWidget>().SetDimensions(82, 63);
			break;
		}
	}

	/// <summary>
	/// bClose is passed straight to SetActive, so true shows the icon.
	/// </summary>
	public void SetTopPosition( Vector3 vecPos, bool bClose )
	{
		cachingTR.localPosition = vecPos;
		SetActive( bClose );
    }

    /// <summary>
    /// Counts from the old to the new value. fixedValue carries the same maximum SetLabel shows:
    /// level-based for stamina, 5 for arena tries, 0 otherwise.
    /// </summary>
    public void PlayChangeAni(int _iPrevValue, int _iNowValue)
    {
        iPrevValue = _iPrevValue;
        iNowValue = _iNowValue;

        tw_Count.from = iPrevValue;
        tw_Count.to = iNowValue;

        switch (eTopType)
        {
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                int userLv = Info_Manager.instance.User.GetLevel();
                tw_Count.fixedValue = userLv > 1 ? userLv + 60 : 60;
	        break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                tw_Count.fixedValue = 5f;
            break;
	        default:
                tw_Count.fixedValue = 0f;
	        break;
        }

        tw_Count.enabled = true;
        tw_Count.PlayForward();
    }

	/// <summary>
	/// Resets the tween and re-reads the live value, so the label ends on the current amount rather
	/// than only the tween's target.
	/// </summary>
	void EndChagneAni()
	{
		tw_Count.ResetToBeginning();
		SetTopInfo();
	}

    public UILabel GetValueLabel()
    {
        return Label_Value;
    }
}
