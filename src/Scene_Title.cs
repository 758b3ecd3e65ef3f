/*
 * Plays the start splash on the serialized panel, and once that enumerator finishes, asks the
 * scene manager for the login scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using SRDefine;
using ValueDefine;
using SRNet;

public class Scene_Title : MonoBehaviour
{
	[SerializeField] private UI_Panel_Splash _panelSplash = null;

	void OnDestroy()
	{
		_panelSplash = null;
	}

	void Start()
	{
		StartCoroutine(co_PlaySplash());
	}

	IEnumerator co_PlaySplash()
	{
		yield return _panelSplash.PlayStartSplash();
		SR_SceneManager.instance.ChangeSceneToLogin();
	}
}
