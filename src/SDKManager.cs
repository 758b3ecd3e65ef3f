/*
 * Keeps one SDK holder object alive across scene loads and logs Awake and Start; GOOGLE_GCM_VALUE
 * starts empty.
 */
using UnityEngine;

public class SDKManager : MonoSingleton<SDKManager> 
{
	public string GOOGLE_GCM_VALUE = string.Empty;
	#region MonoBehaviour

	protected override void Awake()
	{
		base.Awake();

		Debug.Log("SDKManager Awake()");

		DontDestroyOnLoad (this);
	}
	
	// Use this for initialization
	void Start () 
	{
		Debug.Log("SDKManager Start()");
	}
	
	#endregion MonoBehaviour
}
