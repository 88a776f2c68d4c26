/*
 * Declares a class whose Start and Update methods both have empty bodies.
 */
using UnityEngine;

public class CPlanetTerrainAttr {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
