// Stand-in for unity-webview's WebViewObject: keeps the page address, margins and visibility it is given. No page
// is fetched or shown here.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	[NonSerialized] Action<string> mCallback;
	[NonSerialized] string mUrl;
	[NonSerialized] bool mVisible;
	[NonSerialized] int mLeft, mTop, mRight, mBottom;

	// cb receives messages sent from the page's scripts.
	public void Init(Action<string> cb)
	{
		mCallback = cb;
	}

	public void LoadURL(string url)
	{
		mUrl = url;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		mLeft = left;
		mTop = top;
		mRight = right;
		mBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		mVisible = v;
	}
}
