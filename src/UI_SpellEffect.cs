using System.Collections.Generic;

using UnityEngine;

public class UI_SpellEffect : CachingMonoBehaviour
{
	// 그냥 외부에서 사용하기 쉽게, 그룹핑을 해두자.
	public enum E_TYPE
	{
		None,

		Imprint,    // 각인.
		Enhance,    // 강화.
		Evolution,  // 진화.
	}



	[SerializeField]
	private E_TYPE _type;

	// 경로.
	string _strPathPrefix;


	GameObject _currPlayEfx;
	
	Dictionary<int, GameObject> _dicEffect = new Dictionary<int, GameObject>();

	int _nSortOrder;

	// 리턴 콜백.
	public delegate void FuncOnEfxPlayDone();

	FuncOnEfxPlayDone	_funcOnEfxPlayDone;

	private bool bTouchOff = false;


	
    private void Awake()
    {
		// EE 타입 설정해줬을때만.
		if (_type != E_TYPE.None)
		{
			// 경로 설정.
			setPathPrefix();

			// The effect is sorted one above the panel found for this transform; with no panel the
			// order stays 0 and Play leaves the prefab's own order.
			UIPanel AperturePanel = AdjustSortingOrder.FindAffectedPanel(cachingTR);
			if (AperturePanel != null)
			{
				// 경통보다 무조건 윗단계에 나와야 보인다~

				_nSortOrder = AperturePanel.sortingOrder + 1;
			}
		}
	}

	void setPathPrefix()
	{
		// EE 타입에 따라 이펙트 경로도 분기를 해줍니다.
		switch(_type)
		{
			case E_TYPE.Imprint:
				_strPathPrefix = "Prefab/Effect/UI/Spell/Imprint/efx_ui_spirit_reel";
				break;
			case E_TYPE.Enhance:
				_strPathPrefix = "Prefab/Effect/UI/Spell/Enhance/efx_ui_spirit_up";
				break;
			case E_TYPE.Evolution:
				_strPathPrefix = "Prefab/Effect/UI/Spell/Evolve/efx_ui_spirit";
				break;
        }
	}

	protected override void OnDestroy()
	{
		_strPathPrefix		= null;

		_dicEffect.Clear();
		_dicEffect			= null;

		_currPlayEfx		= null;
		_funcOnEfxPlayDone	= null;

		base.OnDestroy();
	}	// OnDestroy()

	/// <summary>
	/// Disabling always stops a running effect without calling the callback, and turns touch back
	/// on if it was turned off.
	/// </summary>
	private void OnDisable()
	{
		Stop();
	}



	/// <summary>
	/// 이펙트 멈춤.
	/// </summary>
    public void Stop()
	{
		// 이펙트가 재생중일때만.
		if (_currPlayEfx != null)
		{
            // 리턴 콜백은 더 이상 받을 필요가 없음.
            _funcOnEfxPlayDone = null;
            
            // 재생 이펙트 꺼라~
            playEfxStop();
		}
	}	// Stop()

	/// <summary>
	/// 이펙트 플레이.
	/// </summary>
	public void Play(int iSpell_PID, FuncOnEfxPlayDone func, Transform trEfxParent = null, bool touchOff = false)
	{
		GameObject goEfx = null;

		// Set before playing because playEfxStop reads it; if Play is called while another effect
		// runs, the stop re-enables touch by the newer flag.
		bTouchOff = touchOff;

		// 경로 설정이 되고, 딕셔너리 탐색 실패한 경우.
		if (_strPathPrefix != null && _dicEffect.TryGetValue(iSpell_PID, out goEfx) == false)
		{
			// 경로 공식에 의해, SpellPID 연결.
			string strEfxPath = string.Format("{0}_{1}", _strPathPrefix, iSpell_PID);
			// The prefab is loaded without an instance and instantiated once below; that copy is
			// the cached effect.
			GameObject goPrefab = SR_Global.Resource_Load_Prefab(strEfxPath, isInstantiate: false) as GameObject;
			if (goPrefab != null)
			{
				// The instance is kept and reused per PID, so it only turns inactive after playing
				// and is not destroyed here.
				goEfx = (GameObject)GameObject.Instantiate(goPrefab);

				// 난 세팅값해줬잖아.
				Transform trEfxInstance = goEfx.transform;
				trEfxInstance.parent		= (trEfxParent == null) ? cachingTR : trEfxParent;
				trEfxInstance.localPosition	= Vector3.zero;
				trEfxInstance.localScale	= Vector3.one;

				if (_nSortOrder != 0)
				{
					SortingOrderUtil.SetOrder(goEfx, _nSortOrder);
				}
			}
			else
			{
				Debug.LogWarning("Not Spell Animator Effect Prefab" + iSpell_PID);
				goEfx = null;
			}
			
			// 추가해준다는 것은, 계속 유지하고 있겠다는 뜻.
			_dicEffect.Add(iSpell_PID, goEfx);
		}

		// goEfx이 있다는 것은 Instantiate성공 했거나 기존에 갖고 있었다는 뜻.
		if (goEfx != null)
		{
			// A second Play with the same PID replaces the current effect and callback without
			// stopping the earlier watcher.
			playEfx(goEfx, func);
		}
		else if (func != null)
		{
			func();
		}
    }   // Play()

	void playEfxStart()
	{
		// 이펙트를 켜고 재생합니다.
		_currPlayEfx.SetActive(true);
		if ( bTouchOff )
		{
			Util.SetCameraTouch( false );		
		}
	}	// playEfxStart()

	void playEfxStop()
	{
        // 이펙트를 끕니다.
        _currPlayEfx.SetActive(false);

		if ( bTouchOff )
		{
			Util.SetCameraTouch( true );		
		}

        _currPlayEfx = null;
	}	// playEfxStop()

	void playEfx(GameObject goEfx, FuncOnEfxPlayDone func)
	{
        _currPlayEfx			= goEfx;
		_funcOnEfxPlayDone		= func;

        playEfxStart();

        // 이펙트 플레이, 기다리기.
        EffectAnimWatcher watcher = EffectAnimWatcher.Create(_currPlayEfx, 2f);
		watcher.CheckStart(onEfxPlayDone);
	}	// playEfx()

	void onEfxPlayDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		// Guards against a watcher finishing after Stop already cleared the effect, so the
		// callback is not called twice or after a stop.
		if (_currPlayEfx == null)
		{
			return;
		}

        playEfxStop();

        // 리턴 콜백이 있냐.
        if (_funcOnEfxPlayDone != null)
        {
            // The callback may start a new Play that sets a new callback, which the line after
            // this then clears.
            _funcOnEfxPlayDone();

            _funcOnEfxPlayDone = null;
        }
    }	// onEfxPlayDone()


	/// <summary>
	/// 각인, 강화, 진화 동작 다되었을 때 호출. 직접 이펙트를 강제 해제해 줘야 캐릭터 모델 가려지는 현상을 막을 수 있다.
	/// </summary>
	public void ClearAll()
	{
		// Only the references are dropped; the effect instances stay under their parent and a
		// later Play creates new ones.
		_dicEffect.Clear();
	}
	

}   // class UI_SpellEffect
