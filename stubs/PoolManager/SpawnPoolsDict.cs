// Stand-in for PathologicalGames' SpawnPoolsDict: the pools by name. A SpawnPool adds itself when it
// wakes and leaves when destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> m_pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string key] { get { return m_pools[key]; } }
		public bool ContainsKey(string poolName) { return m_pools.ContainsKey(poolName); }

		internal void _Add(SpawnPool pool)
		{
			if (m_pools.ContainsKey(pool.poolName))
			{
				Debug.LogError(string.Format("A pool with the name '{0}' already exists.", pool.poolName));
				return;
			}
			m_pools.Add(pool.poolName, pool);
		}

		internal void _Remove(SpawnPool pool)
		{
			SpawnPool cur;
			if (pool.poolName != null && m_pools.TryGetValue(pool.poolName, out cur) && ReferenceEquals(cur, pool))
				m_pools.Remove(pool.poolName);
		}
	}
}
