/*
 * Shows one event entry and keeps its time label current. SetEventData fills the labels, styles
 * the background by event state, and links RefreshTime to the event's timer. OnDestroy and the
 * next SetEventData release that link. MoveScroll and MoveScroll_ToTop turn a target position into
 * a distance and start AutoScroll, which scrolls that far over autoScrollTime seconds.
 */
using UnityEngine;
using System.Collections;

public class UI_Event_Contents : CachingMonoBehaviour
{
	[SerializeField] private UISprite Sprite_Back = null;
	[SerializeField] private UILabel Label_Title = null;
	[SerializeField] private UILabel Label_Time = null;
	[SerializeField] private UILabel Label_EventText = null;
	[SerializeField] private UIScrollView scrollContents;

	protected UI_Event_Panel.EventData eventData;
	private Coroutine moveScroll;

	//스크롤을 끝까지 이동시켜는데 사용되는 시간.
	[SerializeField]
	private float autoScrollTime = 1.0f;
	protected override void OnDestroy()
	{
		if (eventData != null)
		{
			eventData.UnLinkTimer();
		}

		Sprite_Back = null;
		Label_Title = null;
		Label_Time = null;
		Label_EventText = null;
		scrollContents = null;

		base.OnDestroy();
	}

	/// <summary>
	/// data is passed by ref but only read here. The title is set before SetBackgroundImage because
	/// that call may append a state tag to it. RefreshTime is called once directly after linking so
	/// the time label is filled right away.
	/// </summary>
	public virtual void SetEventData(ref UI_Event_Panel.EventData data, bool scrollPosReset)
	{
		SetActive(true);

		if (eventData != null)
		{
			eventData.UnLinkTimer();
		}

		eventData = data;
		Label_Title.text = eventData.strEventTitle;
		Label_EventText.text = eventData.strEventText;

		SetBackgroundImage(eventData.GetState());
		eventData.LinkTimer(RefreshTime);
		RefreshTime(eventData.GetTimeWork());
		Refresh();

		if (scrollPosReset)
		{
			scrollContents.ResetPosition();
		}
	}

	/// <summary>
	/// A progressing event keeps the white background and gets the localized "Event2" string
	/// appended to its title inside an NGUI color tag. A standby event is tinted grey (170, 165,
	/// 165). Any other state stays white with the title unchanged.
	/// </summary>
	private void SetBackgroundImage(SRNet.EEVENT_STATE state)
	{
		Color32 col32ResultColor = Color.white;
		switch (state)
		{
			case SRNet.EEVENT_STATE.EVENT_PROGRESSING:
				Label_Title.text = string.Format("{0}[23A41A]({1})", Label_Title.text, MonoSingleton<Info_Manager>.instance.String.GetString("Event2"));
				break;
			case SRNet.EEVENT_STATE.EVENT_STAND_BY:
				col32ResultColor = new Color32(170, 165, 165, 255);
				break;
		}

		//decide color.
		Sprite_Back.color = col32ResultColor;
	}

	public virtual void Refresh()
	{

	}

	/// <summary>
	/// Under one minute the time uses the seconds format, otherwise days-hours-minutes; for example
	/// 45 seconds gives SS_STR and 90 seconds gives DD_HH_MM_STR. States other than progressing or
	/// standby get no prefix or color tag.
	/// </summary>
	protected virtual void RefreshTime(TimeWork work)
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		switch (eventData.GetState())
		{
			case SRNet.EEVENT_STATE.EVENT_PROGRESSING:
				//진행중.						
				text.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Event29"));
				text.AppendFormat(": [23A41A]");
				break;
			case SRNet.EEVENT_STATE.EVENT_STAND_BY:
				//대기중.
				text.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Event30"));
				text.Append(": [585858]");
				break;
		}

		if (work.GetTime().TotalMinutes < 1)
		{
			text.AppendFormat("{0}", work.GetTimeString(TimeWork.ETIME_FORMAT.SS_STR));
		}
		else
		{
			text.AppendFormat("{0}", work.GetTimeString(TimeWork.ETIME_FORMAT.DD_HH_MM_STR));
		}

