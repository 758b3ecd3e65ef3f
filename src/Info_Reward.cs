/*
 * Loads the reward-box table and the arena reward table from data files, and also keeps a second
 * arena list holding only the rows flagged for display. Lookups fill caller lists with a box's
 * item PIDs, find the stages of a game mode that drop an item, and map arena tiers, first-reward
 * amounts or rank percentages to reward rows and tier sprites. The arena rows' position in the
 * file matters, because some lookups take a tier from a row's index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Info_Reward : InfoType
{
	[System.Serializable]
	public struct SItemBox
	{
		public int iPID;
		public float fPer;
		public int iCount;
	}
	[System.Serializable]
	public struct SRewardBox
	{
		public int iBoxPID;
		public int iPerType;
		public List<SItemBox> sListItemBox;
	}
	[System.Serializable]
	public struct SRewardItem
	{
		public int Item_PID;
		public float Item_Per;
	}

	
	[System.Serializable]
	public struct SArenaReward
	{		
		public byte TearNumber;				//티어 넘버
		public string TearName;				//티어 이름
		public byte TearLevel;				//티어 레벨
		public byte byShow;					//1:보여주기 0:보여주지 않기
		public string TearNameSeason;				//시즌 티어이름


		//1, 최초 보상
		public sArenaRewardItem[] FirstReward;				//최초 보상

		//2, 일일 보상
		public sArenaRewardItem[] DailyReward;				//일일 보상

		//3, 승리 보상
		public sArenaRewardItem[] WinReward;				//승리 보상

		//4, 시즌 보상
		public sArenaRewardItem[] SeasonReward;				//시즌 보상

		public int GradeMin;					//1~100% 등급 11
		public int GradeMax;					//이상 81까지의 숫자(갯수) 등급 11

		public int GradeMinSeason;					//1~100% 등급 11
		public int GradeMaxSeason;					//이상 81까지의 숫자(갯수) 등급 11

		public byte HideCount;					//최초보상 먹었을때 가리기
		public int NeedRankMin;					//이상
		public int NeedRankMax;					//이하
	}
	[System.Serializable]
	public struct sArenaRewardItem
	{
		public int ItemPID;
		public int ItemQuantity;		
	}

	
	public List<SArenaReward> ListArenaRewardDataShow;
	public List<SArenaReward> ListArenaRewardData = new List<SArenaReward>();
	/// <summary>
	/// REWARD_BOX_COUNT and REWARD_COUNT are not read anywhere in this class.
	/// </summary>
	const int REWARD_BOX_COUNT = 10;
	const int REWARD_COUNT = 4;
	const string c_Reward_Box_Table = "Reward_Box_Table";
	const string c_ArenaReward_Table = "ArenaReward_Table";

	[System.NonSerialized]
	private Dictionary<int, SRewardBox> DicRewardBoxData = new Dictionary<int, SRewardBox>();

	public Info_Reward()
	{
	}

	public override void Data_Init()
	{
        Load_Reward_Box_Table();
		Load_ArenaReward_Table();
	}

	public override void Data_Release()
	{
		Util.ListDeleteAll<SArenaReward>(ref ListArenaRewardData);
		Util.ListDeleteAll<SArenaReward>(ref ListArenaRewardDataShow);
        Util.DicDeleteAll<int, SRewardBox>(ref DicRewardBoxData);
	}

	#region Table Load Function
	private void Load_Reward_Box_Table()
	{
		// Json 파일 읽기
		string fileName = c_Reward_Box_Table;
		DicRewardBoxData = LoadFile<Dictionary<int, SRewardBox>>(fileName);
	}
	#endregion

	/// <summary>
	/// Rebuilds the display list on every load, keeping the rows with byShow == 1 in table order.
	/// </summary>
	private void Load_ArenaReward_Table()
	{
		// Json 파일 읽기
		string fileName = c_ArenaReward_Table;
		ListArenaRewardData = LoadFile<List<SArenaReward>>(fileName);
		ListArenaRewardDataShow = new List<SArenaReward>();
		for(int i = 0; i < ListArenaRewardData.Count; ++i)
		{
			if(ListArenaRewardData[i].byShow == 1)
			{
				ListArenaRewardDataShow.Add(ListArenaRewardData[i]);
			}
		}
	}

	/// <summary>
	/// 보상 박스 타입별 아이템 PID 가져오기
	/// </summary>
	/// <param name="iBoxPID">가져올 보상 Type</param>
	/// <param name="lstRewardItemPID">해당 Type의 Item PIDs</param>
	public void FillRewardBoxItemPIDs(int iBoxPID, ref List<int> lstRewardItemPID)
	{
		SRewardBox value;
		if(iBoxPID > 0 && DicRewardBoxData.TryGetValue(iBoxPID, out value))
		{
			for(int i = 0; i < value.sListItemBox.Count; ++i)
			{
				if(value.sListItemBox[i].iPID > 0)
				{
					lstRewardItemPID.Add(value.sListItemBox[i].iPID);
				}
			}
		}
	}

	/// <summary>
	/// 앱내 아이들 Master 데이터들 중 itemPID 를 가진 스테이지를 검색
	/// 키 : 스테이지 PID
	/// </summary>
	/// <param name="gameMode">아카식/영웅룬/월드보스/골드퀘스트</param>
	/// <param name="iItemPID"></param>
	/// <returns>스테이지 PID 목록</returns>
	public List<int> FindStagePlace(Def.EGAME_MODE_TYPE gameMode, int iItemPID)
	{
		// A stage is added once even if several of its reward entries match, because the inner
		// loop breaks after the first hit.
		List<int> lstStagePID = new List<int>();
		Dictionary<int, Info_Map.Master_Stage> dicGameData = MonoSingleton<Info_Manager>.instance.Map.GetGameModeData(gameMode);
		Dictionary<int, Info_Map.Master_Stage>.Enumerator iter = dicGameData.GetEnumerator();
		while(iter.MoveNext())
		{
			KeyValuePair<int, Info_Map.Master_Stage> kvp = iter.Current;
			List<int> lstRewardItemPID = kvp.Value.Get_RewardItemPID_List(false);

			for(int i = 0; i < lstRewardItemPID.Count; i++)
			{
				if(lstRewardItemPID[i] == iItemPID)
				{
					if(!lstStagePID.Contains(kvp.Key))
					{
						lstStagePID.Add(kvp.Key);
					}
					break;
				}
			}
		}

		return lstStagePID;
	}


	/// <summary>
	/// Uses the first row whose TearNumber matches, and returns 0 when no row has that tier.
	/// </summary>
	public byte GetArenaTearHideCount(byte byTear)
	{
		int TearIndex = ListArenaRewardData.FindIndex(item => item.TearNumber == byTear);

		if(TearIndex == -1)
		{
			return 0;
		}

		return ListArenaRewardData[TearIndex].HideCount;
	}

	
	/// <summary>
	/// Scans rows in order for the first FirstReward entry whose ItemQuantity equals currewarddia.
	/// It returns that row and hands back the row before it as nextreward. For example, a match in
	/// row 3 returns row 3 with row 2 as nextreward. With no match, both results are default
	/// structs.
	/// </summary>
	public SArenaReward FindArenaFirstAchieve(int currewarddia, out SArenaReward nextreward)
	{
		//다음 등급이 달성하면 상 수 있는 아이템	
		for(int i = 0; i < ListArenaRewardData.Count; ++i)
		{
			for(int j = 0; j < ListArenaRewardData[i].FirstReward.Length; j++)
			{
				if(ListArenaRewardData[i].FirstReward[j].ItemQuantity == currewarddia)
				{					
					// When the match is in row 0, backIndex is -1 and nextreward is a default struct.
					int backIndex = i - 1;

					nextreward = backIndex >= 0 ? ListArenaRewardData[backIndex] : new SArenaReward();

					return ListArenaRewardData[i];
				}
			}
		}

		//못찾았을때 넣어주는것
		SArenaReward reward;
		reward = new SArenaReward();
		nextreward = new SArenaReward();
		return reward;
	}
	

	//티어 이미지
	public void SetTearImg(UISprite Sprite_Tear, byte byTear)
	{
		switch(byTear)
		{
			case 1: Sprite_Tear.spriteName = "image_arena_grade_9_grandmaster"; break;

			case 2: 
			case 3: 
			case 4: Sprite_Tear.spriteName = "image_arena_grade_8_master"; break;

			case 5: 
			case 6: 
			case 7: Sprite_Tear.spriteName = "image_arena_grade_7_challenger"; break;

			case 8: 
			case 9: 
			case 10: Sprite_Tear.spriteName = "image_arena_grade_6_crystal"; break;

			case 11: 
			case 12: 
			case 13: Sprite_Tear.spriteName = "image_arena_grade_5_diamond"; break;

			case 14: 
			case 15: 
			case 16: Sprite_Tear.spriteName = "image_arena_grade_4_platinum"; break;

			case 17: 
			case 18: 
			case 19: Sprite_Tear.spriteName = "image_arena_grade_3_gold"; break;

			case 20: 
			case 21: 
			case 22: Sprite_Tear.spriteName = "image_arena_grade_2_silver"; break;

			case 23: 
			case 24: 
			case 25: Sprite_Tear.spriteName = "image_arena_grade_1_bronze"; break;

			case 26: Sprite_Tear.spriteName = "image_arena_grade_0_beginner"; break;

			default: Sprite_Tear.spriteName = string.Empty; break;
		}
	}
	/// <summary>
	/// Uses the same tier-to-sprite mapping as SetTearImg, but applies it to the grade sprite.
	/// </summary>
	public void SetTearGradeImg(UISprite teargrade, byte byTear)
	{
		switch(byTear)
		{
			case 1: teargrade.spriteName = "image_arena_grade_9_grandmaster"; break;

			case 2: 
			case 3: 
			case 4: teargrade.spriteName = "image_arena_grade_8_master"; break;

			case 5: 
			case 6: 
			case 7: teargrade.spriteName = "image_arena_grade_7_challenger"; break;

			case 8: 
			case 9: 
			case 10: teargrade.spriteName = "image_arena_grade_6_crystal"; break;

			case 11: 
			case 12: 
			case 13: teargrade.spriteName = "image_arena_grade_5_diamond"; break;

			case 14: 
			case 15: 
			case 16: teargrade.spriteName = "image_arena_grade_4_platinum"; break;

			case 17: 
			case 18: 
			case 19: teargrade.spriteName = "image_arena_grade_3_gold"; break;

			case 20: 
			case 21: 
			case 22: teargrade.spriteName = "image_arena_grade_2_silver"; break;

			case 23: 
			case 24: 
			case 25: teargrade.spriteName = "image_arena_grade_1_bronze"; break;

			case 26: teargrade.spriteName = "image_arena_grade_0_beginner"; break;

			default: teargrade.spriteName = string.Empty; break;
		}
	}
	/// <summary>
	/// The tier is the 1-based index of the last row where GradeMin &lt;= RankEndPer &lt;=
	/// GradeMax. Rows with GradeMax 0 never match. For example, with rows 1–1 and 2–5, a value of 3
	/// matches row 1, giving tier 2 and the master sprite. When no row matches, tier 0 clears the
	/// sprite name.
	/// </summary>
	public void SetTearImg_RankEndPer(UISprite Sprite_Tear, int RankEndPer)
	{
		byte curtear = 0;

		for(int i = 0; i < ListArenaRewardData.Count; ++i)
		{
			if(RankEndPer >= ListArenaRewardData[i].GradeMin)
			{
				if(ListArenaRewardData[i].GradeMax != 0)
				{
					if(RankEndPer <= ListArenaRewardData[i].GradeMax)
					{
						curtear = (byte)(i + 1);				
					}
				}
			}
		}

		SetTearImg(Sprite_Tear, curtear);
    }

}
