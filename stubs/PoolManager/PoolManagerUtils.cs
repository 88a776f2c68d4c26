// Stand-in for PathologicalGames' PoolManagerUtils: activation helpers.
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManagerUtils
	{
		public static void SetActive(GameObject obj, bool state) { obj.SetActive(state); }
		public static bool activeInHierarchy(GameObject obj) { return obj.activeInHierarchy; }
	}
}
