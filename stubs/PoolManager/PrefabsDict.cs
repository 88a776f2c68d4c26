// Stand-in for PathologicalGames' PrefabsDict: a pool's prefabs by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabsDict
	{
		readonly Dictionary<string, Transform> m_prefabs = new Dictionary<string, Transform>();

		public Transform this[string key] { get { return m_prefabs[key]; } }

		internal void _Add(string prefabName, Transform prefab) { m_prefabs[prefabName] = prefab; }
	}
}
