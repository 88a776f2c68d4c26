/*
 * Attaches weapon prefabs to a character's left or right hand mount. Each mount is found by
 * transform path under this object in Awake, and again whenever a path property is set. Attaching
 * first clears that hand, then loads the prefab from the weapon folder in Resources and places it
 * exactly on the mount. It can also parent an effect object onto the weapon.
 */
using UnityEngine;

public class MbWeaponController : MonoBehaviour {
	private string m_strLeftHandPath = "Reference/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/L/T_L";
	private string m_strRightHandPath = "Reference/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/R/T_R";
	public string LeftHandPath{
		get{return m_strLeftHandPath;}
		// A null or empty path is stored, but the previously found transform is kept.
		set{
			m_strLeftHandPath = value;
			if(m_strLeftHandPath != null && m_strLeftHandPath != string.Empty){
				m_LeftHandTrans = gameObject.transform.Find(m_strLeftHandPath);
			}
				
		}
	}
	public string RightHandPath{
		get{return m_strRightHandPath;}
		set{
			m_strRightHandPath = value;
			if(m_strRightHandPath != null && m_strRightHandPath != string.Empty){
				m_RightHandTrans = gameObject.transform.Find(m_strRightHandPath);
			}
				
		}
	}
	private Transform m_LeftHandTrans;
	private Transform m_RightHandTrans;
	
	void Awake () {
		m_LeftHandTrans = gameObject.transform.Find(m_strLeftHandPath);
		m_RightHandTrans = gameObject.transform.Find(m_strRightHandPath);
	}
	
	/// <summary>
	/// Any hand value other than atLeft uses the right hand.
	/// </summary>
	public void attachWeaopn(string weaponName, EWeaponHand eWeaponHand, GameObject weaponEffect){
		Transform parentTrans = null;
		
		if(eWeaponHand == EWeaponHand.atLeft){
			parentTrans = m_LeftHandTrans;
		}else{
			parentTrans = m_RightHandTrans;
		}
		
		if(parentTrans == null){
			Debug.LogError("找不到手上的挂点：WeaponName ="+weaponName+ ", eWeaponHand = " + eWeaponHand.ToString());
			return;
		}
		
		// Clearing first keeps at most one weapon per hand.
		detachWeaopn(eWeaponHand);
		
		string strPath = System.IO.Path.Combine(CAssetPath.ResourcePrefabsWeapon, weaponName);
		GameObject prefab = Resources.Load(strPath) as GameObject;
		
		if(prefab == null){
			Debug.LogError("加载的武器对象为空，请检查武器名称！");
			return;
		}
		
		GameObject weapon = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		weapon.transform.parent = parentTrans;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
		
		if(weaponEffect != null)
		{
			// The effect becomes a child of the weapon, so a later detach destroys it too; only
			// its position is reset, not its rotation.
			weaponEffect.transform.parent = weapon.transform;
			weaponEffect.transform.localPosition = Vector3.zero;
		}
	}
	
	public void detachWeaopn(EWeaponHand eWeaponHand){
		Transform parentTrans = null;
		
		if(eWeaponHand == EWeaponHand.atLeft){
			parentTrans = m_LeftHandTrans;
		}else{
			parentTrans = m_RightHandTrans;
		}
		
		if(parentTrans == null){
			Debug.LogError("找不到手上的挂点：eWeaponHand = " + eWeaponHand.ToString());
			return;
		}
		
		// Destroy is deferred to the end of the frame, so childCount does not shrink during the
		// loop and each child is visited once.
		for(int i=0; i< parentTrans.childCount; ++i){
			Transform childTrans = parentTrans.GetChild(i);
			if(childTrans.gameObject != null){
				DestroyObject(childTrans.gameObject);
			}
		}
	}
}
