/*
 * Controls a web view panel: Awake finds the WebViewObject on the same object, initializes it
 * hidden with fixed margins, LoadNotice shows the panel and loads a fixed page, and OnClose hides
 * it again.
 */
using UnityEngine;

public class Panel_WebView : MonoBehaviour {

	private WebViewObject _webViewObject;


	public string _NoticeURL = string.Empty;

	void Awake () {
		_webViewObject = gameObject.GetComponent<WebViewObject>();
		if(_webViewObject == null){
			Debug.LogError("WebViewObject Component Not Found!");
			return;
		}
		_webViewObject.Init (null);
		_webViewObject.SetMargins (65, 180, 65, 100);
		_webViewObject.SetVisibility (false);
	}

	public void LoadNotice() {
		// Relies on Awake having found a WebViewObject; otherwise _webViewObject stays null here.
		OnActive (true);
		_webViewObject.LoadURL ("http://www.naver.com");
	}

	void OnDestroy() {
		_webViewObject = null;
	}

	#region INTERFACE
	public void OnActive ( bool active ) {
		_webViewObject.SetVisibility (active);
		gameObject.SetActive (active);
	}
	#endregion

	#region EVENT_FUNC
	public void OnClose () {
		OnActive (false);
	}
	#endregion
}
