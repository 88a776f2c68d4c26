/*
 * Holds resource paths for the model prefabs under the Models01 folder as static string fields
 * that other code reads when it loads a model.
 */
using UnityEngine;

public class CModels01Prefab
{
	public static string MDL_BSpaceStation001Normal = "Models01/MDL_BSpaceStation001Normal";
	public static string MDL_BHouse001Normal = "Models01/MDL_BHouse001Normal";
	public static string MDL_BHouse001Upgrade = "Models01/MDL_BHouse001Upgrade";
	public static string MDL_CFarmer001 = "Models01/MDL_CFarmer001";
	public static string MDL_ONut001 = "Models01/MDL_ONut001";
	public static string MDL_OTree001 = "Models01/MDL_OTree001";
}
