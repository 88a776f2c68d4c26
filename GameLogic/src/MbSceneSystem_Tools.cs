/*
 * Helpers for the scene system, grouped by task. Placement helpers find an initial spot around the
 * player and test legality. Area helpers show or hide area roots around the current area or
 * nearest vertex. Result helpers apply feed, delete and harvest outcomes to local entities and
 * grant drops with a delayed notification. The legality test combines the distance ring, occupancy
 * of adjacent sectors and the terrain attribute found by a raycast; initial placement and the
 * per-frame check in Update both use it. A static helper builds a textured quad mesh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrivaNex.Network;
using BrivaNex.Utility;
using TalriTia.Framework;
using TalriTia.Utility;
using GameLogic;
using CDebugOut = BrivaNex.Utility.CDebugOut;

public partial class MbSceneSystem
{
	// 根据方向枚举获取方向向量
	private Vector3 _getDirectionVector3(EDirection dir, Vector3 front, Vector3 right)
	{
		// Diagonals are normalized, so with unit, perpendicular inputs all eight results have
		// length 1.
		switch (dir)
		{
		case EDirection.FRONT:
			return front;
		case EDirection.FRONTRIGHT:
			return (front + right).normalized;
		case EDirection.RIGHT:
			return right;
		case EDirection.BACKRIGHT:
			return (-front + right).normalized;
		case EDirection.BACK:
			return -front;
		case EDirection.BACKLEFT:
			return (-front - right).normalized;
		case EDirection.LEFT:
			return -right;
		case EDirection.FRONTLEFT:
			return (front - right).normalized;
		default:
			return front;
		}
	}

	// 只显示当前区域及相邻区域的动态物件
	private void _updateDynamicObjectByAreaID(sbyte curArea)
	{
		// Does nothing until the current area has a root. Then the current area and its neighbours
		// are shown and every other root is hidden.
		if (!m_dicAreaRoot.ContainsKey(curArea))
			return;

		List<byte> neighborList = CSingleton<CSphereArea>.Instance.GetNeighborLandList(curArea);
		List<sbyte> visibleAreas = new List<sbyte>();
		visibleAreas.Add(curArea);
		foreach (byte areaID in neighborList)
		{
			visibleAreas.Add((sbyte)areaID);
		}

		foreach (KeyValuePair<sbyte, GameObject> pair in m_dicAreaRoot.Objects)
		{
			if (visibleAreas.Contains(pair.Key))
				pair.Value.SetActive(true);
			else
				pair.Value.SetActive(false);
		}
	}

	// 只显示最近顶点相邻区域的动态物件
	private void _updateDynamicobjectByVertexID(byte curVertex)
	{
		// Unlike the area version, the current area is not added separately; only the lands listed
		// for the nearest vertex stay visible.
		List<byte> neighborList = CSingleton<CSphereArea>.Instance.GetNeighborLandListToNearestVextex(curVertex);
		if (neighborList == null)
			return;

		List<sbyte> visibleAreas = new List<sbyte>();
		foreach (byte areaID in neighborList)
		{
			visibleAreas.Add((sbyte)areaID);
		}

		foreach (KeyValuePair<sbyte, GameObject> pair in m_dicAreaRoot.Objects)
		{
			if (visibleAreas.Contains(pair.Key))
				pair.Value.SetActive(true);
			else
				pair.Value.SetActive(false);
		}
	}

	// 在玩家周围八个方向寻找合法的初始放置位置
	private void _initPlaceObjectTransform(Transform trans, float fRadius)
	{
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
		Vector3 playerPos = player.gameObject.transform.position;
		Vector3 front = player.gameObject.transform.forward;
		Vector3 right = player.gameObject.transform.right;
		// The preview is first tried at the middle of the legal ring. With radius 0.5, min 1.0 and
		// max 2.5 give a target distance of 1.75 from the player.
		float fMinDist = m_fInnerRadius + fRadius;
		float fMaxDist = m_fOuterRadius - fRadius;

		byte dir = 0;
		for (; dir < (byte)EDirection.COUNT; dir++)
		{
			Vector3 offset = _getDirectionVector3((EDirection)dir, front.normalized, right.normalized);
			Vector3 targetPos = playerPos + offset * (fMinDist + fMaxDist) / 2f;
			Vector3 screenPos = Camera.main.WorldToScreenPoint(targetPos);
			// Each candidate is projected to the screen and stuck onto the planet there; the first
			// direction that sticks and passes the legality test is kept.
			if (CSceneSystem.StickObjectOnPlanet(trans, screenPos) && _isPositionLegal(trans.position, -trans.up, fRadius))
				break;
		}

		// 没有合法位置时放在玩家脚下
		if (dir >= (byte)EDirection.COUNT)
		{
			trans.position = playerPos;
			// Fallback: at the player's position, with up turned toward the direction from the
			// world origin to the player.
			trans.rotation = Quaternion.FromToRotation(trans.up, playerPos.normalized) * trans.rotation;
		}
	}

	private bool _isPositionLegal( Vector3 center, Vector3 dir, float radius )
	{
		CPlanet planet = CSingleton<CSceneSystem>.Instance.CurrentPlanet;
		if (planet == null) return false;
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
		if (player == null) return false;
		float fDist = Vector3.Distance(center, player.gameObject.transform.position);	// 创建对象离玩家的距离
		// Rejects spots outside the ring narrowed by the object's radius, then spots overlapping
		// objects in adjacent sectors.
		if (fDist < m_fInnerRadius + radius || fDist > m_fOuterRadius - radius)
			return false;
		
		List<CPlanetSector> sectorList = planet.GetAdjacentSector(center, true);
		foreach(CPlanetSector planetSector in sectorList)
		{
			// 检测相邻Sector的对象碰撞
			if (planetSector.IsPositionOccupied(center, radius))
				return false;
		}
		
		// 检测对象与地形的碰撞， 采用射线检测
		Ray ray = new Ray(center + (-dir.normalized) * 2f, dir.normalized);
		RaycastHit hitInfo;
		if (MbLobbyConfig.MInstance.GetTerrainRaycast(ray, out hitInfo))
		{
			MbPlanetTerrainAttr terrainAttr = hitInfo.collider.GetComponent<MbPlanetTerrainAttr>();
			if (terrainAttr != null)
			{
				Vector3 uv = Vector3.zero;
				MbPlanetTerrainAttr.ETerrainAttr attr = terrainAttr.GetTerrainAttr(ray, out uv);
				if (attr == MbPlanetTerrainAttr.ETerrainAttr.ETA_WATER ||
					attr == MbPlanetTerrainAttr.ETerrainAttr.ETA_RESTRICT )
				{
					return false;
				}
			}
		}

		return true;
	}
	
	// 打开对象上所有Colider组件
	private void _enableCollider(Transform trans)
	{
		// Makes every collider in the hierarchy solid by clearing isTrigger; the colliders'
		// enabled state is not changed.
		Collider[] colliders = trans.GetComponentsInChildren<Collider>();
		foreach(Collider collider in colliders)
		{
			if (collider)
				collider.isTrigger = false;
		}
	}
	
	// 关闭对象上所有Colider组件
	private void _disableCollider(Transform trans)
	{
		// Turns every collider in the hierarchy into a trigger instead of disabling it.
		Collider[] colliders = trans.GetComponentsInChildren<Collider>();
		foreach(Collider collider in colliders)
		{
			if (collider)
				collider.isTrigger = true;
		}
	}

	private void _doFeedSceneObject(ulong objID, DateTime startTime)
	{
		CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (planetEntity == null)
		{
			TalriTia.Utility.CDebugOut.LogError(string.Format("_doFeedSceneObject : planetEntity<{0}> == null ", objID));
			return;
		}

		// The start time is stored for any category, but only animals with an MbAnimal are told
		// they were fed.
		planetEntity.startTime = startTime;
		CEntityEnum.ECreatureCate creatureCate = (CEntityEnum.ECreatureCate)planetEntity.subType;
		switch(creatureCate)
		{
		case CEntityEnum.ECreatureCate.E_ANIMAL:
			if (planetEntity.gameObject != null)
			{
				MbAnimal animalCmp = planetEntity.gameObject.GetComponent<MbAnimal>();
				if (animalCmp != null)
				{
					animalCmp.OnFeedAnimal(startTime, planetEntity.harvestCnt);
				}
			}
			break;
		default:
			break;
		}
	}
	
	private void _doDeleteSceneObject(ulong objID, PTBuf.CItemInfo dropItem)
	{
		CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (planetEntity == null)
		{
			CDebugOut.LogError("<SendDelSceneObjToGW> planetEntity == null!");
			return;
		}
		
		PTBuf.ECreatureCate createCate = (PTBuf.ECreatureCate)planetEntity.subType;
		switch(createCate)
		{
		case PTBuf.ECreatureCate.E_CREATURE_CATE_LS_TREE:
			// Chopping a tree or breaking a stone uses up one tool item, whose ID is read from
			// game config.
			ushort chopItemID = (ushort)CSingleton<CGameConfig>.Instance.GetValueInt("tool_item_id/chop_tree");
			CSingleton<CItemSystem>.Instance.SubItem(chopItemID, 1);
			break;
		case PTBuf.ECreatureCate.E_CREATURE_CATE_LS_STONE:
			ushort brokeItemID = (ushort)CSingleton<CGameConfig>.Instance.GetValueInt("tool_item_id/broke_stone");
			CSingleton<CItemSystem>.Instance.SubItem(brokeItemID, 1);
			break;
		}

		// The drop appears at the object's position, or at the origin when it has no GameObject,
		// and is announced after 0.2 s, before the object is removed.
		_doDropItem(dropItem, (planetEntity.gameObject != null ? planetEntity.gameObject.transform.position : Vector3.zero), 0.2f);
		RemovePlanetObject(planetEntity);
	}

	private void _doHarvestSceneObject(ulong objID, DateTime startTime, byte harvestCnt , PTBuf.CItemInfo dropItem)
	{
		CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (planetEntity == null)
		{
			TalriTia.Utility.CDebugOut.LogError(string.Format("_doHarvestObject : planetEntity<{0}> == null ", objID));
			return;
		}
		
		// The server's, or the simulated, start time and count overwrite the entity's values
		// before the component reacts.
		planetEntity.startTime = startTime;
		planetEntity.harvestCnt = harvestCnt;
		
		CEntityEnum.ECreatureCate creatureCate = (CEntityEnum.ECreatureCate)planetEntity.subType;
		switch(creatureCate)
		{
		case CEntityEnum.ECreatureCate.E_PLANT:
		case CEntityEnum.ECreatureCate.E_CROP:
			if (planetEntity.gameObject != null)
			{
				MbPlant plantCmp = planetEntity.gameObject.GetComponent<MbPlant>();
				if (plantCmp != null)
				{
					plantCmp.OnHarvestFruits();
                    Debug.Log("harvestCnt: " + planetEntity.harvestCnt + ", harvestCntConfig: " + plantCmp.PlantTmpl.HarvestCnt);
                    _doDropItem(dropItem, (planetEntity.gameObject != null ? planetEntity.gameObject.transform.position : Vector3.zero), 1.5f);
				    // A configured HarvestCnt of 0 means unlimited harvests. With 3, the harvest
				    // that brings the count to 3 removes the plant, and the quest event is still
				    // sent afterwards.
				    if (plantCmp.PlantTmpl.HarvestCnt > 0 && planetEntity.harvestCnt >= plantCmp.PlantTmpl.HarvestCnt)
				    {
				        RemovePlanetObject(planetEntity);
				    }

                    //任务农作物收获执行
                    UserEvent.CSceneHarObj eventItem = new UserEvent.CSceneHarObj();
                    eventItem.creatureID = plantCmp.PlantTmpl.Index;
                    CSingleton<CSessionEventManager>.Instance.SendEvent(eventItem);
				}
			}
			break;
		case CEntityEnum.ECreatureCate.E_ANIMAL:
			if (planetEntity.gameObject != null)
			{
				MbAnimal animalCmp = planetEntity.gameObject.GetComponent<MbAnimal>();
				if (animalCmp != null)
				{
					animalCmp.OnHarvestAnimal();
					_doDropItem(dropItem, (planetEntity.gameObject != null ? planetEntity.gameObject.transform.position : Vector3.zero), 1.5f);
                    //任务农作物收获执行
                    UserEvent.CSceneHarObj eventItem = new UserEvent.CSceneHarObj();
                    eventItem.creatureID = animalCmp.AnimalTmpl.Index;
                    CSingleton<CSessionEventManager>.Instance.SendEvent(eventItem);
				}
			}
			break;
		default:
			// Categories other than plant, crop and animal, lone trees included, only log an error
			// here.
			Debug.LogError("_doHarvestSceneObject : Category: " + planetEntity.subType);
			break;
		}
	}

	private void _doDropItem(PTBuf.CItemInfo dropItem, Vector3 worldPos, float delay)
	{
		// ItemID 0 means no drop. The item is added at once; only the UI notification waits for
		// the delay.
		if (dropItem.ItemID != 0)
		{
			CSingleton<CItemSystem>.Instance.AddItem((ushort)dropItem.ItemID, (int)dropItem.ItemNum);

			UserEvent.CItemNumAdd addEvent = new UserEvent.CItemNumAdd();
			addEvent.m_itemID = (ushort)dropItem.ItemID;
			addEvent.m_numChange = (int)dropItem.ItemNum;
			addEvent.position = worldPos;
			addEvent.isWorldPos = true;

			StartCoroutine(_delaySendEvent(addEvent, delay));
		}
	}

	private IEnumerator _delaySendEvent(UserEvent.CItemNumAdd addEvent, float time)
	{
		yield return new WaitForSeconds(time);

		CSingleton<CSessionEventManager>.Instance.SendEvent(addEvent);
	}
	
    /// <summary>
    /// Builds a quad on the XZ plane centred at the origin, with side length size; size 2 puts the
    /// corners at ±1. Triangles (0,1,2) and (2,1,3) wind clockwise seen from +Y, so the quad faces
    /// up. UVs span 0 to 1 across it, and normals, bounds and tangents are computed after the
    /// arrays are set.
    /// </summary>
    public static Mesh CreatePlaneMesh(float size)
	{
		Mesh mesh = new Mesh();
		Vector3[] verts = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		int[] tris = new int[(verts.Length / 2) * 3];

		float halfSize = size * 0.5f;
		verts[0] = new Vector3(-halfSize, 0.0f, halfSize);
		verts[1] = new Vector3(halfSize, 0.0f, halfSize);
		verts[2] = new Vector3(-halfSize, 0.0f, -halfSize);
		verts[3] = new Vector3(halfSize, 0.0f, -halfSize);
		
		uvs[0] = new Vector2(0.0f, 1.0f);
		uvs[1] = new Vector2(1.0f, 1.0f);
		uvs[2] = new Vector2(0.0f, 0.0f);
		uvs[3] = new Vector2(1.0f, 0.0f);
		
		tris[0] = 0; 
		tris[1] = 1; 
		tris[2] = 2;
		tris[3] = 2; 
		tris[4] = 1;
		tris[5] = 3;
		
		mesh.vertices = verts;
		mesh.triangles = tris;
		mesh.uv = uvs;
		
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		CTangentSolverPT.Solve(mesh);

		return mesh;
	}
}
