/*
 * Sets up the player model. It makes sure a mount-point component exists, finds the body, hair,
 * mask and helmet meshes by child name, and applies the starting helmet choice. ShowHelmet turns
 * the mask and helmet on and the hair off, or does the reverse.
 */
using UnityEngine;

public class MbCPlayer101 : MonoBehaviour
{
	/// <summary>
	/// Order must follow EMeshPart, because the enum values index both this array and m_meshParts.
	/// </summary>
	public static readonly string[] MeshPartNames = new string[(int)EMeshPart.Count]
	{
		"body",
		"hair",
		"mianzhao",
		"yangqizhuangzhi",
	};
	
	public enum EMeshPart
	{
		Body = 0,
		Hair = 1,
		Mask = 2,
		Helmet = 3,
		
		Count = 4,
	}
	
	private MbCPlayer101MountPoint m_mbMountPoint;
	public MbCPlayer101MountPoint MountPoint
	{
		get{ return m_mbMountPoint;}
	}
	
	private Transform[] m_meshParts = new Transform[(int)EMeshPart.Count];
	
	/// <summary>
	/// Read only once in Awake, so it must be set on the prefab or in the inspector. Later changes
	/// take effect only through ShowHelmet.
	/// </summary>
	public bool IsInitShowingHelmet = false;
	
	// Use this for initialization
	void Awake ()
	{
		m_mbMountPoint = gameObject.GetComponent<MbCPlayer101MountPoint>();
		
		if (m_mbMountPoint == null)
		{
			m_mbMountPoint = gameObject.AddComponent<MbCPlayer101MountPoint>();
		}
		
		for (int i = 0; i < MeshPartNames.Length; i++)
		{
			// Looks each name up under this transform, and a missing child leaves a null slot.
			m_meshParts[i] = transform.FindChild(MeshPartNames[i]);
		}
		ShowHelmet(IsInitShowingHelmet);
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowHelmet(bool show)
	{
		_showPart(EMeshPart.Mask, show);
		_showPart(EMeshPart.Helmet, show);
		_showPart(EMeshPart.Hair, !show);
	}
	
	private void _showPart(EMeshPart part, bool show)
	{
		// A part that was not found is skipped silently rather than raising an error.
		if (m_meshParts[(int)part] == null)
		{
			return;
		}
		m_meshParts[(int)part].gameObject.SetActive(show);
	}
}
