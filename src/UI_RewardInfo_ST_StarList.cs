/*
 * Reveals a given number of star objects one by one each time the component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_RewardInfo_ST_StarList : CachingMonoBehaviour
{
    [SerializeField]
    private float _showStarTermTime = 0.133f;

    [SerializeField]
    private List<GameObject> _lstStar = new List<GameObject>();
    private int _iStarCount;

    protected override void OnDestroy()
    {
        // Releases the star list through Util.ListDeleteAll before the base teardown runs.
        Util.ListDeleteAll(ref _lstStar);

        base.OnDestroy();
    }

    /// <summary>
    /// SetStarCount must run before the object is enabled, because the count is read only here.
    /// </summary>
    void OnEnable()
    {
        if (null != _lstStar && 0 < _iStarCount)
        {
            StartCoroutine(co_showStarSeq());
        }
    }

    IEnumerator co_showStarSeq()
    {
        int i = 0;
        IEnumerator<GameObject> itr = _lstStar.GetEnumerator();
        // Turns on one star per _showStarTermTime. With 3 stars at 0.133 s, the last star appears
        // about 0.266 s after the component is enabled.
        while (i < _iStarCount && itr.MoveNext())
        {
            itr.Current.SetActive(true);
            ++i;

            yield return new WaitForSeconds(_showStarTermTime);
        }
    }

    public void SetStarCount(int cntStar)
    {
        // The count is clamped to the number of stars available, and every star is hidden, ready
        // for the next reveal.
        _iStarCount = Mathf.Min(cntStar, _lstStar.Count);
        setHideAll();
    }

    private void setHideAll()
    {
        foreach (GameObject obj in _lstStar)
        {
            obj.SetActive(false);
        }
    }
}
