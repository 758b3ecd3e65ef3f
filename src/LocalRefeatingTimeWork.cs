using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen's own set of timers: while repeating is on, once a second each entry's TimeWork (if
/// any) is brought up to date, which may run its end callback, and then the entry's repeat
/// callback is called with it. The ticks run as a coroutine of the owning behaviour, so they stop
/// with it.
/// </summary>
public class LocalRefeatingTimeWork
{
	private const float c_fRefeatInterval = 1f;

	private class Entry
	{
		public TimeWork.AtTimeMethod refeatMethod;
		public TimeWork work;
	}

	private MonoBehaviour _owner;
	private Dictionary<string, Entry> _dicWork = new Dictionary<string, Entry>();
	private List<KeyValuePair<string, Entry>> _lstTick = new List<KeyValuePair<string, Entry>>();
	private IEnumerator _coRefeat;

	public LocalRefeatingTimeWork(MonoBehaviour owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// Adds an entry, or replaces the one under the same key.
	/// </summary>
	public void InsertWork(string strKey, TimeWork.AtTimeMethod refeatMethod, TimeWork work = null)
	{
		Entry entry = new Entry();
		entry.refeatMethod = refeatMethod;
		entry.work = work;
		_dicWork[strKey] = entry;
	}

	public void StopWork(string strKey)
	{
		_dicWork.Remove(strKey);
	}

	public bool IsContainWork(string strKey)
	{
		return _dicWork.ContainsKey(strKey);
	}

	public void ClearAllWork()
	{
		_dicWork.Clear();
	}

	/// <summary>
	/// Starts the one-second ticks (restarting them if they were on).
	/// </summary>
	public void OnRefeating()
	{
		OffRefeating();
		if (_owner == null)
			return;

		_coRefeat = co_Refeat();
		_owner.StartCoroutine(_coRefeat);
	}

	public void OffRefeating()
	{
		if (_coRefeat != null)
		{
			if (_owner != null)
				_owner.StopCoroutine(_coRefeat);
			_coRefeat = null;
		}
	}

	public bool IsOnRefeating()
	{
		return _coRefeat != null;
	}

	public void Dispose()
	{
		OffRefeating();
		ClearAllWork();
		_owner = null;
	}

	private IEnumerator co_Refeat()
	{
		while (true)
		{
			yield return new WaitForSeconds(c_fRefeatInterval);
			Tick();
		}
	}

	/// <summary>
	/// One tick over all entries. Callbacks may add or stop entries; an entry stopped during the
	/// tick is not called any more.
	/// </summary>
	private void Tick()
	{
		_lstTick.Clear();
		_lstTick.AddRange(_dicWork);
		for (int i = 0; i < _lstTick.Count; i++)
		{
			Entry entry;
			if (!_dicWork.TryGetValue(_lstTick[i].Key, out entry) || entry != _lstTick[i].Value)
				continue;

			if (entry.work != null)
				entry.work.PlayWork();
			if (entry.refeatMethod != null)
				entry.refeatMethod(entry.work);
		}
		_lstTick.Clear();
	}
}
