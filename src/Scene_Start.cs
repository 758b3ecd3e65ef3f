/*
 * On its first frame, asks the scene manager to switch to the title scene.
 */
using UnityEngine;



public class Scene_Start : MonoBehaviour {

	void Awake()
	{

	}

	void Start ()
	{
		SR_SceneManager.instance.ChangeSceneToTitle();
	}

}
