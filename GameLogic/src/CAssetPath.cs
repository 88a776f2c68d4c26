/*
 * Holds relative folder paths for Resources and bundled tables; GetDataPath joins a relative path
 * onto the platform's streaming-assets folder.
 */
using UnityEngine;

public class CAssetPath
{
	public static string ResourcePrefabsChar = "Prefabs/Char/";	
	public static string ResourcePrefabsWeapon = "Prefabs/Weapon/";	
	public static string ResourceTextures = "Textures/";
	public static string ResourceTexturesLoading = "Textures/Loading/";
	public static string StreamingAssetsTable = "Table/";

	public static string GetDataPath(string assetPath)
	{
		return System.IO.Path.Combine(Application.streamingAssetsPath, assetPath);
	}
}
