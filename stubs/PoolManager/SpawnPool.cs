// Stand-in for PathologicalGames' SpawnPool: keeps instances of its prefabs (one PrefabPool each, by
// prefab name). Spawn re-activates a despawned instance or makes a new one; Despawn deactivates it and
// keeps it under the pool. Each frame the prefab pools cull extra despawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		public bool dontDestroyOnLoad = false;
		public float maxParticleDespawnTime = 300f;

		public Dictionary<string, PrefabPool> prefabPools = new Dictionary<string, PrefabPool>();
		public PrefabsDict prefabs = new PrefabsDict();

		public Transform group { get { return transform; } }

		void Awake()
		{
			if (dontDestroyOnLoad) DontDestroyOnLoad(gameObject);
			if (string.IsNullOrEmpty(poolName))
			{
				poolName = gameObject.name;
				if (poolName.EndsWith("Pool")) poolName = poolName.Substring(0, poolName.Length - 4);
			}
			PoolManager.Pools._Add(this);
		}

		void OnDestroy() { PoolManager.Pools._Remove(this); }

		void Update()
		{
			foreach (PrefabPool pp in prefabPools.Values) pp._Cull(Time.deltaTime);
		}

		// Adds a prefab pool (once per prefab name) and preloads its instances.
		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			string name = prefabPool.prefab.name;
			if (prefabPools.ContainsKey(name))
			{
				Debug.LogError(string.Format("SpawnPool {0}: Prefab '{1}' is already in the pool.", poolName, name));
				return;
			}
			prefabPool.spawnPool = this;
			prefabPools.Add(name, prefabPool);
			prefabs._Add(name, prefabPool.prefab);
			prefabPool._Preload();
		}

		public Transform Spawn(string prefabName)
		{
			return Spawn(prefabs[prefabName]);
		}

		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, prefab.position, prefab.rotation);
		}

		// An instance of the prefab at pos/rot under the pool, active; a new prefab gets a pool of its own.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			PrefabPool pp;
			if (!prefabPools.TryGetValue(prefab.name, out pp))
			{
				pp = new PrefabPool(prefab);
				CreatePrefabPool(pp);
			}
			return pp._Spawn(pos, rot);
		}

		public bool IsSpawned(Transform instance)
		{
			foreach (PrefabPool pp in prefabPools.Values)
				if (pp._spawned.Contains(instance)) return true;
			return false;
		}

		// Deactivates the instance and puts it under parent, ready to be spawned again.
		public void Despawn(Transform instance, Transform parent)
		{
			foreach (PrefabPool pp in prefabPools.Values)
			{
				if (!pp._spawned.Contains(instance)) continue;
				pp._Despawn(instance, parent);
				return;
			}
			Debug.LogError(string.Format("SpawnPool {0}: {1} hasn't been spawned by this pool.", poolName, instance != null ? instance.name : "null"));
		}

		public void Despawn(Transform instance, float seconds, Transform parent)
		{
			if (seconds <= 0f) Despawn(instance, parent);
			else StartCoroutine(_despawnLater(instance, seconds, parent));
		}

		IEnumerator _despawnLater(Transform instance, float seconds, Transform parent)
		{
			yield return new WaitForSeconds(seconds);
			if (instance != null && IsSpawned(instance)) Despawn(instance, parent);
		}
	}
}
