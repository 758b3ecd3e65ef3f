using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a callback with the downloaded text once a WWW request has finished.
/// </summary>
public class ContinuationManager : MonoSingleton<ContinuationManager>
{
	public void Add(WWW www, Action<string> funcOnDone)
	{
		StartCoroutine(co_WaitDone(www, funcOnDone));
	}

	IEnumerator co_WaitDone(WWW www, Action<string> funcOnDone)
	{
		while (!www.isDone)
			yield return null;

		if (funcOnDone != null)
			funcOnDone(www.text);
	}
}
