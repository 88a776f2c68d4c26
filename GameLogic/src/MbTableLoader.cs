/*
 * Exposes the last awakened table loader through the static Instance, which is null before any
 * Awake.
 */
using UnityEngine;
using BrivaNex.Utility;

public class MbTableLoader : CTableLoader
{
	private static MbTableLoader m_instance;
	public static MbTableLoader Instance
	{
		get{return m_instance;}
	}
	// Use this for initialization
	void Awake () {
		m_instance = this;
	}

}
