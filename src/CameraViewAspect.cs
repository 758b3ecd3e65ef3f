/*
 * On Awake, sets every listed camera to a fixed 16:9 aspect, whatever the screen's real shape.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraViewAspect : MonoBehaviour 
{
	[SerializeField]
	List<Camera>		_lstCamera = new List<Camera>();
	
	void Awake()
	{
		if (_lstCamera.Count > 0) {
			float aspect = 16f/9f;
			foreach(Camera camera in _lstCamera) {
				camera.aspect = aspect;
			}
		}
	}
}
