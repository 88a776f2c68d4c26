using UnityEngine;
using TalriTia.Utility;

public class MbSphereRefHandle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		CSphereArea.Instance.Initialize();
	}

	void OnDestroy()
	{
		CSphereArea.Instance.DeInitialize();
	}

	// Update is called once per frame
	void Update () {	
	}
}
