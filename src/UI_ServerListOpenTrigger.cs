/*
 * When ServerIP is assigned, Awake deactivates it so it starts hidden.
 */
using UnityEngine;

public class UI_ServerListOpenTrigger : MonoBehaviour
{

	#region Inspector variables

	[SerializeField] private GameObject ServerIP;

	#endregion // Inspector variables

	#region MonoBehaviour



	private void Awake()
	{
        if(ServerIP != null)
            ServerIP.SetActive( false );      
	}

	#endregion // MonoBehaviours

}
