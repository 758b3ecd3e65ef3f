/*
 * Counts a label up from zero to the used cost each time the component is enabled.
 */
using UnityEngine;

public class UI_RewardInfo_ST_UsedCost : CachingMonoBehaviour
{
    [SerializeField]
    private TweenCount _tweenCount;

    protected override void OnDestroy()
    {
        _tweenCount = null;

        base.OnDestroy();
    }

    void OnEnable()
    {
        if (null != _tweenCount)
        {
            _tweenCount.PlayForward();
        }
    }

    public void SetCost(int iUsedCost)
    {
        // Resets the tween to its start value. The count runs only when OnEnable plays it.
        _tweenCount.from = 0;
        _tweenCount.to = iUsedCost;
        _tweenCount.ResetToBeginning();
    }
}
