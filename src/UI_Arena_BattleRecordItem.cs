/*
 * One battle-record row. SetRecord shows the opponent's icon, tier, name, elapsed time and point
 * change, then styles the result by byWin. A byWin of 0 or 3 uses the lose icon, a red arrow and a
 * -90° rotation. Other values use the victory icon, a green arrow and +90°.
 */
using UnityEngine;


public class UI_Arena_BattleRecordItem : UIScrollCell
{
	[SerializeField]
	UITexture Tex_Char;
	[SerializeField]
	UITexture Tex_Frame;
	[SerializeField]
	UISprite Sprite_Arrow;
	[SerializeField]
	UISprite Sprite_Result;
	[SerializeField]
	UISprite Sprite_Tear;
	[SerializeField]
	UI_ArenaRank		_ArenaRank;
	[SerializeField]
	UILabel Label_ID;
	[SerializeField]
	UILabel Label_Day;
	[SerializeField]
	UILabel Label_DeltaRank;

	SRNet.TARENA_RECORD sRecord;

	protected override void OnDestroy()
	{
		Tex_Char = null;
		Tex_Frame = null;
		Sprite_Arrow = null;
		Sprite_Result = null;
		Label_ID = null;
		Label_Day = null;
		Label_DeltaRank = null;
		Sprite_Tear = null;
		_ArenaRank = null;

		base.OnDestroy();
	}

	public void SetRecord(SRNet.TARENA_RECORD _sRecord)
	{
		sRecord = _sRecord;

		IconUtil.SetCharIconWithFrame(Tex_Char, _sRecord.iCardIcon, Tex_Frame, _sRecord.iFrameIcon);
		MonoSingleton<Info_Manager>.instance.Reward.SetTearImg(Sprite_Tear, _sRecord.byTear);
		_ArenaRank.SetRank(_sRecord.byTear);
		Label_ID.text = sRecord.szEnemyName;
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Day, GetGapTime());

		string deltaString = Util.ConvNumberToStringWithComma(sRecord.iAddPoint);

		// Only positive changes get a '+', so 25 shows as "+25". Zero and negative values get no
		// added sign.
		if (_sRecord.iAddPoint > 0)
		{
			deltaString = string.Format("+{0}", deltaString);
		}

		Label_DeltaRank.text = deltaString;

		if (sRecord.byWin == 0 || sRecord.byWin == 3)
		{
			// When there is no point change, the arrow and the delta label are hidden for either
			// result.
			if (sRecord.iAddPoint == 0)
			{
				Label_DeltaRank.SetActive(false);
				Sprite_Arrow.SetActive(false);
			}
			else
			{
				Sprite_Result.spriteName = "icon_arena_lose";
				Sprite_Arrow.color = new Color32(248, 66, 0, 255);
				Sprite_Arrow.cachedTransform.localRotation = new Quaternion() { eulerAngles = new Vector3(0f, 0f, -90f) };      //  시계 방향.
				Sprite_Arrow.SetActive(true);
				Label_DeltaRank.SetActive(true);
			}
		}
		else
		{
			if (sRecord.iAddPoint == 0)
			{
				Label_DeltaRank.SetActive(false);
				Sprite_Arrow.SetActive(false);
			}
			else
			{
				Sprite_Result.spriteName = "icon_arena_victory";
				Sprite_Arrow.color = new Color32(139,248,0,255);
				Sprite_Arrow.cachedTransform.localRotation = new Quaternion() { eulerAngles = new Vector3(0f, 0f, 90f) };      //  시계 반대방향.
				Sprite_Arrow.SetActive(true);
				Label_DeltaRank.SetActive(true);
			}
		}

		// Runs after spriteName is set, so the localized sprite is based on the name chosen above.
		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(Sprite_Result);
	}

	/// <summary>
	/// Reports only the largest nonzero unit of the time since the record, using server time. For
	/// example, 1 day 5 hours gives "1+Info19", 3 hours gives "3+Info20", and under a minute gives
	/// "Info18".
	/// </summary>
	string GetGapTime()
	{
		System.TimeSpan gapTime = MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sRecord.lRegTime);
		int day = gapTime.Days;

		string dayStr = string.Empty;

		if (day == 0)
		{
			int hour = gapTime.Hours;

			if (hour == 0)
			{
				int min = gapTime.Minutes;
				if (min == 0)
				{
					dayStr = "Info18";
				}
				else
				{
					dayStr = string.Format("{0}+{1}", min, "Info21");
				}
			}
			else
			{
				dayStr = string.Format("{0}+{1}", hour, "Info20");
			}
		}
		else
		{
			dayStr = string.Format("{0}+{1}", day, "Info19");
		}

		return dayStr;
	}
}
