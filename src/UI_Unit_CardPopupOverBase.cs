/*
 * Base for unit card popups that report opening and closing to an owning UI_Unit_CardInfo.
 * InitPopup stores the owner, runs subclass event setup and hides the popup. UnitPopupOverBase
 * only reports isOverPopup as true.
 */
using UnityEngine;

public class UnitPopupBase : CachingMonoBehaviour {

	UI_Unit_CardInfo	_unitCardInfo	= null;

	public virtual bool isOverPopup
	{
		get { return false; }
	}
	protected override void OnDestroy()
	{
		_unitCardInfo	= null;

		base.OnDestroy();
	}
	public void InitPopup( UI_Unit_CardInfo unitCardInfo = null)
	{
		_unitCardInfo	= unitCardInfo;

		InitEvent();

		SetActive( false );
	}
	protected virtual void InitEvent()	{}
	//---------------------------
	protected void OpenEvent()
	{
		SetActive( true );

		if( _unitCardInfo != null )
		{
			_unitCardInfo. OnOpenPopup( this );
		}
	}
	/// <summary>
	/// CloseEvent runs first, so the owner is notified after the popup has been hidden.
	/// </summary>
	public void ClosePopup()
	{
		CloseEvent();

		if( _unitCardInfo != null )
		{
			_unitCardInfo.OnClosePopup( this );
		}
	}
	protected virtual void CloseEvent()
	{
		SetActive( false );
	}
}
public class UnitPopupOverBase : UnitPopupBase{
	public override bool isOverPopup
	{
		get { return true; }
	}
}
