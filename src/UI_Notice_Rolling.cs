using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banner that scrolls each notice from the right edge of its strip to past the left edge, one
/// after another, and hides itself when none are left.
/// </summary>
public class UI_Notice_Rolling : CachingMonoBehaviour
{
	[SerializeField] private UILabel	_labelNotice;
	[SerializeField] private float		_fViewWidth		= 800f;	// width of the strip the text crosses
	[SerializeField] private float		_fMoveSpeed		= 120f;	// units per second

	private Queue<string>	_queNotice	= new Queue<string>();
	private bool			_bRolling;

	protected override void OnDestroy()
	{
		_labelNotice = null;
		_queNotice.Clear();
		base.OnDestroy();
	}

	void OnDisable()
	{
		// Coroutines stop with the object; queued notices start again on the next SetNotice_co.
		_bRolling = false;
	}

	public void SetNotice_co(string strNotice)
	{
		_queNotice.Enqueue(strNotice);
		if (!_bRolling)
		{
			SetActive(true);
			StartCoroutine(co_Rolling());
		}
	}

	IEnumerator co_Rolling()
	{
		_bRolling = true;
		Transform trLabel = _labelNotice.transform;
		while (_queNotice.Count > 0)
		{
			_labelNotice.text = _queNotice.Dequeue();

			float fHalf = _fViewWidth * 0.5f;
			float x = fHalf;
			float xEnd = -fHalf - _labelNotice.width;
			Vector3 pos = trLabel.localPosition;
			while (x > xEnd)
			{
				pos.x = x;
				trLabel.localPosition = pos;
				yield return null;
				x -= _fMoveSpeed * Time.deltaTime;
			}
		}
		_bRolling = false;
		SetActive(false);
	}
}
