/*
 * A view of the loading progress: CLoadingScene feeds it a tip text and a value from 0 to 100.
 */
using UnityEngine;

namespace BrivaNex.Utility
{
	public abstract class CLoadingUpdate : MonoBehaviour
	{
		public abstract void UpdateLoadingTip(string strTip);

		public abstract void UpdateLoadingValue(int iProgress);
	}
}