		Label_Time.text = text.ToString();

	}

	protected void MoveScroll(Vector3  vecPos)
	{
		float fDist = Vector3.Distance(CalPosOnScroll(vecPos), scrollContents.transform.localPosition);
		moveScroll = StartCoroutine(AutoScroll(fDist));
	}

	/// <summary>
	/// Subtracts the panel's clip-region offset from x and y and drops z; for example (10, 200)
	/// with the clip region at (0, 50) gives (10, 150).
	/// </summary>
	public Vector3 CalPosOnScroll(Vector3  vecPos)
	{
		Vector3 _vector3 = new Vector3(vecPos.x - scrollContents.panel.baseClipRegion.x, vecPos.y - scrollContents.panel.baseClipRegion.y); 
		return _vector3;
	}

	public void MoveScroll_ToTop(Vector3 vecPos, float fObjHeight)
	{
		float fPanelHalfHeight = scrollContents.panel.height / 2;
		float fObjHalfHeight = fObjHeight / 2;

		// For example, panel height 600, clip y 0 and object height 100 give 300 + 0 - 50 = 250,
		// which is then subtracted from the target y.
		float fGap = fPanelHalfHeight + scrollContents.panel.baseClipRegion.y - fObjHalfHeight;
		Vector3 _vector3 = new Vector3(vecPos.x - scrollContents.panel.baseClipRegion.x, vecPos.y - fGap);
		
		float fDist = Vector3.Distance(_vector3, scrollContents.transform.localPosition);
		if(fDist > 331.0f)
		{
			fDist = 331.0f;
		}
		moveScroll = StartCoroutine(AutoScroll(fDist));
	}

	/// <summary>
	/// Scrolls at constant speed distance / autoScrollTime using unscaled time, and cuts the last
	/// step to what remains so the total is exact. For example, 300 units over 1 s at 0.02 s frames
	/// moves 6 units a frame for 50 frames. Vector3.Distance is never negative, so sign is 1 for
	/// the callers here.
	/// </summary>
	IEnumerator AutoScroll(float distWithMoveDir)
	{
		//sign이 1일 때는 scroll이 컨텐츠의 아래를 보여주는 방향. sign이 -1일 때는 scoll이 컨텐츠 윗부분을 보여주는 방향.
		float sign = Mathf.Sign(distWithMoveDir);    

		//distABS변수는 '이동해야하는 거리'의 부호를 무시한 크기이다.
		float distABS = Mathf.Abs(distWithMoveDir);  
		
		//컨텐츠를 다 보여주기 위해서 얼마만큼의 속력으로 스크롤 해야하는지를 자동계산해준다.
		float scrollSpeed = distABS / autoScrollTime;

		//{ Debug only..
		Vector3 vecResultPos = new Vector3(0.0f, scrollContents.transform.localPosition.y + distWithMoveDir);
		Debug.LogFormat("Scroll Move : result Pos {0}", vecResultPos);
		//}

		do
		{
			float delta = Time.unscaledDeltaTime * scrollSpeed;
			Debug.LogFormat("Scroll Move: delta value = {0}, distABS value = {1}", delta, distABS);
			if (delta < distABS)
			{
				//아직 여유가 있음.
				//distABS로 이동해야하는 거리가 남은 거리를 의미함.
				distABS -= delta;
			}
			else
			{
				//스크롤 경계 초과한 경우
				delta = distABS;
				distABS = 0;
			}
			
			scrollContents.MoveRelative(new Vector3(0.0f, sign * delta));

			yield return null;
		} while (distABS > 0);

		//이동 후 최종 낙하.(이벤트 UI 전체는 좀 다른 구조라서, 이 라인 빼니까 스크롤 묶임.)
		scrollContents.RestrictWithinBounds(false);

		StopCoroutine(moveScroll);
	}
}
