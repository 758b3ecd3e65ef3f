using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two-state button: in the on state OnObjects are shown and OffObjects hidden, and the reverse in
/// the off state; ColorChangeWidgets take the colour of the current state.
/// </summary>
public class StateButton : CachingMonoBehaviour {
	[SerializeField] private List<GameObject> OnObjects;    // 켜져야 하는 오브젝트들
	[SerializeField] private List<GameObject> OffObjects;   // 꺼져야 하는 오브젝트들
	[SerializeField] private List<UIWidget> ColorChangeWidgets;	// 색 변경에 쓰이는 위젯들

	[SerializeField] private Color OnStateColor;
	[SerializeField] private Color OffStateColor;

	//이거가 켜져있으면 외부에서 컨트롤 한다.
	[SerializeField] private bool ControlOutSide;
	//OnObject 이벤트
	[SerializeField] private EventDelegate onStateClickEvent; 
	//OffObject 이벤트
	[SerializeField] private EventDelegate offStateClickEvent;
	
	/// <summary>
	/// Starts true, so a click before any SetState or CheckState runs the on-state events.
	/// </summary>
	private bool bBtnState = true;
	
	protected override void OnDestroy()
	{
		Util.ListDeleteAll(OnObjects);
		Util.ListDeleteAll(OffObjects);
		Util.ListDeleteAll(ColorChangeWidgets);
		base.OnDestroy();
	}

	#region # public methods[override] - switch State!

	/// <summary>
	/// Every entry in the three lists must be non-null, or the loop stops partway and leaves a mix
	/// of states.
	/// </summary>
	public void SetState(bool bState)
	{
		bBtnState = bState;

		// 그냥 쭉 for문 돌려준다.
		for (var i = 0; i < OnObjects.Count; ++i)
		{
			OnObjects[i].SetActive(bBtnState);
		}
		for (int i = 0; i < OffObjects.Count; ++i)
		{
			OffObjects[i].SetActive(!bBtnState);
		}
		// 색깔 바꿔주자
		Color targetColor = bBtnState ? OnStateColor : OffStateColor;
		for (int i = 0; i < ColorChangeWidgets.Count; i++)
		{
			ColorChangeWidgets[i].color = targetColor;
		}
	}

	#endregion

	#region # event method - event or check state

	/// <summary>
	/// EnableEvent runs before the state check, so a subclass can prepare data that
	/// CheckStateMethod reads.
	/// </summary>
	private void OnEnable()
	{
		EnableEvent();

		//컨트롤 아웃사이드가 아닐때만 
		if (cachingGO.activeSelf == true)
		{		
			// With ControlOutSide set, the state is left as it was and the owner must call
			// SetState itself.
			if (ControlOutSide == false)
			{
				CheckState();
			}
		}
	}

	public void CheckState()
	{
		SetState(CheckStateMethod());
	}

	public bool GetState()
	{
		return bBtnState;
	}

	// OnState인 경우와 OffState인 경우가 나뉘어진다.
	private void OnClick()
	{
		// Clicks are ignored while the component is disabled, even if the GameObject is still
		// active.
		if (enabled)
		{
			if (bBtnState)
			{
				// The serialized delegate runs before the virtual hook.
				onStateClickEvent.Execute();
				OnStateClickEvent();
			}
			else
			{
				offStateClickEvent.Execute();
				OffStateClickEvent();
			}
		}

	}

	/// <summary>
	/// 이벤트 들어가기 전에 작동되는 거
	/// </summary>
	virtual protected void EnableEvent() { }

	/// <summary>
	/// On State 이벤트
	/// </summary>
	virtual protected void OnStateClickEvent() { }

	/// <summary>
	/// Off State 이벤트
	/// </summary>
	virtual protected void OffStateClickEvent() { }

	/// <summary>
	/// On인지 Off인지 체크할 메서드
	/// </summary>
	virtual protected bool CheckStateMethod() { return true; }

	#endregion
}
