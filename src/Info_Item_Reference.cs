/*
 * Keeps the artifact enhancement table, which Data_Init loads into a dictionary keyed by item
 * rarity, and answers enhancement queries against it. The outer lookups find the row for a rarity
 * and forward the call to Master_EnhanceArtifact. They return 0 when the rarity has no row, so
 * queries made before Data_Init give zeros. Each row holds an ordered list of per-step point
 * costs. Its methods use running sums of that list to turn accumulated points into enhancement
 * levels, and they derive gold and Dia costs from point counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Info_Item_Reference : InfoType
{
    /// <summary>
    /// 유물 강화 Table
    /// </summary>
    private const string c_EnhanceArtifactTable = "Enhance_Artifact_Exp_Table";

    /// <summary>
    /// Holds one row per rarity. Loading replaces the whole dictionary rather than merging into it.
    /// </summary>
    private Dictionary <Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>	_dicEnhanceArtefact = new Dictionary<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>();


    /// <summary>
    /// 초기화
    /// </summary>
    public override void Data_Init()
    {
        // 테이블 로드
        Load_Enhance_Artifact_Exp_Table();
    }
    public override void Data_Release()
    {
        // Passes the field by ref so the helper can act on the dictionary this instance holds.
        Util.DicDeleteAll<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>(ref _dicEnhanceArtefact);
    }
    // 경험치 References	
    private void Load_Enhance_Artifact_Exp_Table()
    {
        string strPath = c_EnhanceArtifactTable;

        // Replaces the empty dictionary created at field initialisation with the loaded one.
        _dicEnhanceArtefact = LoadFile<Dictionary<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>>(strPath);
    }

    public bool TryGetEnhanceArtefact(Info_Item.ERARITY_TYPE itemRarityType, out Master_EnhanceArtifact info)
    {
        return _dicEnhanceArtefact.TryGetValue(itemRarityType, out info);
    }
    public Master_EnhanceArtifact FindEnhanceArtifact(Info_Item.ERARITY_TYPE itemRarityType,bool bNotAllowNull = true)
    {
        Master_EnhanceArtifact result;
        // When the rarity is missing and bNotAllowNull is true, an empty row is returned so
        // callers read a max of 0 and zero gold. With false, a missing rarity yields null.
        if (!TryGetEnhanceArtefact(itemRarityType,out result))
        {
            if (bNotAllowNull )
                result = new Master_EnhanceArtifact();
        }
        return result;
    }
    /// <summary>
    /// 해당 아이템 숙련도로 Enhance 얻기
    /// </summary>
    /// <param name="iAccumEnhancePoint"> 숙련도 </param>
    /// <returns></returns>
    public byte	GetItemEnhance(Info_Item.ERARITY_TYPE itemRarityType, int iAccumEnhancePoint)
    {
        Master_EnhanceArtifact info;
        // An unknown rarity counts as enhancement 0 rather than failing.
        return (TryGetEnhanceArtefact(itemRarityType, out info)) 
            ? info.GetItemEnhance(iAccumEnhancePoint) 
            : (byte)0;
    }
    public byte GetItemEnhanceMax(Info_Item.ERARITY_TYPE itemRarityType)
    {
        Master_EnhanceArtifact info;
        return (TryGetEnhanceArtefact(itemRarityType, out info))
            ? info.GetItemEnhanceMax()
            : (byte)0;
    }
    public int CalEnhanceNeedGold(Info_Item.ERARITY_TYPE itemRareType, int iEnhancePoint)
    {
        Master_EnhanceArtifact info;
        return (TryGetEnhanceArtefact(itemRareType, out info))
            ? info.CalEnhanceNeedGold(iEnhancePoint)
            : 0;
    }
    #region sub class
    [System.Serializable]
    public class Master_EnhanceArtifact
    {
        public readonly string TypeName;    // 등급
        public readonly int iNeedGold;         // 필요 골드 (증가량 1당 필요골드)
        /// <summary>
        /// Each entry is the cost of one step. The running sum up to entry i is the point total at
        /// which level i+1 is reached, and the entry count is the max level.
        /// </summary>
        private readonly List<int> lstNeedEnhancePoint;  // 강화 시 필요 Enhance Point

        public Master_EnhanceArtifact()
        {
            TypeName = string.Empty;
            iNeedGold = 0;
            lstNeedEnhancePoint = new List<int>();
        }
        public byte GetItemEnhanceMax() { return (byte)lstNeedEnhancePoint.Count; }
        /// <summary>
        /// 시작 포인트와 목표 포인트 사이의 강화 단계별 Enhance Point 구간
        /// </summary>
        /// <param name="startPoint">현재포인트</param>
        /// <param name="destPoint">목표포인트</param>
        /// <returns>구간이 없으면 빈 Queue( 0 Count )</returns>
        public Queue<int> GetEnhancePointSection(int startPoint, int destPoint)
        {
            Queue<int> result = new Queue<int>();

            // Equal points mean no movement, so the queue stays empty.
            if (startPoint != destPoint)
            {
                int offset = 0;
                if (startPoint < destPoint)
                {
                    foreach (var item in lstNeedEnhancePoint)
                    {
                        offset += item;
                        // Forward example with costs [10,20,30], start 5, dest 25: the thresholds
                        // are 10 and 30. 10 is enqueued, then 30 is enqueued and the loop stops,
                        // giving [10,30]. The first threshold at or past dest is included, not
                        // dest itself.
                        if (offset > startPoint)
                        {
                            if (offset < destPoint)
                            {
                                result.Enqueue(offset);
                            }
                            else
                            {
                                result.Enqueue(offset);
                                break;
                            }
                        }
                    }
                }
                // 강화취소의 경우
                else
                {
                    // Swaps so the loop can scan upward from the lower point toward the higher
                    // one.
                    int tmp = startPoint;
                    startPoint = destPoint;
                    destPoint = tmp;

                    var stk = new Stack<int>();
                    foreach(var item in lstNeedEnhancePoint)
                    {
                        offset += item;
                        if(offset >= startPoint)
                        {
                            // Pushes the lower bound first so that it is dequeued last.
                            if(stk.Count == 0 && startPoint < offset)
                            {
                                stk.Push(startPoint);
                            }

                            if(offset < destPoint)
                            {
                                stk.Push(offset);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Popping reverses the order. With costs [10,20,30], start 35 and dest 5, the
                    // stack [5,10,30] yields the queue 30,10,5, descending to the target.
                    while(stk.Count>0)
                    {
                        result.Enqueue(stk.Pop());
                    }
                }
            }

            return result;
        }
        public byte GetItemEnhance(int iAccumEnhancePoint)
        {
            byte result = 0;
            // 누적 체크
            foreach (var item in lstNeedEnhancePoint)
            {
                // Counts only fully paid steps. With [10,20,30] and 35 points, 35 becomes 25 then
                // 5, then -25 stops the loop, so the level is 2.
                iAccumEnhancePoint -= item;
                if (iAccumEnhancePoint < 0)
                    break;
                result++;
            }
            byte enhanceMax = GetItemEnhanceMax();
            return (result > enhanceMax)? enhanceMax : result;
        }
        public int GetAccumAllEnhancePoints()
        {
            // 강화에 필요한 acuum Point
            int iAccumEnhancePoint = 0;
            foreach (var item in lstNeedEnhancePoint)
            {
                iAccumEnhancePoint += item;
            }
            return iAccumEnhancePoint;
        }
        public int	GetAccumEnhancePoint(byte byEnhance)
        {
            // 강화에 필요한 acuum Point
            int iAccumEnhancePoint = 0;

            if (byEnhance > 0)
            {
                // Caps the count at the list length so a level beyond max sums the whole list.
                int count = Mathf.Min(byEnhance, lstNeedEnhancePoint.Count);
                
                for (int i = 0; i < count; i++) {
                    iAccumEnhancePoint += lstNeedEnhancePoint[i];
                }
            }
            return iAccumEnhancePoint;
        }
        public int CalcEnhancePointOffset(byte byEnhance, int iCurrEnhancePoint)
        {
            // Gives the points earned past the threshold of the given level, for example 35 at
            // level 2 with [10,20,30] gives 5.
            return iCurrEnhancePoint - GetAccumEnhancePoint(byEnhance);
        }
        public int GetNeedEnhancePoint(byte byEnhance)
        {
            int index = byEnhance;
            byte enhanceMax = GetItemEnhanceMax();
            // At or beyond max level, the last step's cost is reused instead of indexing past the
            // list.
            if (byEnhance >= enhanceMax)
                index = enhanceMax - 1; // 만렙

            return lstNeedEnhancePoint[index];
        }
        public int CalEnhanceNeedGold(int iAddEnhancePoint)
        {
            return iNeedGold * iAddEnhancePoint;
        }
        public int CalcEnhanceNeedDia(int iCurrEnhancePoint)
        {
            // Charges three per point still missing to full: a total of 60 and a current value of
            // 35 give 25 times 3, which is 75.
            int count = GetAccumAllEnhancePoints() - iCurrEnhancePoint;

            int dia = count * 3;

            return dia;
        }
    }
    #endregion
}
