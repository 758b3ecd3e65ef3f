/*
 * Each frame, turns this object toward cameraToLookAt; with fixedY it turns only about the
 * vertical axis.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {

	public GameObject cameraToLookAt;
	public bool fixedY = false;
	// Use this for initialization
	void Awake () {
		Debug.LogFormat("![BillBoard] Setting BillBoard=> GameObjName:'{0}'",gameObject.name);
	}
	
	// Update is called once per frame
	void Update () {

		if (fixedY){
			Vector3 pos = cameraToLookAt.transform.position - transform.position;
			// Only the height difference is kept, so the target is the camera at this object's
			// height: a camera at (3,5,4) and an object at (0,1,0) give the target (3,1,4).
			pos.x = pos.z = 0f;
			transform.LookAt(cameraToLookAt.transform.position-pos);

		}else if (cameraToLookAt!=null){
			transform.LookAt(cameraToLookAt.transform.position);
		}
	}
}
