/*
 * Plays a start-up splash sequence as a coroutine the caller can wait on. After one initial wait
 * of _splashPlayTime seconds, each object in _splashList is shown for that same time and then
 * hidden, one after another. With the default 1.5 s and two entries, the whole run lasts 4.5 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Panel_Splash : MonoBehaviour
{
    [SerializeField]
    private List<GameObject>    _splashList = new List<GameObject>();
    [SerializeField]
    private float               _splashPlayTime = 1.5f;

    void OnDestroy()
    {
        _splashList.Clear();
        _splashList = null;
    }

    public Coroutine PlayStartSplash()
    {
        return StartCoroutine( co_playSplash() );
    }

    private IEnumerator co_playSplash()
    {
        // 시작하자마자 올라가기 때문에 순수 로딩 시간을 벌기위한 타임을 준다.
        yield return new WaitForSeconds(_splashPlayTime);

        var itr = _splashList.GetEnumerator();
        while(itr.MoveNext())
        {
            itr.Current.SetActive(true);
            yield return new WaitForSeconds(_splashPlayTime);
            itr.Current.SetActive(false);
        }
    }
}
