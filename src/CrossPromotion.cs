/*
 * Fetches a JSON list of promotion entries for a country code, then loads one image per entry in
 * order. Each image comes from a copy cached under the temporary cache path if there is one, or
 * else from the remote URL, in which case it is also written to that cache. Each image coroutine
 * starts the next index only after its own success, so entries load strictly in sequence and
 * imageList is keyed by entry index. CrossPromotionImageFileName is shared state:
 * LocalImageDownloadPath sets it and ImageDownload reads it, which lines up because only one load
 * runs at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using LitJson;

/** 
	* @file     CrossPromotion.cs
	* @ingroup  Rush1_PC
	* @brief    모비 크로스 프로모션 스크립트.
	* @date     2017-06-08
	*/
public class CrossPromotion : MonoSingleton<CrossPromotion> 
{
	private CrossPromotionList crossPromotionList;
	/// <summary>
	/// Parsed entries, each holding "id" and "url" keys; recreated on every JsonDownloadStart.
	/// </summary>
	private List<Dictionary<string,string>> notilist;
	/// <summary>
	/// Textures keyed by entry index; Dictionary.Add throws on a repeated key, so this is reset
	/// with notilist at each download start.
	/// </summary>
	private Dictionary<int,Texture2D> imageList;
	
	/// <summary>
	/// Entry count read from the JSON; it bounds both the parse loop and the image chain.
	/// </summary>
	private int notilistcnt;
	public bool isOnceStart;

	/// <summary>
	/// 크로스 프로모션 이미지 파일 이름.
	/// </summary>
	private string CrossPromotionImageFileName;
	private int _index;
	
	private int depth = 7;

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>
	/// 로딩씬에서 호출용.
	/// </summary>
	public void CrossPromotionStart()
	{
		// Goes straight to exit handling, so the loading scene resumes navigation without showing
		// any promotion popup.
		CrossPromotionExit();
	}

	/// <summary>
	/// 크로스 프로모션이 모두 닫힐때.
	/// </summary>
	public void CrossPromotionExit()
	{
		// Nothing shown here resets this to false once set.
		isOnceStart = true;
		// 네비게이션 다음 순서 체크 활성화.
		MonoSingleton<EventSysManager>.instance.mNavigation.SetEnable(true);

		// 네비게이션 다음 순서 체크.
		MonoSingleton<EventSysManager>.instance.CheckEventState();
	}

	/// <summary>
	/// 크로스 프로모션 리스트 생성.
	/// </summary>
	void LoadCrossPromotionList()
	{
		// The list is parented under the first UIAnchor found in the scene.
		UIAnchor anchor = FindObjectOfType<UIAnchor>();
		GameObject CrossPromotionListPrefab = Instantiate(SR_Global.Resource_Load_Prefab("Prefab/UI/Popup/CrossPromotionUI_List", true, false)) as GameObject;
		crossPromotionList = CrossPromotionListPrefab.GetComponent<CrossPromotionList>();
		CrossPromotionListPrefab.transform.SetParent(anchor.transform);					
		CrossPromotionListPrefab.transform.localPosition = new Vector3(0,-1,0);
		CrossPromotionListPrefab.transform.localScale= Vector3.one;
	}

	#region Download

	/// <summary>
	/// 크로스 프로모션 다운로드 시작 및 관련 변수 체크.
	/// </summary>
	public void JsonDownloadStart(string countryCode)
	{		
		notilist = new List<Dictionary<string, string>>();
		imageList = new Dictionary<int,Texture2D>();

		string DownloadPath = string.Empty;
		string CountryCode = countryCode;
		// A null or empty code becomes "empty", so the query always carries a country value.
		if(CountryCode == string.Empty || CountryCode == null)
		{
			CountryCode = "empty";
		}

		DownloadPath = "http://cross.promotion.example/MobiExtNotify/ExtNotify.aspx?os=aos&id=com.velrovo.rush&country=" + CountryCode + "&screen=row";

		Debug.Log("CrossPromotion JsonDownloadStart DownloadPath : " + DownloadPath);
		StartCoroutine(JsonDownload(DownloadPath));				
	}


