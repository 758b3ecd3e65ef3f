/*
 * Base component for pooled objects. It caches its GameObject and Transform, parents itself under
 * a pool, and resets and deactivates itself when returned. If it is destroyed while still named to
 * a pool, it logs a warning and removes itself from that pool.
 */
using UnityEngine;

namespace ObvaTro
{
	public class ManagedObject : MonoBehaviour
	{
		private GameObject	m_gameObject;
		private Transform	m_transform;
		private string		m_szPoolName;
		private bool		m_bInPool;
		
		public bool			isActivated;
		
		public GameObject	cachedObject{get{return m_gameObject;}}
		public Transform	cachedTransform{get{return m_transform;}}
		public string			poolName{get{return m_szPoolName;}}
		public bool				isManaged{get{return m_bInPool;}}
		
		public void InitInstance(Transform trPool, string szPoolName)
		{
			// worldPositionStays is false, so the local transform is kept relative to the pool
			// parent.
			cachedTransform.SetParent(trPool, false);
			m_szPoolName = szPoolName;
			m_bInPool	 = true;
		}

		public virtual void RestoreInstance(Transform trPool, Vector3 orgPosition, Quaternion orgRotation, Vector3 orgScale)
		{
			cachedTransform.localPosition = orgPosition;
			cachedTransform.localRotation = orgRotation;
			cachedTransform.localScale = orgScale;
			// Local values are set before reparenting, and because of the false argument they keep
			// their meaning under the pool.
			cachedTransform.SetParent(trPool, false);

			cachedObject.SetActive(false);
		}
		
		public void DelInstance()
		{
			// Clearing the name changes the pool lookup that OnDestroy makes.
			m_szPoolName = string.Empty;
		}
		
		protected virtual void Awake ()
		{
			m_gameObject = gameObject;
			m_transform = transform;
		}
		
		protected virtual void OnDestroy()
		{
			ObjectPoolManager.ObjectPool pool = ObjectPoolManager.ObjectPool.GetPool(m_szPoolName);
			if (pool == null)
			{
				return;
			}
			Debug.LogWarningFormat("Do not Destroy ManagedObject - '{0}'. use ObjectPoolManager.PushInstance().", name);
			pool.DelInstance(this);
		}
	}
}
