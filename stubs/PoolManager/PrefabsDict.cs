// Stand-in for PathologicalGames' PrefabsDict: a pool's prefabs by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabsDict
	{
		readonly Dictionary<string, Transform> m_prefabs = new Dictionary<string, Transform>();

		public int Count { get { return m_prefabs.Count; } }
		public Transform this[string key] { get { return m_prefabs[key]; } }
		public bool ContainsKey(string prefabName) { return m_prefabs.ContainsKey(prefabName); }
		public bool TryGetValue(string prefabName, out Transform prefab) { return m_prefabs.TryGetValue(prefabName, out prefab); }

		internal void _Add(string prefabName, Transform prefab) { m_prefabs[prefabName] = prefab; }
	}
}
