/*
 * Sends requests to the gateway and handles its replies for scene objects: fetching scene data
 * page by page, buying, removing, harvesting and feeding. When networking is off, each Send method
 * acts as the server itself, generating an instance ID or rolling a drop item. It then calls the
 * same helpers the reply handlers use, so the online and offline paths end in the same code. The
 * scene fetch polls every 0.1 s with InvokeRepeating and requests the next page only after the
 * reply for the current page has echoed its HelpIndex back.
 */
using System;
using UnityEngine;
using BrivaNex.Network;
using BrivaNex.Utility;
using TalriTia.Framework;
using TalriTia.Utility;
using GameLogic;
using CDebugOut = BrivaNex.Utility.CDebugOut;

public partial class MbSceneSystem
{
	// 获取场景数据
	public void SendGetEntitySceneToGW(ulong entityID, ushort sceneID, CbOnLoadSceneData onLoadSceneData)
	{
		m_ptEntityScene = new PTBuf.CEntityScene();
		m_ptEntityScene.EntityID = entityID;
		m_ptEntityScene.SceneID = sceneID;

		// Uses +=, so callbacks from repeated calls add up until the fetch finishes and clears
		// them.
		m_onLoadSceneDataFunc += onLoadSceneData;

		// Page 0 is sent at once, and the polling loop then advances page by page.
		m_reqHelpIndex = 0;
		InvokeRepeating("_dispatchGetEntitySceneMsg", 0.0f, 0.1f);
		_sendGetEntitySceneToGW(m_reqHelpIndex);
	}
	
	void _dispatchGetEntitySceneMsg()
	{
		// Moves on only when the last reply echoed the requested page; until then ticks do nothing
		// and nothing is re-sent. Example: after the reply for page 19, both indices are 19, the
		// request index becomes 20, nothing is sent, and polling stops with both indices reset.
		if (m_reqHelpIndex == m_resHelpIndex)
		{
			m_reqHelpIndex++;
			if (m_reqHelpIndex <= MAX_HELP_INDEX)
			{
				_sendGetEntitySceneToGW(m_reqHelpIndex);
			}
		}
		
		if (m_reqHelpIndex > MAX_HELP_INDEX)
		{
			m_resHelpIndex = uint.MaxValue;
			m_reqHelpIndex = uint.MaxValue;
			CancelInvoke("_dispatchGetEntitySceneMsg");
			return;
		}
	}
	
	/// <summary>
	/// Runs on failures. It still invokes the callbacks so callers are notified, then clears them.
	/// </summary>
	private void _stopGetEntityScene()
	{
		m_resHelpIndex = uint.MaxValue;
		m_reqHelpIndex = uint.MaxValue;
		CancelInvoke("_dispatchGetEntitySceneMsg");
		if (m_onLoadSceneDataFunc != null)
		{
			m_onLoadSceneDataFunc();
		}
		m_onLoadSceneDataFunc = null;
	}

