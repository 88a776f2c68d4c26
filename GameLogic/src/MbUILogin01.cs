using UnityEngine;

public class MbUILogin01 : MonoBehaviour {

    public GameObject m_ObjPanelRegisterLogin;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}
}
