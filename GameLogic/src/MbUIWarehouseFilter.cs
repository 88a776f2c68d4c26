/*
 * Tags a UI object with one of two warehouse filter kinds.
 */
using UnityEngine;

public class MbUIWarehouseFilter : MonoBehaviour
{
	public EWarehouseFilter FilterType;

	public enum EWarehouseFilter
	{
		RAWMATERIAL,
		SECPRODUCT
	}
}
