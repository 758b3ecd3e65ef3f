/*
 * Holds ranking lists received elsewhere, one list per ERANK_TYPE, and answers lookups, emptiness
 * checks and arena-season queries on them. The ARENA_SEASON list mixes several seasons, each
 * tagged through its iBattlePower field, which GetMaxSeasonNum and GetSeasonList read as a season
 * number.
 */
using UnityEngine;
using SRNet;
using System.Collections.Generic;

public class Info_Rank : InfoType {

	public const int MAX_RANK_LIST = 50;        //최대 랭킹 데이터

	public Dictionary<ERANK_TYPE, List<SRank>> dicRankList = new Dictionary<ERANK_TYPE, List<SRank>>();

    public override void Data_Init()
    {
        dicRankList = new Dictionary<ERANK_TYPE, List<SRank>>();
    }

	public override void Data_Release ()
	{
		Util.DicDeleteAll<ERANK_TYPE, List<SRank>>(ref dicRankList);
	}

	/// <summary>
	/// Stores the caller's list object itself, replacing any earlier list for that type.
	/// </summary>
	public void SetRankList(ERANK_TYPE _type, List<SRank> _lstRank)
	{
        if(dicRankList.ContainsKey(_type))
        {
            dicRankList[_type] = _lstRank;
        }
        else
        {
            dicRankList.Add(_type, _lstRank);
        }
	}

    /// <summary>
    /// Logs an error and returns null for an absent type, so callers must null-check the result.
    /// </summary>
    public List<SRank> GetRankList(ERANK_TYPE _type)
    {
        if (dicRankList.ContainsKey(_type))
        {
            return dicRankList[_type];
        }

        Debug.LogError(string.Format("Info_Rank : GetRankList method error. Type {0} is failed value", _type));
        return null;
    }

	/// <summary>
	/// Returns the highest iBattlePower in the ARENA_SEASON list, starting from 0. An empty list,
	/// or one with only non-positive values, gives 0, the same as a missing list.
	/// </summary>
	public int GetMaxSeasonNum()
	{
		if (!dicRankList.ContainsKey(ERANK_TYPE.ARENA_SEASON))
		{
			Debug.LogError(string.Format("Info_Rank : GetRankList method error. Type ARENA_SEASON is failed value"));
			return 0;
		}

		List<SRank> tempList = dicRankList[ERANK_TYPE.ARENA_SEASON];
		int tempNum = 0;

		for (int i = 0; i < tempList.Count; ++i)
		{
			if (tempList[i].iBattlePower > tempNum)
			{
				tempNum = tempList[i].iBattlePower;
			}
		}

		return tempNum;
	}

	/// <summary>
	/// Requires an ARENA_SEASON entry, because the indexer throws KeyNotFoundException for a
	/// missing key. Returns a new list holding, in their original order, the entries whose
	/// iBattlePower equals seasonNum.
	/// </summary>
	public List<SRank> GetSeasonList(int seasonNum)
	{
		List<SRank> tempList = dicRankList[ERANK_TYPE.ARENA_SEASON];
		List < SRank > returnList = new List<SRank>();

		for (int i = 0; i < tempList.Count; ++i)
		{
			if (tempList[i].iBattlePower == seasonNum)
			{
				returnList.Add(tempList[i]);
			}
		}

		return returnList;
	}

    public bool ClearRankList(ERANK_TYPE type)
    {
        if (dicRankList.ContainsKey(type))
        {
            return dicRankList.Remove(type);
        }

        return false;
    }

	public void ClearAllRankList()
	{
		dicRankList.Clear();
	}

    /// <summary>
    /// True only when the type is present and its list has at least one entry.
    /// </summary>
    public bool IsContainedData(ERANK_TYPE rank)
    {
        if (!dicRankList.ContainsKey(rank))
        {
            return false;
        }
        else
        {
            return dicRankList[rank].Count > 0 ? true : false;
        }
    }
}
