/*
 * Builds and animates a drifting cloud layer. Create loads the prefab, parents it and runs Init,
 * which gives every existing child a leftward tween. SetCloud adds random copies of the serialized
 * cloud objects. Each tween carries a cloud to local x -850. ResetPosition then puts it back at x
 * 2700 with a random height and starts a new tween. OnEnable and OnDisable resume and pause the
 * tweens held in _ListTween.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CloudAnimation : CachingMonoBehaviour
{
    const float LimitScreenX = 2700f;
    const float LimitScreenY = 350f;

    [SerializeField]
    GameObject[] _goCloud;
    Transform[] _CloudChild;
    List<Tween> _ListTween = new List<Tween>();

    protected override void
    OnDestroy()
    {
        _goCloud = null;
        _CloudChild = null;
        _ListTween.Clear();
        base.OnDestroy();
    }

    void OnEnable() { PauseAnimation(false); }
    void OnDisable() { PauseAnimation(true); }

    public static CloudAnimation Create(Transform parent = null)
    {
        CloudAnimation cloudAnimation = null;
        GameObject prefab = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/SummonTraining/Cloud") as GameObject;
        if (prefab != null)
        {
            GameObject newGo = GameObject.Instantiate(prefab) as GameObject;
            if (newGo != null)
            {
                // A null parent leaves the clone at the scene root.
                newGo.transform.parent = parent;
                cloudAnimation = newGo.GetComponent<CloudAnimation>();
                cloudAnimation.Init();
            }
        }
        return cloudAnimation;
    }

    void Init()
    {
        // Cleared first so repeated Init calls do not pile up tweens.
        _ListTween.Clear();
        int childCount = cachingTR.childCount;
        _CloudChild = new Transform[childCount];
        for (int i = 0; i < childCount; ++i)
        {
            _CloudChild[i] = cachingTR.GetChild(i);
            _ListTween.Add( SetAnimation(_CloudChild[i]) );
        }
    }

    public void SetCloud(int createCount = 1)
    {
        // A negative count becomes 1; zero creates no clouds.
        createCount = createCount < 0 ? 1 : createCount;
        for (int i = 0; i < createCount; ++i)
        {
            // Integer Range excludes the top value, so this picks index 0, 1 or 2 of _goCloud.
            int rand = UnityEngine.Random.Range(0, 3);
            GameObject goNewCloud = GameObject.Instantiate(_goCloud[rand].gameObject) as GameObject;
            goNewCloud.transform.parent = cachingTR;
            goNewCloud.transform.localPosition = RandomPosition();
            _ListTween.Add(SetAnimation(goNewCloud.transform));
        }
    }

    /// <summary>
    /// SetSpeedBased turns the second argument into units per second (15–29, integer range), not a
    /// duration. A cloud leaving x 2700 at speed 20 covers 3550 units in about 177.5 s.
    /// </summary>
    Tween SetAnimation(Transform t) { return t.DOLocalMoveX(-850f, UnityEngine.Random.Range(15, 30)).SetSpeedBased(true).SetEase(Ease.Linear).OnComplete( ()=> { ResetPosition(t); }); }
    void ResetPosition(Transform t)
    {
        t.transform.localPosition = RandomPosition(true);
        SetAnimation(t);
    }
    Vector3 RandomPosition(bool overscreenX = false)
    {
        // Recycled clouds always start at the right limit, x 2700. New clouds are spread across
        // -800 to 2700. The height is random within ±350 and z stays at 1.
        float offsetX = overscreenX ? LimitScreenX : UnityEngine.Random.Range(-800f, LimitScreenX);
        float offsetY = UnityEngine.Random.Range(-350f, LimitScreenY);
        return new Vector3(offsetX, offsetY, 1f);
    }
    void PauseAnimation(bool bPause)
    {
        int endCount = _ListTween.Count;
        for (int i = 0; i < endCount; ++i)
        {
            if (bPause == true)
            {
                _ListTween[i].Pause();
            }
            else
            {
                _ListTween[i].Play();
            }
        }
    }
}
