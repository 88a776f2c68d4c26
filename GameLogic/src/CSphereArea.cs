/*
 * Singleton over a sphere divided into 20 triangular lands. It forwards triangle, vertex and
 * neighbor queries to an internal CSphereB and keeps one purchased flag per land. Initialize runs
 * once until DeInitialize clears the flags and the ready state.
 */
using System.Collections.Generic;
using TalriTia.Utility;
using BrivaNex.Math;
using UnityEngine;

public class CSphereArea : CSingleton<CSphereArea>
{
	private const byte MAX_TRIANGLE_COUNT = 20;
	
	private CSphereB m_SphereB = new CSphereB();
	private bool[] m_BuyLands = new bool[MAX_TRIANGLE_COUNT];
	private bool m_bInit = false;
	
	public byte MAX_LAND_COUNT
	{
		get {return MAX_TRIANGLE_COUNT;}
	}

	public bool IsInitialized()
	{
		return m_bInit;
	}

	public bool Initialize()
	{
		// Repeated calls return at once, so the flags are not reset while initialized.
		if(m_bInit)
		{
			return true;
		}
		
		m_SphereB.Initialize();
		for(byte i = 0; i < MAX_TRIANGLE_COUNT; ++i)
		{
			m_BuyLands[i] = false;
		}		

		m_bInit = true;
		return true;
	}
	
	public void DeInitialize()
	{
		// m_SphereB is not touched here; the next Initialize runs its Initialize again.
		m_bInit = false;

		for(byte i = 0; i < MAX_TRIANGLE_COUNT; ++i)
		{
			m_BuyLands[i] = false;
		}
	}
		
	public sbyte GetTriangleIndex(Vector3 position)
	{
		int id = m_SphereB.GetTriangleIndex(position);
		// The int from m_SphereB is narrowed to sbyte.
		return (sbyte)id;
	}

	public byte GetNearestVertex(sbyte nTriangle, Vector3 position)
	{
		return m_SphereB.GetNearestVertex((byte)nTriangle, position);
	}

	public List<byte> GetNeighborLandList(sbyte nTriangle)
	{
		// Out-of-range indices, including negatives, return null instead of reaching m_SphereB.
		if(nTriangle < 0 || nTriangle >= MAX_TRIANGLE_COUNT)
		{
			return null;
		}

		return m_SphereB.GetNeighborList((byte)nTriangle);
	}
	
	public List<byte> GetNeighborLandListToNearestVextex(byte vertex)
	{
		return m_SphereB.GetNeighborListToVertex(vertex);
	}
	
	public void BuyLand(sbyte nTriangle)
	{
		// Out-of-range indices are ignored silently.
		if(nTriangle < 0 || nTriangle >= MAX_TRIANGLE_COUNT)
		{
			return;
		}
		
		m_BuyLands[nTriangle] = true;
	}
	
	public bool HaveBuyLand(sbyte nTriangle)
	{
		if(nTriangle < 0 || nTriangle >= MAX_TRIANGLE_COUNT)
		{
			return false;
		}
		
		return m_BuyLands[nTriangle];
	}
}
