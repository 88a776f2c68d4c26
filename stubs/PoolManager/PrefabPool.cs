// Stand-in for PathologicalGames' PrefabPool: the instances of one prefab in a SpawnPool, spawned and
// despawned. preloadAmount instances are made up front; with limitInstances no more than limitAmount
// exist (limitFIFO reuses the oldest spawned one); with cullDespawned, despawned instances above
// cullAbove are destroyed cullMaxPerPass at a time, cullDelay seconds after there are too many.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabPool
	{
		public Transform prefab;
		public SpawnPool spawnPool;

		public int preloadAmount = 1;
		public bool limitInstances = false;
		public int limitAmount = 100;
		public bool limitFIFO = false;
		public bool cullDespawned = false;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;

		internal readonly List<Transform> _spawned = new List<Transform>();
		internal readonly List<Transform> _despawned = new List<Transform>();
		float m_cullTimer = -1f;

		public PrefabPool(Transform prefab) { this.prefab = prefab; }

		public int totalCount { get { return _spawned.Count + _despawned.Count; } }

		Transform _make(Vector3 pos, Quaternion rot)
		{
			GameObject go = (GameObject)Object.Instantiate(prefab.gameObject, pos, rot);
			go.name = prefab.name + (totalCount + 1).ToString("#000");
			go.transform.parent = spawnPool.group;
			return go.transform;
		}

		internal void _Preload()
		{
			while (totalCount < preloadAmount && (!limitInstances || totalCount < limitAmount))
			{
				Transform t = _make(prefab.position, prefab.rotation);
				PoolManagerUtils.SetActive(t.gameObject, false);
				_despawned.Add(t);
			}
		}

		internal Transform _Spawn(Vector3 pos, Quaternion rot)
		{
			_despawned.RemoveAll(t => t == null);
			_spawned.RemoveAll(t => t == null);
			Transform inst;
			if (_despawned.Count > 0)
			{
				inst = _despawned[0];
				_despawned.RemoveAt(0);
			}
			else if (limitInstances && totalCount >= limitAmount)
			{
				if (!limitFIFO || _spawned.Count == 0) return null;
				inst = _spawned[0];
				_Despawn(inst, spawnPool.group);
				_despawned.Remove(inst);
			}
			else
			{
				inst = _make(pos, rot);
				_spawned.Add(inst);
				return inst;
			}
			inst.parent = spawnPool.group;
			inst.position = pos;
			inst.rotation = rot;
			PoolManagerUtils.SetActive(inst.gameObject, true);
			_spawned.Add(inst);
			return inst;
		}

		/// <summary>
		/// In this stub, despawning sends no OnDespawned message to the instance, unlike
		/// PoolManager, which broadcasts one before deactivating it.
		/// </summary>
		internal void _Despawn(Transform inst, Transform parent)
		{
			_spawned.Remove(inst);
			_despawned.Add(inst);
			inst.parent = parent;
			PoolManagerUtils.SetActive(inst.gameObject, false);
		}

		internal void _Cull(float deltaTime)
		{
			if (!cullDespawned || totalCount <= cullAbove)
			{
				m_cullTimer = -1f;
				return;
			}
			if (m_cullTimer < 0f) m_cullTimer = 0f;
			m_cullTimer += deltaTime;
			if (m_cullTimer < cullDelay) return;
			m_cullTimer = -1f;
			for (int n = 0; n < cullMaxPerPass && totalCount > cullAbove && _despawned.Count > 0; ++n)
			{
				Transform t = _despawned[0];
				_despawned.RemoveAt(0);
				if (t != null) Object.Destroy(t.gameObject);
			}
		}
	}
}
