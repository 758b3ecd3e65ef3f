/*
 * Holds a static message string and finds a child slider when started.
 */
using UnityEngine;

public class UI_WaitingBox : MonoBehaviour 
{
	public static string	MsgStr	= string.Empty;
	
	private UISlider	gauage;

	private void Start()
	{
		gauage = this.transform.GetComponentInChildren<UISlider>();
	}

    private void OnDestroy()
    {
        gauage = null;
    }
}
