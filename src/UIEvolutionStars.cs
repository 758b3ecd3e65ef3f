/*
 * Shows a row of star sprites for an evolution or enhancement level and can play an effect on each
 * lit star in turn. The serialized sprite is the first star, and the rest are cloned from it once.
 * SetEvolution either switches each star on or off in place, or shows only the first N stars and
 * centers them. PlayEffect uses the last level set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIEvolutionStars : CachingMonoBehaviour 
{
	const float c_efxPlayDelay = 0.3f;

	[SerializeField]
	private bool _useOnOffSprite = false;
	[SerializeField]
	private UISprite _sprStar = null;

	[SerializeField]
	private int _count = 5;
	[SerializeField]
	private int _paddingX = -2;

	/// <summary>
	/// Horizontal distance between star centers: sprite width plus padding, e.g. 30 + (-2) = 28.
	/// </summary>
	private int _strideX;

	private byte _byEvolution = 0;

	private List<UIStarWithEffect> _lstStar = new List<UIStarWithEffect>();

	void Awake()
	{
		InitStars();
	}

	protected override void OnDestroy()
	{
		_sprStar = null;
		Util.ListDeleteAll(ref _lstStar);
		base.OnDestroy();
	}

	void InitStars()
	{
		// Builds only once, and only with a sprite and a positive count. Later calls, including
		// the one in SetEvolution, do nothing.
		if (_sprStar != null && _lstStar.Count == 0 && _count > 0) {
			_strideX = _sprStar.width + _paddingX;

			GameObject goParentStar = cachingGO;
			GameObject goStar = _sprStar.cachedGameObject;
			_lstStar.Add(UIStarWithEffect.Create(goStar, _sprStar));

			for (int idx = 1; idx < _count; ++idx) {
				GameObject inst = NGUITools.AddChild(goParentStar, goStar);
				_lstStar.Add(UIStarWithEffect.Create(inst, null));
			}

			if (_useOnOffSprite)
			{
				SetPositionCenterAlign(_lstStar);
			}
		}
	}

	public void SetItemEnhance(int iPID, int iEnhancePoint)
	{
		Info_Item.Master_Item masterItem;
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
		if (infoMgr.Item.TryGetItem(iPID, out masterItem))
		{
			byte itemEnhance = masterItem.GetItemEnhance(iEnhancePoint);
			SetItemEnhance(itemEnhance);
		}
	}

	public void SetItemEnhance(byte byItemEnhance)
	{
		SetEvolution(byItemEnhance);
	}

	public void SetEvolution(byte byEvolution)
	{
		InitStars();

		_byEvolution = byEvolution;

		if (_useOnOffSprite)
		{
			int idx = 0;
			foreach (UIStarWithEffect star in _lstStar)
			{
				// Star idx is lit when idx is below the level, so level 3 lights stars 0 to 2.
				// Positions stay as InitStars laid them out.
				star.SetStarOn(idx < byEvolution);
				idx++;
			}
		}
		else
		{
			if (byEvolution > 0)
			{
				SetActive(true);

				List<UIStarWithEffect> lstStar = new List <UIStarWithEffect>();
				int idx = 0;
				foreach (UIStarWithEffect star in _lstStar)
				{
					if (idx < byEvolution) {
						lstStar.Add(star);
						star.SetActive(true);
					}
					else {
						star.SetActive(false);
					}
					idx++;
				}

				// Only the shown stars are centered, so level 3 of 5 centers three stars at the
				// stride.
				SetPositionCenterAlign(lstStar);
			}
			else
			{
				// Level 0 calls SetActive(false) on this component instead of switching individual
				// stars.
				SetActive(false);
			}
		}
	}

	void SetPositionCenterAlign(List<UIStarWithEffect> lstStar)
	{
		int cntStar = lstStar.Count;
		List<float> listCalcedPosition = IconUtil.CalcPositionCenterAlign(cntStar, _strideX);
		for (int idx=0; idx < cntStar; ++idx) {
			lstStar[idx].cachingTR.localPosition = new Vector3(listCalcedPosition[idx], 0f);
		}
	}

	public void PlayEffect()
	{
		StartCoroutine(co_StartEfxEvolStar());
	}
	
	IEnumerator co_StartEfxEvolStar()
	{
		// Capped at the star count so a level above _count doesn't index past the list.
		int cntActiveStar = Mathf.Min(_byEvolution, _lstStar.Count);

		for (int idx = 0; idx < cntActiveStar; ++idx)
		{
			_lstStar[idx].SetReadyPlayEffect();
		}
		
		// All stars are readied first, then played 0.3 s apart, so level 3 starts effects at 0,
		// 0.3 and 0.6 s.
		for (int idx = 0; idx < cntActiveStar; ++idx)
		{
			_lstStar[idx].PlayEffect();

			yield return new WaitForSeconds(c_efxPlayDelay);
		}
	}
}
