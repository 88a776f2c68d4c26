/*
 * CSingleton-derived class whose Start and Update methods are empty.
 */
using UnityEngine;

public class CProduceSystem : TalriTia.Utility.CSingleton<CProduceSystem>
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
