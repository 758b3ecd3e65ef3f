/*
 * Gives tagged UI objects one stored callback per input kind and switches them between a picking
 * layer and the button layer. The input handlers restore the button layer and run the stored
 * callback, clearing it first so each registration fires once and the callback may register a new
 * one. The click-or-drag callback is the fallback for both click and drag end.
 */
using UnityEngine;

public abstract class MLTag : CachingMonoBehaviour
{
	public delegate void delEvent(MLTag tag);
	
	delEvent clickEvent;
	delEvent pressEvent;
	delEvent dragEvent;
	delEvent clickOrdragEvent;
	public abstract Vector2 GetSize();

	protected override void OnDestroy()
	{
		base.OnDestroy();

		clickEvent = null;
		pressEvent = null;
		clickOrdragEvent = null;
		dragEvent = null;
	}

	/// <summary>
	/// Restores the button layer on every click, even with no callback. The click-or-drag fallback
	/// runs here without being cleared, so it can fire on repeated clicks until a drag end consumes
	/// it.
	/// </summary>
	void OnClick()
	{
		OffPicking();

		if(clickEvent != null)
		{
			delEvent temp = clickEvent;
			clickEvent = null;
			temp.Invoke(this);
		}
		else
		{
			if(clickOrdragEvent != null)
				clickOrdragEvent(this);
		}
	}
	
	void OnPress()
	{
		if(pressEvent != null)
		{
			OffPicking();

			delEvent temp = pressEvent;
			pressEvent = null;
			temp(this);
		}
	}

	void OnDragEnd()
	{
		if(dragEvent != null)
		{
			OffPicking();

			delEvent temp = dragEvent;
			dragEvent = null;
			temp(this);
		}
		else
		{
			if(clickOrdragEvent != null)
			{
				OffPicking();

				delEvent temp = clickOrdragEvent;
				clickOrdragEvent = null;
				temp(this);
			}
		}
	}

	/// <summary>
	/// Each Add method replaces the stored callback rather than combining with it, and passing null
	/// clears it.
	/// </summary>
	public void AddClickEvent(delEvent eventStack)
	{
		clickEvent = eventStack;
	}

	public void AddPressEvent(delEvent eventStack)
	{
		pressEvent = eventStack;
	}

	public void AddDragEvent(delEvent eventStack)
	{
		dragEvent = eventStack;
	}

	public void AddClickOrDragEvent(delEvent eventStack)
	{
		clickOrdragEvent = eventStack;
	}

	/// <summary>
	/// Puts the object on the PICKING layer and disables any UIDragScrollView on it. OffPicking
	/// restores the BTN layer and re-enables the drag.
	/// </summary>
	public void OnPicking()
	{
		gameObject.layer = (int)Def.LAYER.PICKING;
		var drag = cachingTR.GetComponent<UIDragScrollView>();
		if(drag != null)
		{
			drag.enabled = false;
		}
	}

	public void OffPicking()
	{
		gameObject.layer = (int)Def.LAYER.BTN;
		var drag = cachingTR.GetComponent<UIDragScrollView>();
		if(drag != null)
		{
			drag.enabled = true;
		}
	}

	public void AddDialogEvent(Info_Dialog.EBUBBLE_EVENT_TYPE type, delEvent eventStack)
	{
		switch(type)
		{
		case Info_Dialog.EBUBBLE_EVENT_TYPE.CLICK:
			AddClickEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.DRAG:
			AddDragEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.PRESS:
			AddPressEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.CLICK_AND_DRAG:
			AddClickOrDragEvent(eventStack);
			break;
		default:
			break;
		}
	}

	public Vector3 GetWorldPosition()
	{
		return transform.position;
	}

	public void ClearEvent()
	{
		clickEvent = null;
		pressEvent = null;
		dragEvent = null;
		clickOrdragEvent = null;
	}
}

public class MLTempTag : MLTag
{
	public override Vector2 GetSize()
	{
		return MLObjectTag.FindSize(transform);
	}

	void Start()
	{
		if(MonoSingleton<EventSysManager>.instance.isHaveNaviData == true)
		{
			gameObject.layer = (int)Def.LAYER.PICKING;
		}
	}

	public static MLTempTag AddTempTag(GameObject go)
	{
		MLTempTag temp = go.GetComponent<MLTempTag>();
		if(temp != null)
		{
			return go.GetComponent<MLTempTag>();
		}
		else
		{
			return go.gameObject.AddComponent<MLTempTag>();
		}
	}
}
