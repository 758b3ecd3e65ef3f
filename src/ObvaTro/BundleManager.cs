/*
 * Manages the asset bundles for the running platform: it picks a download location, loads the
 * platform manifest and a JSON bundle list, and predownloads the bundles marked for it.
 * Initialization runs as one coroutine through the STATUS steps. It records the last step that
 * succeeded, so a retry after a timeout resumes at the step that failed instead of starting over.
 * The nested ManagedBundle class keeps one reference-counted entry per manifest bundle and polls
 * the downloads still in flight. Update drives that polling every frame, and it updates the
 * AsyncBundleRequest queue only once initialization has finished or failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace ObvaTro
{
	public class BundleManager : MonoSingleton<BundleManager>
	{
		#region External Constructor & Properties
		/// <summary>
		/// The member name is used as a folder name in every download URL, so renaming a member
		/// changes where bundles are fetched from.
		/// </summary>
		public enum PLATFROM
		{
			Standalones, WebPlayer, Android, iOS, NONE
		}
		
		/// <summary>
		/// The order of the members matters: CoInitialize compares statuses with "&lt;" to decide
		/// which steps a retry may skip.
		/// </summary>
		public enum STATUS
		{
			NONE,
			INITIALIZE_STARTED,
			LOADING_MANIFEST,
			LOADING_BUNDLEINFO,
			LOADED_BUNDLEINFO,
			PREDOWNLOADING,
			INITIALIZED,
			ERROR,
		}
		
		public static STATUS	currentStatus{get{return s_currentStatus;} private set{s_currentStatus = value;}}
		public static bool		isCDNRespondWaitTimeOver{get{return	s_isWWWTimeOver;}}
		public static string	error{get{return s_error;} private set{s_error = value;}}
		public static bool		isInitialized{get{return (currentStatus == STATUS.INITIALIZED);}}
		/// <summary>
		/// This is true while CoInitialize waits at LOADED_BUNDLEINFO for StartPredownload. It is
		/// also true when no bundle needs predownloading, until the next frame moves the status on.
		/// </summary>
		public static bool		isReadyPredownload{get{return (currentStatus == STATUS.LOADED_BUNDLEINFO);}}
		public static bool		isError{get{return (currentStatus == STATUS.ERROR);}}

		/// <summary>
		/// Unlisted platforms give NONE, which then becomes the folder name "NONE" in the download
		/// URL.
		/// </summary>
		public static PLATFROM RuntimeBundlePlatform
		{
			get
			{
				switch (Application.platform)
				{
				case RuntimePlatform.Android:
					return PLATFROM.Android;
				case RuntimePlatform.IPhonePlayer:
					return PLATFROM.iOS;
				case RuntimePlatform.WindowsWebPlayer:
				case RuntimePlatform.OSXWebPlayer:
					return PLATFROM.WebPlayer;
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.OSXPlayer:
					return PLATFROM.Standalones;
				default:
					Debug.LogError("BundleManager.GetRuntimePlatform - Not supported platform! = " + Application.platform.ToString());
					return PLATFROM.NONE;
				}
			}
		}

		/// <summary>
		/// A custom URL only takes effect if it is set before OnAwake builds s_downloadPlatformUrl.
		/// </summary>
		public static string customDownloadURL
		{
			get{return s_customDownloadUrl;}
			set{s_customDownloadUrl = value;}
		}

		public static bool downloadURLFromServer { get{return s_downloadUrlFromServer;} }
		#endregion // External Constructor & Properties

		#region Internal Constructor
		/// <summary>
		/// One entry of the JSON dictionary in BundleInfo.txt, keyed by bundle name. fileSize is
		/// summed into totalPreloadSize.
		/// </summary>
		public class BundleInfo
		{
			[JsonIgnore]
			public static string    FILE_NAME {get{return "BundleInfo.txt";}}
			
			public string	bundleName	{get;private set;}
			public bool		isPreDownload	{get;private set;}
			public long		fileSize	{get;private set;}
		}
		#endregion // Internal Constructor

		#region Internal Varient
		private BundleSettings				m_settings;
		private PLATFROM					m_currentPlatform;
		private static string				s_downloadPlatformUrl;
		private static string				s_customDownloadUrl = null;
		private static bool					s_downloadUrlFromServer = false;
		/// <summary>
		/// Holds the last step that finished successfully. It survives a failed attempt so that the
		/// next CoInitialize can skip finished steps, and only Clear resets it.
		/// </summary>
		private STATUS						_succState;
		/// <summary>
		/// Set by waitWWWDone when a request runs out of time. Initialize reads it to allow a retry
		/// while the status is still ERROR.
		/// </summary>
		private static bool					s_isWWWTimeOver = false;
		private AssetBundleManifest			m_bundleManifest = null;
		private static STATUS				s_currentStatus = STATUS.NONE;
		private static string				s_error;
		/// <summary>
		/// Gate for the predownload step. It is copied from s_autoPredownload on each Initialize,
		/// or set later by StartPredownload.
		/// </summary>
		private bool						m_bStartPredownload = false;
		private static bool					s_autoPredownload = true;
		/// <summary>
		/// Holds the bundles to predownload, with dependencies placed before their dependents.
		/// After CoLoadBundleInfo prunes it, only uncached bundles that exist in the manifest
		/// remain.
		/// </summary>
		private List<string>				m_listPreloadBundles	= null;
		/// <summary>
		/// Visited set for RecursiveAddPreloadBundle. It stops repeat walks and cycles, and is
		/// cleared before and after each walk.
		/// </summary>
		private List<string>				m_listDependCheckedBundles = new List<string>();
		#endregion // Internal Varient

		#region Unity Defaults
		/// <summary>
		/// The base URL comes from StreamingAssets when the settings ask for it, otherwise from
		/// customDownloadURL when that is set, otherwise from downloadBaseUrl. In each case the
		/// platform name is appended, for example "base/Android".
		/// </summary>
		protected override void OnAwake ()
		{
			// Default Initialize
			m_settings = BundleSettings.Load();
			m_currentPlatform = RuntimeBundlePlatform;
			s_downloadUrlFromServer = m_settings.downloadUrlFromServer;
			
			if (m_settings.loadFromStreamingAssets)
			{
				s_downloadPlatformUrl = Application.streamingAssetsPath+"/ObvaTro/"+BundleSettings.ASSETBUNDLES_FOLDER+"/"+m_currentPlatform.ToString();
			}
			else
			{
				if (string.IsNullOrEmpty(s_customDownloadUrl))
				{
					s_downloadPlatformUrl = m_settings.downloadBaseUrl+"/"+m_currentPlatform.ToString();
				}
				else
				{
					s_downloadPlatformUrl = s_customDownloadUrl+"/"+m_currentPlatform.ToString();
				}
			}
		}

		/// <summary>
		/// Bundle downloads are polled on every frame. Async requests wait until initialization
		/// ends, so during predownloading they advance only through UpdatePreloadRequests.
		/// </summary>
		private void Update ()
		{
			ManagedBundle.UpdateBundles();

			if(	isInitialized ||
				isError		)
			{
				AsyncBundleRequest.UpdateRequests();
			}
		}
		#endregion // Unity Defaults

		#region Internal Methods
		private void Initialize(UI_Panel_Update uiUpdate, bool bRetry=false)
		{
			// a retry after a timed out respond starts again from the first step
			if(!(bRetry && isCDNRespondWaitTimeOver))
			{
				if (currentStatus != STATUS.NONE)
				{
					return;
				}
			}
			currentStatus = STATUS.INITIALIZE_STARTED;
			m_bStartPredownload = s_autoPredownload;
			s_isWWWTimeOver = false;
			StartCoroutine(CoInitialize(uiUpdate));
		}

		private void Clear()
		{
			StopAllCoroutines();
			currentStatus = STATUS.NONE;
			_succState = STATUS.NONE;
			s_isWWWTimeOver = false;
			m_bundleManifest = null;
			if (m_listPreloadBundles != null)
			{
				m_listPreloadBundles.Clear();
				m_listPreloadBundles = null;
			}
			m_listDependCheckedBundles.Clear();
			error			= string.Empty;
			m_bStartPredownload	= false;
			
			AsyncBundleRequest.ClearRequests();
			ManagedBundle.ClearBundles();
		}

		private void SetError(string errorMsg)
		{
			error = errorMsg;
			currentStatus = STATUS.ERROR;
		}

		/// <summary>
		/// Each step runs only when its status is above the saved one. Example: the manifest
		/// loaded, so _succState is LOADING_MANIFEST, then the bundle info timed out. On retry,
		/// LOADING_MANIFEST &lt; LOADING_MANIFEST is false and the manifest is skipped, while
		/// LOADING_MANIFEST &lt; LOADING_BUNDLEINFO is true, so the bundle info loads again.
		/// </summary>
		IEnumerator CoInitialize(UI_Panel_Update uiUpdate)
		{
			int totStep = 4;
			int currStep = 1;

			STATUS prevTryLastSuccStatus = _succState; // BackUp when currStep is error status.
			Debug.LogFormat("prevTryLastSuccStatus: {0}", prevTryLastSuccStatus);
			// --------------------------------------------------------------------------------
			uiUpdate.SetProgressValue_UpdateCheck(currStep++, totStep);
			// Unity's cache must be ready before the IsVersionCached checks made later.
			while (!Caching.ready)
			{
				yield return null;
			}
			
			// --------------------------------------------------------------------------------
			uiUpdate.SetProgressValue_UpdateCheck(currStep++, totStep);
			currentStatus = STATUS.LOADING_MANIFEST;
			if(prevTryLastSuccStatus < currentStatus)
			{
				yield return StartCoroutine(CoLoadBundleManifest());
				if (currentStatus == STATUS.ERROR)
				{
					yield break;
				}
				_succState = currentStatus;
				Debug.LogFormat("currSuccStatus: {0}", _succState);
			}
			
			// --------------------------------------------------------------------------------
			uiUpdate.SetProgressValue_UpdateCheck(currStep++, totStep);
			currentStatus = STATUS.LOADING_BUNDLEINFO;
			if(prevTryLastSuccStatus < currentStatus)
			{
				yield return StartCoroutine(CoLoadBundleInfo());
				if (currentStatus == STATUS.ERROR)
				{
					yield break;
				}
				_succState = currentStatus;
				Debug.LogFormat("currSuccStatus: {0}", _succState);
			}

			// --------------------------------------------------------------------------------
			uiUpdate.SetProgressValue_UpdateCheck(currStep++, totStep);
			currentStatus = STATUS.LOADED_BUNDLEINFO;
			yield return null;
			
			if ((m_listPreloadBundles != null) && (m_listPreloadBundles.Count > 0))
			{
				// Initialization stays here until StartPredownload is called or auto predownload
				// was requested, so callers can show totalPreloadSize first.
				while(!m_bStartPredownload)
				{
					yield return null;
				}
				// LOADED_BUNDLEINFO is saved before predownloading starts, so a retry after a
				// predownload failure skips both download steps.
				_succState = currentStatus;
				Debug.LogFormat("currSuccStatus: {0}", _succState);
				currentStatus = STATUS.PREDOWNLOADING;
				yield return StartCoroutine(CoPreLoadBundle());
				if (currentStatus == STATUS.ERROR)
				{
					yield break;
				}
			}
			
			// --------------------------------------------------------------------------------
			currentStatus = STATUS.INITIALIZED;
			_succState = currentStatus;
			Debug.LogFormat("currSuccStatus: {0}", _succState);
		}
		
		/// <summary>
		/// Time is counted with unscaledDeltaTime, so a paused or slowed Time.timeScale cannot
		/// stretch the limit. On timeout the WWW is disposed, and callers must check
		/// s_isWWWTimeOver before reading it.
		/// </summary>
		private IEnumerator waitWWWDone(WWW www)
		{
			s_isWWWTimeOver = false;
			float waitTimeSecMax = global::MonoSingleton<SR_Global>.instance.GetCDNRespondWaitTimeSecMax();
			float accumTime = 0f;
			while(true)
			{
				yield return null;
				if(www.isDone)
				{
					yield break;
				}
				accumTime += Time.unscaledDeltaTime;
				if(accumTime > waitTimeSecMax)
				{
					s_isWWWTimeOver = true;
					SetError("CDN Respond Wait Time Over.");
					www.Dispose();
					yield break;
				}
			}
		}

		IEnumerator CoLoadBundleManifest()
		{
			// The manifest bundle has the same name as the platform folder, so the URL ends
			// "Android/Android".
			string manifestUrl = GetDownloadUrl(m_currentPlatform.ToString());
			Debug.Log("LoadBundleManifest");
			using(WWW www = new WWW(manifestUrl))
			{
				yield return StartCoroutine(waitWWWDone(www));
				if(s_isWWWTimeOver)
				{
					yield break;
				}
				
				if(!string.IsNullOrEmpty(www.error))
				{
					SetError(www.error);
				}
				else if(www.assetBundle == null)
				{
					SetError("failed download manifest - " + manifestUrl);
				}
				else
				{
					AssetBundleRequest bundleRequest = www.assetBundle.LoadAssetAsync<AssetBundleManifest>("AssetBundleManifest");
					yield return bundleRequest;
					m_bundleManifest = bundleRequest.asset as AssetBundleManifest;
					if(m_bundleManifest == null)
					{
						SetError("failed load manifest - " + manifestUrl);
					}
					else if(!ManagedBundle.Init(m_bundleManifest))
					{
						SetError("failed init manifest - " + manifestUrl);
					}
					// Unload(false) frees the manifest bundle but keeps the loaded
					// AssetBundleManifest object that is stored in m_bundleManifest.
					www.assetBundle.Unload(false);
				}
			}
		}
		
		IEnumerator CoLoadBundleInfo()
		{
			Dictionary<string, BundleInfo> dictBundleInfo = null;
			
			Debug.Log("LoadBundleInfo");
			string bundleInfoUrl = GetDownloadUrl(BundleInfo.FILE_NAME);
			using(WWW www = new WWW(bundleInfoUrl))
			{
				yield return StartCoroutine(waitWWWDone(www));
				if(s_isWWWTimeOver)
				{
					yield break;
				}
				
				if(!string.IsNullOrEmpty(www.error))
				{
					SetError(www.error);
					yield break;
				}
				// An empty body or a JSON parse failure leaves dictBundleInfo null, and both are
				// reported as the same download error.
				if(!string.IsNullOrEmpty(www.text))
				{
					try
					{
						dictBundleInfo = JsonMapper.ToObject<Dictionary<string, BundleInfo>>(www.text);
					}
					catch (System.Exception e)
					{
						Debug.LogException(e);
						dictBundleInfo = null;
					}
				}
			}
			if(dictBundleInfo == null)
			{
				SetError("failed download bundleInfo - " + bundleInfoUrl);
				yield break;
			}
			
			m_listPreloadBundles = new List<string>(dictBundleInfo.Count);
			m_listDependCheckedBundles.Clear();
			
			Dictionary<string, BundleInfo>.ValueCollection.Enumerator itorBundleInfos = dictBundleInfo.Values.GetEnumerator();
			while (itorBundleInfos.MoveNext())
			{
				BundleInfo bundleInfo = itorBundleInfos.Current;
				if((bundleInfo == null)	||
					(!bundleInfo.isPreDownload))
				{
					continue;
				}
				// download list
				RecursiveAddPreloadBundle(bundleInfo.bundleName);
			}
			
			m_listDependCheckedBundles.Clear();
			totalPreloadSize = 0L;
			
			// This pass removes bundles that are unknown to the manifest or already cached, and
			// sums the sizes of the rest. The index advances only when nothing is removed.
			// Example: with [a, b, c] and b cached, b is removed at index 1 and c is then checked
			// at index 1.
			int iBundle = 0;
			while (iBundle < m_listPreloadBundles.Count)
			{
				string bundleName = m_listPreloadBundles[iBundle];
				ManagedBundle bundle = ManagedBundle.GetManagedBundle(bundleName);
				if((bundle == null)	||
					(bundle.IsVersionCached))
				{
					m_listPreloadBundles.RemoveAt(iBundle);
				}
				else
				{
					BundleInfo bundleInfo = null;
					dictBundleInfo.TryGetValue(bundleName, out bundleInfo);
					if (bundleInfo != null)
					{
						totalPreloadSize += bundleInfo.fileSize;
					}
					else
					{
						Debug.LogErrorFormat("Can't find '{0}' bundle. wrong bundle info.", bundleName);
					}
					iBundle++;
				}
			}
		}

		/// <summary>
		/// Dependencies are added before the bundle itself, a post-order walk, so every
		/// prerequisite is requested earlier in the list. A bundle shared by two dependents is
		/// added once.
		/// </summary>
		private void RecursiveAddPreloadBundle(string bundleName)
		{
			if (m_listDependCheckedBundles.Contains(bundleName))
			{
				return;
			}
			m_listDependCheckedBundles.Add(bundleName);
			
			string[] listDependencies = m_bundleManifest.GetDirectDependencies(bundleName);
			for(int iDepend=0;iDepend<listDependencies.Length;iDepend++)
			{
				RecursiveAddPreloadBundle(listDependencies[iDepend]);
			}
			
			if (!m_listPreloadBundles.Contains(bundleName))
			{
				m_listPreloadBundles.Add(bundleName);
			}
		}
		
		IEnumerator CoPreLoadBundle()
		{
			curPreloadCount = 0;
			maxPreloadCount = m_listPreloadBundles.Count;
			// At most this many requests run at a time. A capacity of zero or below still allows
			// one.
			int preDownloadCapacity = Mathf.Max(1, m_settings.preDownloadCapacity);
			listPreloadRequests = new List<AsyncBundleRequest>(preDownloadCapacity);

			List<string>.Enumerator itorBundles = m_listPreloadBundles.GetEnumerator();
			while (itorBundles.MoveNext())
			{
				listPreloadRequests.Add(LoadBundleAsync(itorBundles.Current));
				curPreloadCount++;
				// The next request starts only after a finished one has left the list. An error
				// stops predownloading at once, and the requests still in the list are left as
				// they are.
				while (listPreloadRequests.Count >= preDownloadCapacity)
				{
					UpdatePreloadRequests();
					if (currentStatus == STATUS.ERROR)
					{
						yield break;
					}
					yield return null;
				}
			}
			while (listPreloadRequests.Count > 0)
			{
				UpdatePreloadRequests();
				if (currentStatus == STATUS.ERROR)
				{
					yield break;
				}
				yield return null;
			}

			listPreloadRequests = null;

			// Once all bundles are downloaded, one reference is released per bundle.
			itorBundles = m_listPreloadBundles.GetEnumerator();
			while (itorBundles.MoveNext())
			{
				UnloadBundle(itorBundles.Current);
			}
		}

		/// <summary>
		/// Counts requests started, not completed, so it reaches maxPreloadCount before the last
		/// downloads finish.
		/// </summary>
		public int			curPreloadCount		{get; private set;}
		public int			maxPreloadCount		{get; private set;}
		public long			totalPreloadSize	{get; private set;}
		public List<AsyncBundleRequest>		listPreloadRequests	{get; private set;}

		private void UpdatePreloadRequests()
		{
			if (listPreloadRequests == null)
			{
				return;
			}
			// The index advances only past unfinished requests, because RemoveAt shifts the next
			// request into the current slot.
			for(int iRequest=0; iRequest<listPreloadRequests.Count;)
			{
				listPreloadRequests[iRequest].Update();

				if (listPreloadRequests[iRequest].isDone)
				{
					if (!string.IsNullOrEmpty(listPreloadRequests[iRequest].error))
					{
						SetError(listPreloadRequests[iRequest].error);
						return;
					}
					listPreloadRequests.RemoveAt(iRequest);
				}
				else
				{
					iRequest++;
				}
			}
		}

		public void StartPredownload()
		{
			m_bStartPredownload = true;
		}
		#endregion

		#region External Static Methods
		/// <summary>
		/// The flag is stored before Initialize copies it into m_bStartPredownload. Passing false
		/// keeps CoInitialize waiting until StartPredownload is called.
		/// </summary>
		public static void InitManager(UI_Panel_Update uiUpdate, bool autoPredownload=true)
		{
			s_autoPredownload = autoPredownload;
			Instance.Initialize(uiUpdate);
		}

		public static void RetryInitManager(UI_Panel_Update uiUpdate)
		{
			Instance.Initialize(uiUpdate, true);
		}

		/// <summary>
		/// The IsInstantiated check avoids creating an instance just to clear it.
		/// </summary>
		public static void ClearManager()
		{
			if(IsInstantiated)
			{
				Instance.Clear();
			}
		}

		public static AsyncBundleRequest LoadBundleAsync(string bundleName)
		{
			return new AsyncBundleRequest(bundleName);
		}
		
		public static AssetBundle LoadBundle(string bundleName)
		{
			ManagedBundle bundle = ManagedBundle.LoadBundle(bundleName);
			return bundle != null ? bundle.assetBundle : null;
		}

		public static void UnloadBundle(string bundleName, int counter=1)
		{
			ManagedBundle.UnloadBundle(bundleName, counter);
		}
		#endregion

		#region Internal Static Methods
		private static string  CombineUrl(string path1, string path2)
		{
			return path1+"/"+path2;
		}
		
		public static string GetDownloadUrl(string fileName)
		{
			string url = CombineUrl(s_downloadPlatformUrl, fileName);
			return url;
		}
		#endregion

		#region Internal Classes
		/// <summary>
		/// One entry per manifest bundle. It holds the bundle's hash, every dependency it has
		/// (direct or indirect), and a reference count. The first reference starts loading the
		/// bundle and releasing the last one unloads it, and the static lists track all entries and
		/// the downloads in flight.
		/// </summary>
		public class ManagedBundle
		{
			private string			m_bundleName	= null;
			private Hash128			m_hash			= new Hash128();
			private AssetBundle		m_assetBundle	= null;
			private int				m_referenceCounter = 0;
			private string			m_error			= null;
			private bool			m_isLoadComplete = false;
			private string			m_downloadUrl	= null;
			private WWW				m_www			= null;
			private List<ManagedBundle>	m_listDependencies = new List<ManagedBundle>();
			
			private ManagedBundle(string bundleName, Hash128 hash)
			{
				m_bundleName	= bundleName;
				m_hash	= hash;
				m_assetBundle	= null;
				m_referenceCounter = 0;
				m_isLoadComplete = false;
				m_downloadUrl	= GetDownloadUrl(m_bundleName);
				m_www = null;
			}
			
			public AssetBundle	assetBundle {get{return m_assetBundle;}}
			public string		error		{get{return m_error;} private set{m_error=value;}}
			public bool			isLoadComplete	{get{return m_isLoadComplete;}}
			public float		downloadProgress	{get
			{
				if(assetBundle != null)
				{
					return 1.0f;
				}
				if(m_www == null)
				{
					return 0f;
				}
				return m_www.progress;
			}}

			public List<ManagedBundle>	dependencies { get{return m_listDependencies;}}
			
			private static Dictionary<string, ManagedBundle>	s_dictManagedBundle = new Dictionary<string, ManagedBundle>();
			private static List<ManagedBundle>					s_listLoadingBundle = new List<ManagedBundle>();
			private static float								s_downloadProgress	= 0f;

			/// <summary>
			/// Reading this property has a side effect: a cached version marks the bundle
			/// load-complete, even before anything is loaded.
			/// </summary>
			public bool	IsVersionCached	{ get{
				if(Caching.IsVersionCached(m_downloadUrl, m_hash))
				{
					m_isLoadComplete = true;
					return true;
				}
				return false;
			}}
			
			private bool SetDependencies(string[] dependencies)
			{
				if (dependencies == null)
				{
					return true;
				}

				for (int iDepend=0;iDepend<dependencies.Length;iDepend++)
				{
					ManagedBundle bundle = null;
					s_dictManagedBundle.TryGetValue(dependencies[iDepend], out bundle);
					if (bundle == null)
					{
						Debug.LogErrorFormat("SetDependencies of '{0}' is failed. '{1}' is not exist", m_bundleName, dependencies[iDepend]);
						return false;
					}
					m_listDependencies.Add(bundle);
				}
				return true;
			}
			
			/// <summary>
			/// Only the step from 0 to 1 starts a download. Later references just count.
			/// </summary>
			private void IncReferenceCounter()
			{
				if (m_referenceCounter++ > 0)
				{
					return;
				}
				StartDownload();
			}
			
			/// <summary>
			/// Releases at zero are ignored. Example: a count of 3 released by 5 reaches -2, is
			/// clamped to 0, and the bundle is unloaded.
			/// </summary>
			private void DecReferenceCounter(int amount=1)
			{
				if (m_referenceCounter == 0)
				{
					return;
				}
				m_referenceCounter -= amount;
				if (m_referenceCounter > 0)
				{
					return;
				}
				if (m_referenceCounter < 0)
				{
					m_referenceCounter = 0;
				}
				StopDownload();
				Unload();
			}
			
			/// <summary>
			/// Unload(false) frees the bundle but keeps any assets already loaded from it.
			/// </summary>
			private void Unload()
			{
				m_referenceCounter = 0;
				if (m_assetBundle != null)
				{
					m_assetBundle.Unload(false);
					m_assetBundle = null;
				}
			}
			
			/// <summary>
			/// A bundle already in the cache is taken at once and never joins the loading list. Any
			/// other bundle is queued for UpdateBundles to poll.
			/// </summary>
			private void StartDownload()
			{
				error = string.Empty;
				
				if(IsVersionCached)
				{
					m_www = WWW.LoadFromCacheOrDownload(m_downloadUrl, m_hash);
					m_assetBundle = m_www.assetBundle;
					m_www.Dispose();
					m_www = null;
				}
				else
				{
					m_www = WWW.LoadFromCacheOrDownload(m_downloadUrl, m_hash);
					m_isLoadComplete = false;
					s_listLoadingBundle.Add(this);
				}
			}
			
			private void StopDownload()
			{
				s_listLoadingBundle.Remove(this);
				
				if (m_www != null)
				{
					m_www.Dispose();
					m_www = null;
				}
			}
			
			/// <summary>
			/// Returns true once the WWW has finished, whether it succeeded or failed, so that the
			/// caller drops it from the loading list. Any failure is left in error.
			/// </summary>
			private bool UpdateDownload()
			{
				if(m_www == null)
				{
					return false;
				}
				if(!m_www.isDone)
				{
					return false;
				}
				
				if (string.IsNullOrEmpty(m_www.error))
				{
					m_assetBundle = m_www.assetBundle;
					if (m_assetBundle == null)
					{
						error = string.Format("Unknown error : url = '{0}', hash = '{1}'", m_downloadUrl, m_hash);
					}
				}
				else
				{
					error = m_www.error;
				}
				m_www.Dispose();
				m_www = null;
				
				m_isLoadComplete = true;
				return true;
			}

			public static int downloadingCount { get { return s_listLoadingBundle.Count; } }
			public static float downloadingProgress { get { return s_downloadProgress; } }
			
			/// <summary>
			/// Finished downloads are removed, and progress is averaged over the rest. Example: two
			/// downloads at 0.2 and 0.6 give 0.4. An empty list reports 1.
			/// </summary>
			public static void UpdateBundles()
			{
				float downProgressTot = 0f;
				int iLoading = 0;
				while (iLoading < s_listLoadingBundle.Count)
				{
					if (s_listLoadingBundle[iLoading].UpdateDownload())
					{
						s_listLoadingBundle.RemoveAt(iLoading);
					}
					else
					{
						downProgressTot += s_listLoadingBundle[iLoading++].m_www.progress;
					}
				}

				if (s_listLoadingBundle.Count > 0)
				{
					s_downloadProgress = downProgressTot / s_listLoadingBundle.Count;
				}
				else
				{
					s_downloadProgress = 1f;
				}
			}
			
			public static void ClearBundles()
			{
				// StopDownload removes the entry from the list, so this loop always takes index 0
				// until the list is empty.
				while (s_listLoadingBundle.Count > 0)
				{
					s_listLoadingBundle[0].StopDownload();
				}

				Dictionary<string, ManagedBundle>.ValueCollection.Enumerator itorDicts = s_dictManagedBundle.Values.GetEnumerator();
				while(itorDicts.MoveNext())
				{
					itorDicts.Current.Unload();
				}
				s_dictManagedBundle.Clear();
				s_downloadProgress = 0f;
			}
			
			/// <summary>
			/// Entries are built in two passes because linking dependencies needs every bundle to
			/// exist first. A dependency missing from the dictionary fails the whole Init.
			/// </summary>
			public static bool Init(AssetBundleManifest bundleManifest)
			{
				ClearBundles();
				
				if (bundleManifest == null)
				{
					return false;
				}
				
				string[] allBundles = bundleManifest.GetAllAssetBundles();
				for (int iBundle=0;iBundle<allBundles.Length;iBundle++)
				{
					s_dictManagedBundle.Add(allBundles[iBundle], new ManagedBundle(allBundles[iBundle], bundleManifest.GetAssetBundleHash(allBundles[iBundle])));
				}
				
				Dictionary<string, ManagedBundle>.ValueCollection.Enumerator itorDicts = s_dictManagedBundle.Values.GetEnumerator();
				while(itorDicts.MoveNext())
				{
					if(!itorDicts.Current.SetDependencies(bundleManifest.GetAllDependencies(itorDicts.Current.m_bundleName)))
					{
						return false;
					}
				}
				
				return true;
			}
			
			public static ManagedBundle LoadBundleAsync(string bundleName)
			{
				ManagedBundle bundle = null;
				s_dictManagedBundle.TryGetValue(bundleName, out bundle);
				if(bundle == null)
				{
					Debug.LogErrorFormat("LoadBundleAsync() is failed. '{0}' is not exist bundle.", bundleName);
					return null;
				}
				// GetAllDependencies stored every transitive dependency, so each one gets its own
				// reference here and needs no recursion.
				List<ManagedBundle>.Enumerator itorBundles = bundle.m_listDependencies.GetEnumerator();
				while(itorBundles.MoveNext())
				{
					itorBundles.Current.IncReferenceCounter();
				}
				
				bundle.IncReferenceCounter();
				
				return bundle;
			}
			
			/// <summary>
			/// Succeeds only when the bundle and all its dependencies are already load-complete,
			/// and only then takes references. The returned entry can still have a null assetBundle
			/// if its download failed.
			/// </summary>
			public static ManagedBundle LoadBundle(string bundleName)
			{
				ManagedBundle bundle = null;
				s_dictManagedBundle.TryGetValue(bundleName, out bundle);
				if(bundle == null)
				{
					Debug.LogErrorFormat("LoadBundle() is failed. '{0}' is not exist bundle.", bundleName);
					return null;
				}
				if(!bundle.m_isLoadComplete)
				{
					Debug.LogErrorFormat("LoadBundle() is failed. '{0}' is not loaded yet.", bundleName);
					return null;
				}
				List<ManagedBundle>.Enumerator itorBundles = bundle.m_listDependencies.GetEnumerator();
				while(itorBundles.MoveNext())
				{
					if(!itorBundles.Current.m_isLoadComplete)
					{
						Debug.LogErrorFormat("LoadBundle() is failed. '{0}' is not loaded yet.", bundleName);
						return null;
					}
				}
				itorBundles = bundle.m_listDependencies.GetEnumerator();
				while(itorBundles.MoveNext())
				{
					itorBundles.Current.IncReferenceCounter();
				}
				
				bundle.IncReferenceCounter();
				
				return bundle;
			}
			
			/// <summary>
			/// The same release count is applied to each dependency and to the bundle, mirroring
			/// the single reference that each load adds.
			/// </summary>
			public static void UnloadBundle(string bundleName, int counter=1)
			{
				ManagedBundle bundle = null;
				s_dictManagedBundle.TryGetValue(bundleName, out bundle);
				if(bundle == null)
				{
					return;
				}
				List<ManagedBundle>.Enumerator itorBundles = bundle.m_listDependencies.GetEnumerator();
				while(itorBundles.MoveNext())
				{
					itorBundles.Current.DecReferenceCounter(counter);
				}
				
				bundle.DecReferenceCounter(counter);
			}

			public static ManagedBundle GetManagedBundle(string bundleName)
			{
				ManagedBundle bundle = null;
				s_dictManagedBundle.TryGetValue(bundleName, out bundle);
				return bundle;				
			}
		}
		#endregion
	}
}
