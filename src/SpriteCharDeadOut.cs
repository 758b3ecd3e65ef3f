/*
 * Takes over a dead character's SpriteDataPack and plays a dead-out effect on copies of its
 * skinned meshes. The constructor clones each SkinnedMeshRenderer object under a new root attached
 * to the animator transform and hides every original renderer. PlayDeadOutEfx applies
 * CharDeadOutEfx to the clones and watches the root with EffectAnimWatcher. When it finishes,
 * onPlayDone runs the done delegate once, deletes the clones and returns the pack through CleanUp,
 * whose restoreMeshes turns the originals back on. With no renderers the delegate runs at once and
 * _rootObj stays null, so PlayDeadOutEfx does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpriteCharDeadOut : SpriteCharOutBase
{
	public delegate void DeadOutDoneDelegate();

	private DeadOutDoneDelegate _onDeadOutDone;

	private GameObject _rootObj;

	private List<GameObject> _lstDeadOutEfxObj = new List<GameObject>();

	private SpriteCharDeadOut(int iPID, SpriteDataPack sdp, DeadOutDoneDelegate func)
		: base(iPID, sdp)
	{
		Renderer[] renderers = sdp.renderers;
		if (renderers != null && renderers.Length > 0)
		{
			_rootObj = new GameObject();
			Transform transform = _rootObj.transform;
			transform.parent = sdp.trAnimator;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			transform.localRotation = Quaternion.identity;
			IEnumerator enumerator = renderers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Renderer renderer = current as Renderer;
				SkinnedMeshRenderer skinnedMeshRenderer = renderer as SkinnedMeshRenderer;
				if (skinnedMeshRenderer != null)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(skinnedMeshRenderer.gameObject);
					// Copies the source's local position, scale and rotation so the clone keeps
					// its offset under the new root.
					setMeshParent(gameObject.transform, transform, skinnedMeshRenderer.transform);
					_lstDeadOutEfxObj.Add(gameObject);
				}
				// Every original renderer is hidden, skinned or not; only skinned ones get a
				// visible clone.
				renderer.gameObject.SetActive(false);
			}
			_onDeadOutDone = func;
		}
		else
		{
			// Runs synchronously inside the constructor, before Create returns.
			func();
		}
	}

	/// <summary>
	/// Returns null when CharDeadOutEfx is not valid or no pack is handed over; the delegate is
	/// then never called, so the caller must handle the null.
	/// </summary>
	public static SpriteCharDeadOut Create(ICharObj charObj, DeadOutDoneDelegate func)
	{
		SpriteCharDeadOut result = null;
		if (CharDeadOutEfx.IsValid())
		{
			SpriteDataPack spriteDataPack = charObj.HandOverSpriteDataPack();
			if (spriteDataPack != null)
			{
				result = new SpriteCharDeadOut(charObj.GetPID(), spriteDataPack, func);
			}
		}
		return result;
	}

	private void setMeshParent(Transform trChild, Transform trParent, Transform trSrc)
	{
		trChild.parent = trParent;
		trChild.localPosition = trSrc.localPosition;
		trChild.localScale = trSrc.localScale;
		trChild.localRotation = trSrc.localRotation;
	}

	public void PlayDeadOutEfx()
	{
		if (_rootObj == null)
		{
			return;
		}
		using (List<GameObject>.Enumerator enumerator = _lstDeadOutEfxObj.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CharDeadOutEfx.SetDeadOutEfx(enumerator.Current);
			}
		}
		EffectAnimWatcher effectAnimWatcher = EffectAnimWatcher.Create(_rootObj);
		effectAnimWatcher.CheckStart(onPlayDone);
	}

	/// <summary>
	/// Clearing the delegate after it runs keeps a second completion from calling it again.
	/// </summary>
	private void onPlayDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		if (_onDeadOutDone != null)
		{
			_onDeadOutDone();
			_onDeadOutDone = null;
		}
		_rootObj = null;
		Util.ListDeleteAll(ref _lstDeadOutEfxObj);
		CleanUp();
		UnityEngine.Object.Destroy(playDoneWatcher.cachingGO);
	}

	/// <summary>
	/// Reactivates every renderer that the constructor hid; it runs from both CleanUp and
	/// HandOverSpriteDataPack.
	/// </summary>
	protected override void restoreMeshes()
	{
		if (_spriteDataPack != null)
		{
			Renderer[] renderers = _spriteDataPack.renderers;
			if (renderers != null)
			{
				IEnumerator enumerator = renderers.GetEnumerator();
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					Renderer renderer = current as Renderer;
					renderer.gameObject.SetActive(true);
				}
			}
		}
	}
}
