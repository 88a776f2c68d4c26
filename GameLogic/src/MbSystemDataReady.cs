using UnityEngine;

public class MbSystemDataReady : MonoBehaviour
{
    public bool DataReady { get; set; }

	// Use this for initialization
	void Awake ()
    {
        DataReady = false;
	}

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