	/// <summary>
	/// Does nothing if no fetch was set up. The page index is written into the shared request
	/// before serializing, and a failed send aborts the whole fetch.
	/// </summary>
	void _sendGetEntitySceneToGW(uint helpIndex)
	{
		if (m_ptEntityScene == null)
			return;


        CMsgGC2GWReqGetEntityScene msgReq = new CMsgGC2GWReqGetEntityScene();

        m_ptEntityScene.HelpIndex = helpIndex;
		msgReq.Serialize(ref m_ptEntityScene);

		if (!SendMessage(msgReq, new CMsgGW2GCResGetEntityScene() ) )
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResGetEntityScene())");
			_stopGetEntityScene();
			return;
		}

		Debug.Log("SendMessage(msgReq, new CMsgGW2GCResGetEntityScene()) : " + helpIndex );
	}
	
	// 建造场景物件
	public void SendAddSceneObjToGW(PTBuf.ESceneObjType objType, ushort itemID)
	{
		// Requires the parameters captured by EndPlaceSceneObject.
		if (m_addSOParam == null )
			return;

		if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			ulong instID = CSceneSystem.GeneratorSceneInstID();
			CItemTmpl iTmpl = CItemTable.Instance.GetTmpl(itemID);
			// Offline, the item template's Value1 gives the creature template index. Lone trees
			// start with DateTime.MinValue and everything else with the current server time.
			CCreatureTmpl cTmpl = CCreatureTable.Instance.GetTmpl((ushort)iTmpl.Value1);
			if (cTmpl.Category == (byte)CEntityEnum.ECreatureCate.E_LS_TREE)
			{
				_placeSceneObjectSucceed(instID, DateTime.MinValue);
			}
			else
			{
				_placeSceneObjectSucceed(instID, CServerTime.Now());
			}
			return;
		}
		
		CPlanet planet = CSingleton<CSceneSystem>.Instance.CurrentPlanet;
		if (planet == null)
			return;
		
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject();
		ptSceneObject.ObjType			= objType;
		ptSceneObject.TmplID			= itemID;
		ptSceneObject.AreaID			= (uint)planet.GetAreaID(m_addSOParam.pos);
		ptSceneObject.PositionX			= m_addSOParam.pos.x;
		ptSceneObject.PositionY			= m_addSOParam.pos.y;
		ptSceneObject.PositionZ			= m_addSOParam.pos.z;
		ptSceneObject.RotationX			= m_addSOParam.eulerAngles.x;
		ptSceneObject.RotationY			= m_addSOParam.eulerAngles.y;
		ptSceneObject.RotationZ			= m_addSOParam.eulerAngles.z;
		ptSceneObject.ScaleX			= m_addSOParam.scale.x;
		ptSceneObject.ScaleY			= m_addSOParam.scale.y;
		ptSceneObject.ScaleZ			= m_addSOParam.scale.z;
		// The rotation is sent as Euler angles and the start time as the client's current server
		// time.
		ptSceneObject.StartTime        = CTimeUtil.ToTimeString(CServerTime.Now());
		
		CMsgGC2GWReqBuySceneObject msgReq = new CMsgGC2GWReqBuySceneObject();
		msgReq.Serialize(ref ptSceneObject);
		
		if(!SendMessage(msgReq, new CMsgGW2GCResBuySceneObject()))
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResBuySceneObject()");
			return;
		}
		
		Debug.Log("SendMessage(msgReq, new CMsgGW2GCResBuySceneObject())");
		// The pending flag is raised only after the send succeeds, so a failed send leaves
		// placement unblocked.
		m_isPendingAddSceneObject = true;
	}
	
	// 拆除场景物件 ： by objid,ok
	public void SendDelSceneObjToGW(ulong objID)
	{
		CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (planetEntity == null)
		{
			CDebugOut.LogError("<SendDelSceneObjToGW> planetEntity == null!");
			return;
		}

		if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			CCreatureTmplEx tmplEx = CSingleton<CCreatureTableEx>.Instance.GetTmpl(planetEntity.TmplID);
			PTBuf.CItemInfo dropItem = new PTBuf.CItemInfo();
			if (tmplEx.Probability.Count > 0)
			{
				// Offline drop roll against cumulative weights. With weights 3000 and 5000 and a
				// roll of 6500, the running sum reaches 8000 at the second entry, so ItemList[1]
				// drops. A roll at or above the total, or an item ID of 0 in the chosen slot,
				// gives no drop.
				float randomValue = UnityEngine.Random.Range(0, BrivaNex.Utility.CDefineDC.TEN_THOUSAND); 
				float probability = 0;
				for (int i = 0; i < tmplEx.Probability.Count; i++)
				{
					probability += tmplEx.Probability[i];
					if (randomValue < probability)
					{
						ushort itemID = tmplEx.ItemList[i];
						if (itemID != 0)
						{
							dropItem.ItemID = itemID;
							dropItem.ItemNum = 1;
						}
						break;
					}
				}
			}
			_doDeleteSceneObject(objID, dropItem); 
			return;
		}
		
		// Online removal sends only instance, template and area IDs; the drop comes back in the
		// reply.
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject();
		ptSceneObject.InstID			= objID;
		ptSceneObject.TmplID			= planetEntity.TmplID;
		ptSceneObject.AreaID			= (uint)planetEntity.areaID;
		
		CMsgGC2GWReqSelSceneObject msgReq = new CMsgGC2GWReqSelSceneObject();
		msgReq.Serialize(ref ptSceneObject);
		
		if(!SendMessage(msgReq, new CMsgGW2GCResSelSceneObject()))
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResSelSceneObject()");
			return;
		}
	}
	
	// 收获场景物件（根据Category收果实or动物）：ok
	public void SendHarvestSceneObjToGW(ulong objID)
	{
		if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
			if (planetEntity == null)
			{
				CDebugOut.LogError("<SendHarvestSceneObjToGW> targetEntity == null!, objID = " + objID);
				return;
			}
			CCreatureTmplEx tmplEx = CSingleton<CCreatureTableEx>.Instance.GetTmpl(planetEntity.TmplID);
			CCreatureTmpl tmpl = tmplEx.Tmpl;

			DateTime time = CServerTime.Now();
			// Offline, lone trees raise their harvest count only from 0 to 1 and get a MinValue
			// start time; other creatures add one per harvest.
			if (tmpl.Category == (byte)CEntityEnum.ECreatureCate.E_LS_TREE)
			{
				if (planetEntity.harvestCnt == 0)
				{
					planetEntity.harvestCnt++;
				}
				time = DateTime.MinValue;
			}
			else
			{
				planetEntity.harvestCnt++;
			}
			if (tmpl.Category == (byte)CEntityEnum.ECreatureCate.E_ANIMAL)
				time = DateTime.MinValue;	// 动物收获后回到饥饿阶段, 等待喂食

			PTBuf.CItemInfo dropItem = new PTBuf.CItemInfo();

			if (tmplEx.Probability.Count > 0)
			{
				float randomValue = UnityEngine.Random.Range(0, BrivaNex.Utility.CDefineDC.TEN_THOUSAND); 
				float probability = 0;
				for (int i = 0; i < tmplEx.Probability.Count; i++)
				{
					probability += tmplEx.Probability[i];
					if (randomValue < probability)
					{
						ushort itemID = tmplEx.ItemList[i];
						if (itemID != 0)
						{
							dropItem.ItemID = itemID;
							dropItem.ItemNum = 1;
						}
						break;
					}
				}
			}

			_doHarvestSceneObject(objID, time, planetEntity.harvestCnt, dropItem);
			return;
		}
		
		CPlanetEntity targetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (targetEntity == null)
		{
			CDebugOut.LogError("<SendHarvestSceneObjToGW> planetEntity == null!, objID = " + objID);
			return;
		}
		
		// Online harvesting sends only instance and area IDs; the server returns the new time,
		// count and drop.
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject();
		ptSceneObject.InstID			= objID;
		ptSceneObject.AreaID			= (uint)targetEntity.areaID;
		
		CMsgGC2GWReqHarSceneObject msgReq = new CMsgGC2GWReqHarSceneObject();
		msgReq.Serialize(ref ptSceneObject);
		
		if(!SendMessage(msgReq, new CMsgGW2GCResHarSceneObject()))
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResHarSceneObject()");
			return;
		}
	}

	//生物ok
	public void SendFeedSceneObjToGW( ulong objID )
	{
		if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			// Offline feeding restarts the timer at the current server time.
			_doFeedSceneObject(objID, CServerTime.Now());
			return;
		}
		
		CPlanetEntity planetEntity = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(objID);
		if (planetEntity == null)
		{
			CDebugOut.LogError("<SendFeedSceneObjToGW> planetEntity == null!, objID = " + objID);
			return;
		}
		
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject();
		ptSceneObject.InstID			= objID;
		ptSceneObject.AreaID			= (uint)planetEntity.areaID;
		
		CMsgGC2GWReqFedSceneObject msgReq = new CMsgGC2GWReqFedSceneObject();
		msgReq.Serialize(ref ptSceneObject);
		
		if(!SendMessage(msgReq, new CMsgGW2GCResFedSceneObject()))
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResFedSceneObject()");
			return;
		}
	}
	
	private void _OnGW2GCResGetEntityScene(CMessageLabel msgLabel, CMessage msg )
	{
		CMsgGW2GCResGetEntityScene msgRes = (CMsgGW2GCResGetEntityScene)msg;
		// A nonzero result ends the fetch through _stopGetEntityScene, which still fires the
		// callbacks.
		if (msgRes.Result != 0 )
		{
			CDebugOut.LogError("_OnGW2GCResGetEntityScene : " + CSceneSystemErr.Err2Str(msgRes.Result));
			_stopGetEntityScene();
			return;
		}
		
		PTBuf.CEntityScene ptEntityScene = new PTBuf.CEntityScene();
		msgRes.Deserialize(ref ptEntityScene);
		
		CSingleton<CSceneSystem>.Instance.ParseEntityScene(ptEntityScene);
		CDebugOut.Log("场景获取成功 + " + ptEntityScene.HelpIndex );

		// Recording the echoed page lets the polling loop request the next one. Once page 19 or
		// later arrives the callbacks fire, and the next poll tick resets the indices.
		m_resHelpIndex = ptEntityScene.HelpIndex;
		if (m_resHelpIndex >= MAX_HELP_INDEX)
		{
			if (m_onLoadSceneDataFunc != null)
			{
				m_onLoadSceneDataFunc();
			}
			
			m_onLoadSceneDataFunc = null;
		}
	}
	
	// 返回添加场景物件
	private void _OnGW2GCResAddSceneObject(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResBuySceneObject msgRes = (CMsgGW2GCResBuySceneObject)msg;
		if (msgRes.Result != 0)
		{
			CDebugOut.LogError("_OnGW2GCResBuySceneObject : " + CSceneSystemErr.Err2Str(msgRes.Result));
			// Failure lifts the pending block so the player can try again.
			m_isPendingAddSceneObject = false;
			return;
		}
		
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject(); 
		msgRes.Deserialize(ref ptSceneObject);
		
		CDebugOut.Log("场景物件添加成功， InstID = " + ptSceneObject.InstID + ", StartTime = " + ptSceneObject.StartTime);

		// The server's start time string is converted before the local object is built.
		DateTime startTime = CTimeUtil.ToDateTime(ptSceneObject.StartTime);
		_placeSceneObjectSucceed(ptSceneObject.InstID, startTime);
		m_isPendingAddSceneObject = false;
	}
	
	// 返回删除场景物件
	private void _OnGW2GCResDelSceneObject(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResSelSceneObject msgRes = (CMsgGW2GCResSelSceneObject)msg;
		if (msgRes.Result != 0)
		{
			CDebugOut.LogError("_OnGW2GCResSelSceneObject : " + CSceneSystemErr.Err2Str(msgRes.Result));
			return;
		}
		
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject(); 
		msgRes.Deserialize(ref ptSceneObject);

		PTBuf.CItemInfo dropItem = new PTBuf.CItemInfo();
		// The drop item travels in the same reply and is granted by _doDeleteSceneObject.
		msgRes.DeserializeItemInfo(ref dropItem);
		
		CDebugOut.Log("场景物件移除成功");
		_doDeleteSceneObject(ptSceneObject.InstID, dropItem);
	}

	// 说明: 收获返回接口。
	private void _OnGW2GCResHarSceneObject(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResHarSceneObject msgRes = (CMsgGW2GCResHarSceneObject)msg;
		if (msgRes.Result != 0)
		{
			CDebugOut.LogError("_OnGW2GCResHarSceneObject : " + CSceneSystemErr.Err2Str(msgRes.Result));
			return;
		}

		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject();
		msgRes.Deserialize(ref ptSceneObject);

		PTBuf.CItemInfo dropItem = new PTBuf.CItemInfo();
		msgRes.DeserializeItemInfo(ref dropItem);
		
		CDebugOut.Log("场景物件收获成功");
		Debug.Log("_OnGW2GCResHarSceneObject id:" + ptSceneObject.InstID + " startTime: " + ptSceneObject.StartTime + " harvest: " + ptSceneObject.HarvestCnt);
		// The server's harvest count is narrowed to a byte to match _doHarvestSceneObject.
		_doHarvestSceneObject(ptSceneObject.InstID, CTimeUtil.ToDateTime(ptSceneObject.StartTime), (byte)ptSceneObject.HarvestCnt, dropItem);
	}
	
	// 返回喂养场景物件
	private void _OnGW2GCResFedSceneObject(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResFedSceneObject msgRes = (CMsgGW2GCResFedSceneObject)msg;
		if (msgRes.Result != 0)
		{
			CDebugOut.LogError("_OnGW2GCResFedSceneObject : " + CSceneSystemErr.Err2Str(msgRes.Result));
			return;
		}
		
		PTBuf.CSceneObject ptSceneObject = new PTBuf.CSceneObject(); 
		msgRes.Deserialize(ref ptSceneObject);

		CDebugOut.Log("喂养物件成功");
		_doFeedSceneObject(ptSceneObject.InstID, CTimeUtil.ToDateTime(ptSceneObject.StartTime));
	}
}
