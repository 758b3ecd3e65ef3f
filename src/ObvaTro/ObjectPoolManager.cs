using System.Collections.Generic;
using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// Named pools of ManagedObject instances. Pushing an instance returns it, switched off, under
	/// its pool's transform; an instance whose pool is gone is destroyed instead.
	/// </summary>
	public static class ObjectPoolManager
	{
		public class ObjectPool
		{
			private static Dictionary<string, ObjectPool>	s_dictPool	= new Dictionary<string, ObjectPool>();

			private Transform			m_trPool;
			private List<ManagedObject>	m_listInstance	= new List<ManagedObject>();

			public ObjectPool(string szPoolName, Transform trPool)
			{
				m_trPool = trPool;
				s_dictPool[szPoolName] = this;
			}

			public static ObjectPool GetPool(string szPoolName)
			{
				ObjectPool pool = null;
				if (!string.IsNullOrEmpty(szPoolName))
					s_dictPool.TryGetValue(szPoolName, out pool);
				return pool;
			}

			public void PushInstance(ManagedObject inst)
			{
				if (!m_listInstance.Contains(inst))
					m_listInstance.Add(inst);
				inst.isActivated = false;
				inst.RestoreInstance(m_trPool, Vector3.zero, Quaternion.identity, Vector3.one);
			}

			public void DelInstance(ManagedObject inst)
			{
				m_listInstance.Remove(inst);
				inst.DelInstance();
			}
		}

		public static void PushInstance(ManagedObject inst)
		{
			ObjectPool pool = ObjectPool.GetPool(inst.poolName);
			if (pool != null)
				pool.PushInstance(inst);
			else
				Object.Destroy(inst.gameObject);
		}
	}
}
