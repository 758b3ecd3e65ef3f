/*
 * Swaps the board's background sprites between the day, sunset and night looks. Each StageDataSet
 * holds one StageData per sprite set plus a tint color. ChangeStage picks a set by index and
 * applies its entries, in order, to the inherited _lstSpriteSet. On destroy, the Release methods
 * clear the nested sprite id lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class SummonTrainingBG : MapStage
{
    public enum ESTAGE_TYPE
    {
        DAY = 0,
        SUNSET = 1,
        NIGHT = 2,
        MAX = 3,
    }

    [System.Serializable]
    public class StageData
    {
        [SerializeField]
        List<int> lstSpriteID = new List<int>();

        public void Release()
        {
            if (lstSpriteID != null)
            {
                lstSpriteID.Clear();
                lstSpriteID = null;
            }
        }

        /// <summary>
        /// The color goes by reference, so every entry in a data set hands ChangeSprite the same
        /// color field of that set.
        /// </summary>
        public void ApplyToSpriteSet(StageSpriteSet spriteSet, ref Color spriteColor)
        {
            spriteSet.ChangeSprite(lstSpriteID, ref spriteColor);
        }
    }

    [System.Serializable]
    public class StageDataSet
    {
        [SerializeField]
        List<StageData> lstSpriteData = new List<StageData>();

        [SerializeField]
        Color spriteColor = Color.white;

        public void Release()
        {
            if(lstSpriteData != null)
            {
                foreach(StageData stageData in lstSpriteData)
                {
                    stageData.Release();
                }
                lstSpriteData.Clear();
                lstSpriteData = null;
            }
        }

        public void ApplyToSpriteSet(List<StageSpriteSet> lstSpriteSet)
        {
            int spriteCount = lstSpriteSet.Count;
            int setCount = lstSpriteData.Count;

            // Only pairs up to the shorter list: 5 sprite sets with 3 data entries update just the
            // first 3.
            int loopCount = Mathf.Min(spriteCount, setCount);
            for (int i = 0; i < loopCount; ++i)
            {
                lstSpriteData[i].ApplyToSpriteSet(lstSpriteSet[i], ref spriteColor);
            }
        }
    }

    [HideInInspector]
    [SerializeField]
    StageDataSet[] _stageDataSet = new StageDataSet[(int)ESTAGE_TYPE.MAX];

    int _idxCurrDataSet = -1;

    protected override void OnDestroy()
    {
        if(_stageDataSet != null)
        {
            foreach(StageDataSet dataSet in _stageDataSet)
            {
                dataSet.Release();
            }
            _stageDataSet = null;
        }

        base.OnDestroy();
    }

    public void ChangeStage(int index)
    {
        // _idxCurrDataSet starts at -1, so the first call always goes on to apply a set.
        if (_idxCurrDataSet == index)
            return;

        // Out-of-range indices are clamped: with 3 sets, 7 becomes 2 and -1 becomes 0.
        index = Mathf.Clamp(index, 0, _stageDataSet.Length - 1);
        _stageDataSet[index].ApplyToSpriteSet(_lstSpriteSet);
    }
}
