using UnityEngine;

/// <summary>
/// Caches transforms for fixed bones of the player skeleton and parents items to them. It follows
/// the farmer's pattern, but the hand paths end in "Left hand" and "Right hand" and the head mount
/// uses the neck bone. EMountPoint, the path table and the cache array must stay in the same order.
/// </summary>
public class MbCPlayer101MountPoint : MonoBehaviour
{
	public enum EMountPoint
	{
		EMP_ROOT 				= 0,
		EMP_LEFTHAND 			= 1,
		EMP_RIGHTHAND			= 2,
		EMP_LEFTFOOT			= 3,
		EMP_RIGHTFOOT			= 4,
		EMP_HEAD				= 5,
		
		EMP_COUNT				= (EMP_HEAD + 1),
	}
	
	/// <summary>
	/// A path that is missing from the model leaves a null slot, which makes AttachItem and
	/// DetachItem log an error and fail.
	/// </summary>
	public static readonly string[] ms_sMountPointPath = new string[]
	{
		"Bip001", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Left hand", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Right hand",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/foot02", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/foot01",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck",
		};
		
	private Transform[] m_MountPointTrans = new Transform[(int)EMountPoint.EMP_COUNT];
	
	// Use this for initialization
	void Awake ()
	{
		// Resolved once at wake-up, so bones that are added or renamed later are not picked up.
		for (int i = 0; i < (int)EMountPoint.EMP_COUNT; i++)
		{
			if (m_MountPointTrans[i] == null)
			{
				m_MountPointTrans[i] = transform.Find(ms_sMountPointPath[i]);
			}
		}
	}
	
	public bool AttachItem(GameObject item, EMountPoint mountPoint)
	{
		if (item == null)
		{
			return false;
		}
		
		// EMP_COUNT and anything above it are rejected before the array is indexed.
		if (mountPoint >= EMountPoint.EMP_COUNT)
		{
			return false;
		}
		
		Transform transMount = m_MountPointTrans[(int)mountPoint];
		if (transMount == null)
		{
			Debug.LogError("<AttachItem> No mount point transform could be found at " + mountPoint.ToString());
			return false;
		}
		
		// After reparenting, zeroing the local position and rotation snaps the item to the bone's
		// origin and orientation.
		item.transform.parent = transMount;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		return true;
	}
	
	public GameObject DetachItem(EMountPoint mountPoint)
	{
		if (mountPoint >= EMountPoint.EMP_COUNT)
		{
			return null;
		}
		
		Transform transMount = m_MountPointTrans[(int)mountPoint];
		if (transMount == null)
		{
			Debug.LogError("<DetachItem> No mount point transform could be found at " + mountPoint.ToString());
			return null;
		}
		
		// Only child 0 is released, and an empty bone returns null.
		if (transMount.childCount > 0)
		{
			Transform trans = transMount.GetChild(0);
			trans.parent = null;
			return trans.gameObject;
		}
		return null;
	}
}
