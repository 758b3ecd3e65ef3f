/*
 * A static store of the current stage's bounds and settings, used to clamp positions.
 * OnLoadStageMap copies the BGM, shadow intensity and world-space area from a MapStageInfo. It
 * then calls CalcCharMovableArea, which derives an x band one screen wide from the map's start x.
 * AdjustMapPosXY clamps a position to that x band and to the stage's y range. Until a stage is
 * loaded, the defaults shown here apply.
 */
using UnityEngine;

public static class MapStageInfoMgr
{
	private static Info_Sound.E_BGM_BATTLE s_stageBGM = Info_Sound.E_BGM_BATTLE.Ingame01;

	private static Vector2 s_stageMovableMin = new Vector2(0f, -120f);

	private static Vector2 s_stageMovableMax = new Vector2(0f, 140f);

	private static float s_mapMovableMinX = 0f;

	private static float s_mapMovableMaxX = 0f;

	private static float s_shadowIntensity = 0.5f;

	public static Info_Sound.E_BGM_BATTLE StageBGM
	{
		get
		{
			return s_stageBGM;
		}
	}

	public static float MinPosY
	{
		get
		{
			return s_stageMovableMin.y;
		}
	}

	public static float MaxPosY
	{
		get
		{
			return s_stageMovableMax.y;
		}
	}

	public static float StageMinX
	{
		get
		{
			return s_stageMovableMin.x;
		}
	}

	public static float StageMaxX
	{
		get
		{
			return s_stageMovableMax.x;
		}
	}

	public static float MapMinX
	{
		get
		{
			return s_mapMovableMinX;
		}
	}

	public static float MapMaxX
	{
		get
		{
			return s_mapMovableMaxX;
		}
	}

	public static float shadowIntensity
	{
		get
		{
			return s_shadowIntensity;
		}
	}

	public static void OnLoadStageMap(MapStageInfo msi, float currMapStartPosX)
	{
		s_stageBGM = msi.stageBGM;
		s_shadowIntensity = msi.shadowIntensity;
		s_stageMovableMin = msi.areaCalcedMin;
		s_stageMovableMax = msi.areaCalcedMax;
		CalcCharMovableArea(currMapStartPosX);
	}

	public static void CalcCharMovableArea(float currMapStartPosX)
	{
		float screenWidth = CameraEffector.GetScreenWidth();
		// A 72-unit margin comes off each side; for example, start 0 and screen width 1280 give a
		// band from 72 to 1208.
		float num = 72f;
		s_mapMovableMinX = currMapStartPosX + num;
		s_mapMovableMaxX = s_mapMovableMinX + screenWidth - num * 2f;
		// When the stage's x bounds are equal, as both defaults are 0, they stay unchanged;
		// otherwise they only widen to take in the map band.
		if (s_stageMovableMin.x != s_stageMovableMax.x)
		{
			if (s_mapMovableMinX < s_stageMovableMin.x)
			{
				s_stageMovableMin.x = s_mapMovableMinX;
			}
			if (s_mapMovableMaxX > s_stageMovableMax.x)
			{
				s_stageMovableMax.x = s_mapMovableMaxX;
			}
		}
	}

	public static float AdjustPosX(float posX, float image_width)
	{
		// image_width pulls both ends of the band inward by that amount.
		return Mathf.Clamp(posX, s_mapMovableMinX + image_width, s_mapMovableMaxX - image_width);
	}

	public static float AdjustPosY(float posY)
	{
		return Mathf.Clamp(posY, s_stageMovableMin.y, s_stageMovableMax.y);
	}

	public static void AdjustMapPosXY(ref Vector3 pos, float image_width)
	{
		pos.x = AdjustPosX(pos.x, image_width);
		pos.y = AdjustPosY(pos.y);
		// z copies the clamped y, so depth follows vertical position.
		pos.z = pos.y;
	}
}
