using UnityEngine;

/// <summary>
/// 기존 Star를 NGUI tween을 제거한 이후의 작업을 위한 호환성 처리 버전
/// </summary>
public class UIStarWithEffect : CachingMonoBehaviour
{
    /// <summary>
    /// Sprite names in the atlas for the lit and unlit star.
    /// </summary>
    const string c_starOn = "piece_common_star-char_on";
    const string c_starOff = "piece_common_star-char_off";

    [SerializeField] UISprite _sprStar;
    [SerializeField] NcEffectEventCatcher _efxEventCatcher;

    public int width
    {
        get { return _sprStar == null ? 0 : _sprStar.width; }
    }

    /// <summary>
    /// Reuses an existing component or adds one, then fills any reference that is still unset.
    /// </summary>
    public static UIStarWithEffect Create(GameObject go, UISprite spr = null)
    {
        var ret = go.GetComponent<UIStarWithEffect>();
        if(ret == null)
        {
            ret = go.AddComponent<UIStarWithEffect>();
        }

        ret.validateVariables(go, spr);
        return ret;
    }

    protected override void OnDestroy()
    {
        _sprStar = null;
        _efxEventCatcher = null;
        base.OnDestroy();
    }

    void validateVariables(GameObject go, UISprite spr)
    {
        if(_sprStar == null)
        {
            _sprStar = spr != null ? spr : go.GetComponent<UISprite>();
        }

        if(_efxEventCatcher == null && go.transform.childCount > 0)
        {
            _efxEventCatcher = go.GetComponentInChildren<NcEffectEventCatcher>(true);
        }

        // The callback is added only when EndEvent is empty, so calling Create again does not
        // register it twice.
        if(_efxEventCatcher != null && _efxEventCatcher.EndEvent.Count == 0)
        {
            EventDelegate.Add(_efxEventCatcher.EndEvent, OnEffectPlayDone);
        }
    }

    public void SetStarOn(bool bOn)
    {
        _sprStar.spriteName = bOn ? c_starOn : c_starOff;
    }

    /// <summary>
    /// 현재 prefab의 UISprite component가 active되지 않은 상태로 만든다.
    /// </summary>
    public void SetReadyPlayEffect()
    {
        _sprStar.enabled = false;
    }

    /// <summary>
    /// 현재 prefab의 효과를 강제로 재생한다.
    /// </summary>
    public void PlayEffect()
    {
        if(_efxEventCatcher != null)
        {
            _efxEventCatcher.PlayEffect();
        }
        else
        {
            // Without an effect the star is shown straight away, so the sequence still finishes.
            OnEffectPlayDone();
        }
    }

    /// <summary>
    /// NcEffectEventCatcher에 의해 호출되는 callback
    /// 최초시에 effect의 Dirty를 제거하기 위해서 딱 한번 호출된 이후에 다시 엎어준다.
    /// </summary>
    public void OnEffectPlayDone()
    {
        _sprStar.enabled = true;
        
        if(_efxEventCatcher != null)
        {
            _efxEventCatcher.OffEffect();
        }
    }
}
