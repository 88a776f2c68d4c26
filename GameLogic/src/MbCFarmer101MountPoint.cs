/*
 * Resolves named bones of the farmer skeleton into transforms once in Awake, and lets callers
 * parent an item to one of them or release it again. EMountPoint indexes both the path table and
 * the cached transform array, so the enum order and the path order must match. AttachItem snaps
 * the item onto the bone, and DetachItem releases the bone's first child and returns it.
 */
using UnityEngine;

public class MbCFarmer101MountPoint : MonoBehaviour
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
	/// Paths are relative to this transform, with '/' separating child names. A path that does not
	/// match the hierarchy leaves its slot null, and attach or detach on that slot then logs an
	/// error.
	/// </summary>
	public static readonly string[] ms_sMountPointPath = new string[]
	{
		"Bip001", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/hand01", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/hand02",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/foot02", 
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/foot01",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone001/Bone02/Bone03/Dummy01",
		};
		
	private Transform[] m_MountPointTrans = new Transform[(int)EMountPoint.EMP_COUNT];
	
	// Use this for initialization
	void Awake ()
	{
		for (int i = 0; i < (int)EMountPoint.EMP_COUNT; i++)
		{
			// Only empty slots are looked up, so a slot that is already filled is kept.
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
		
		// Rejects EMP_COUNT and any value above it, because those have no slot in the table.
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
		
		// Reparenting keeps the world pose, so the local position and rotation are reset
		// afterwards to place the item exactly on the bone.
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
		
		// When several items share a bone, only the first child is removed and the rest stay
		// attached.
		if (transMount.childCount > 0)
		{
			Transform trans = transMount.GetChild(0);
			trans.parent = null;
			return trans.gameObject;
		}
		return null;
	}
}
