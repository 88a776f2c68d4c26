/*
 * Name of the platform the game runs on, as used in the resource package folders (package_<name>).
 */
using UnityEngine;

namespace BrivaNex.Utility
{
	public static class CPlatformDef
	{
		public static string platformString
		{
			get
			{
				switch (Application.platform)
				{
					case RuntimePlatform.Android: return "android";
					case RuntimePlatform.IPhonePlayer: return "ios";
					default: return "standalone";
				}
			}
		}
	}
}
