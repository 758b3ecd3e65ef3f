using System.Collections.Generic;
using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// Loads a bundle with its dependencies in the background. The request is done when the
	/// bundle and every dependency finished loading; error holds the first failure. Open requests
	/// are polled by UpdateRequests until done.
	/// </summary>
	public class AsyncBundleRequest
	{
		private static List<AsyncBundleRequest>	s_listRequests	= new List<AsyncBundleRequest>();

		private BundleManager.ManagedBundle	m_bundle;

		public string		bundleName	{ get; private set; }
		public bool			isDone		{ get; private set; }
		public string		error		{ get; private set; }
		public AssetBundle	assetBundle	{ get { return m_bundle != null ? m_bundle.assetBundle : null; } }

		/// <summary>
		/// Download progress from 0 to 1, averaged over the bundle and its dependencies.
		/// </summary>
		public float progress
		{
			get
			{
				if (isDone)
					return 1f;
				float sum = m_bundle.downloadProgress;
				foreach (BundleManager.ManagedBundle depend in m_bundle.dependencies)
					sum += depend.downloadProgress;
				return sum / (m_bundle.dependencies.Count + 1);
			}
		}

		public AsyncBundleRequest(string bundleName)
		{
			this.bundleName = bundleName;
			m_bundle = BundleManager.ManagedBundle.LoadBundleAsync(bundleName);
			if (m_bundle == null)
			{
				error = string.Format("'{0}' is not exist bundle.", bundleName);
				isDone = true;
				return;
			}
			s_listRequests.Add(this);
			Update();
		}

		public void Update()
		{
			if (isDone)
				return;

			if (!m_bundle.isLoadComplete)
				return;
			foreach (BundleManager.ManagedBundle depend in m_bundle.dependencies)
			{
				if (!depend.isLoadComplete)
					return;
			}

			if (!string.IsNullOrEmpty(m_bundle.error))
			{
				error = m_bundle.error;
			}
			else
			{
				foreach (BundleManager.ManagedBundle depend in m_bundle.dependencies)
				{
					if (!string.IsNullOrEmpty(depend.error))
					{
						error = depend.error;
						break;
					}
				}
			}
			isDone = true;
		}

		public static void UpdateRequests()
		{
			for (int i = 0; i < s_listRequests.Count;)
			{
				AsyncBundleRequest request = s_listRequests[i];
				request.Update();
				if (request.isDone)
					s_listRequests.RemoveAt(i);
				else
					i++;
			}
		}

		public static void ClearRequests()
		{
			s_listRequests.Clear();
		}
	}
}