	/// <summary>
	/// 크로스 프로모션 다운로드 처리.
	/// </summary>
	IEnumerator JsonDownload(string downloadUrl) 
	{			
		// The WWW is disposed when the coroutine leaves this block, including through yield break.
		using (WWW www = new WWW(downloadUrl)) 
		{
			yield return www;
					
			// On a network error or empty body nothing is parsed, no images load and
			// CrossPromotionExit is not called from here.
			if(string.IsNullOrEmpty(www.error) == false)
			{
				Debug.Log("\n CrossPromotion JsonDownload error");
				yield break;
			}
			else
			{
				if(www.size == 0)
				{
					Debug.Log("\n CrossPromotion JsonDownload size : 0");
					yield break;
				}

				// The JSON must hold notilistcnt and a notilist array with at least that many
				// elements, each with id and url; a missing key throws out of the coroutine.
				// Example: notilistcnt "2" yields entries 0 and 1.
				JsonData jsonDataWork = JsonMapper.ToObject(www.text);
				notilistcnt = int.Parse(jsonDataWork["notilistcnt"].ToString());
				for (int i = 0; i < notilistcnt; i++)
				{
					Dictionary<string,string> cachingData = new Dictionary<string, string>();
					cachingData.Add("id", jsonDataWork["notilist"][i]["id"].ToString());
					cachingData.Add("url", jsonDataWork["notilist"][i]["url"].ToString());
					notilist.Add(cachingData);
				}					

				if(notilistcnt > 0)
				{
					// Only index 0 is started here; each later index is started by the previous
					// one.
					StartCoroutine(LocalImageDownload(LocalImageDownloadPath(0),0));
				}
			}				
		}
	}




	/// <summary>
	/// 로컬에 저장된 이미지 다운로드를 위한 경로 생성 및 Debug.
	/// </summary>
	/// <param name="index">Index.</param>
	string LocalImageDownloadPath(int index)
	{
		// The file name is the last '/' segment: a url ending in "/abc" gives temporaryCachePath +
		// "/abc.png".
		string[] ImageFileName = notilist[index]["url"].Split('/');
		CrossPromotionImageFileName = ImageFileName[ImageFileName.Length-1];

		string DownloadPath = Application.temporaryCachePath + "/" + CrossPromotionImageFileName + ".png";
		Debug.Log("CrossPromotion LocalImageDownloadPath : " + DownloadPath);
		return DownloadPath;
	}


	/// <summary>
	/// 로컬에 저장된 이미지 다운로드.
	/// </summary>
	/// <returns>The image download.</returns>
	/// <param name="downloadUrl">Download URL.</param>
	/// <param name="index">Index.</param>
	IEnumerator LocalImageDownload(string downloadUrl, int index) 
	{
		using (WWW www = new WWW(downloadUrl)) 
		{
			yield return www;	
			int nextIndex = index+1;
			
			// An error reading the local file means no cached copy, so the remote URL with ".png"
			// appended is tried; that branch writes the cache and continues the chain.
			if(string.IsNullOrEmpty(www.error) == false)
			{	
				StartCoroutine(ImageDownload(notilist[index]["url"] + ".png",index));
				yield break;
			}
			else
			{
				// A zero-size result ends the chain, so later entries are not loaded.
				if(www.size == 0)
				{
					Debug.Log("\n CrossPromotion LocalImageDownload size 0");
					yield break;
				}

				Texture2D texture = www.texture;
				imageList.Add(index, texture);

				// With notilistcnt 3 the chain runs 0, 1, 2 and stops.
				if(nextIndex < notilistcnt)
				{
					StartCoroutine(LocalImageDownload(LocalImageDownloadPath(nextIndex), nextIndex));
				}	
			}
		}
		
	}

	IEnumerator ImageDownload(string downloadUrl, int index) 
	{
		using (WWW www = new WWW(downloadUrl)) 
		{			
			yield return www;		
			
			int nextIndex = index+1;
			
			if(string.IsNullOrEmpty(www.error) == false)
			{	
				Debug.Log("\n CrossPromotion ImageDownload error");
				yield break;
			}
			else
			{
				if(www.size == 0)
				{
					Debug.Log("\n CrossPromotion ImageDownload size 0");
					yield break;
				}

				imageList.Add(index, www.texture);
				// Re-encodes to PNG and saves under the name last set by
				// LocalImageDownloadPath(index), so the next run finds it locally.
				byte[] bytes = imageList[index].EncodeToPNG();
				File.WriteAllBytes(Application.temporaryCachePath + "/" + CrossPromotionImageFileName + ".png", bytes);

				if(nextIndex < notilistcnt)
				{
					// Continues the chain the same way as the local branch.
					StartCoroutine(LocalImageDownload(LocalImageDownloadPath(nextIndex), nextIndex));
				}				
			}
		}
	}

	#endregion Download
}
