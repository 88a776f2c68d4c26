/*
 * Keeps the scene's visible objects in step with the game state: the main player, NPCs at spawn
 * points, and planet entities such as plants, crops, animals, trees and stones. Entities are built
 * from creature templates and grouped under one root per area. On a planet, LoadSceneData may
 * first import a local data stream, then a coroutine builds every entity of the current planet in
 * batches and afterwards shows only the areas near the player. Placing an object is a sequence of
 * steps. StartPlaceSceneObject fills m_opRecord with a preview and sets the constructing flag.
 * Each Update recolours the projector circle by whether the position is legal. EndPlaceSceneObject
 * saves the pose in m_addSOParam and sends a buy request, and a successful reply calls
 * _placeSceneObjectSucceed. Built instances are tracked in one dictionary per category, keyed by
 * instance ID.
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


public partial class MbSceneSystem : CMonoBehaviour
{
	#region Singleton

	/// <summary>
	/// Awake overwrites this field, so the most recently awakened instance becomes the singleton.
	/// </summary>
	private static MbSceneSystem m_instance;

	public static MbSceneSystem MInstance
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed component as null, so reading
			// this after the object is destroyed creates a fresh GameObject carrying a new
			// MbSceneSystem.
			if (m_instance == null)
			{
				CDebugOut.LogWarning("MbSceneSystem m_instance == null");
				GameObject all = new GameObject("MbSceneSystem");
				m_instance = all.AddComponent<MbSceneSystem>();
			}

			return m_instance;
		}
	}
	
	#endregion

	#region UnityProperty

	public Transform ObjSpawnList;			// 出生点集合
	public Transform SpawnPoint;             // 主玩家出生点
	public Transform[] SpawnPoints;			// 出生点集合

	public MbFollowCameraPivot	FollowCameraCtrl;

	public GameObject NonplayerRoot;        // 非玩家父节点
	public GameObject plantCircle;		// 种植范围

	public GameObject ObjSceneObjRoot;      // 场景物件根节点
	public GameObject ObjGrass;                // 场景草物体
	public GameObject ObjSpaceShip_broken;		// 场景破坏飞船
	public GameObject ObjSpaceShip;				// 场景修好飞船
	public GameObject ObjWeather;               // 环境粒子
	#endregion

	#region Member

	private CbOnLoadSceneData m_onLoadSceneDataFunc;

	/// <summary>
	/// These dictionaries are created in Start and are null before it runs; OnDestroy clears them.
	/// </summary>
	private CDictionary<ulong, GameObject> m_dicNonPlayers;
	private CDictionary<ulong, GameObject> m_dicTrees;
	private CDictionary<ulong, GameObject> m_dicAnimals;
	private CDictionary<ulong, GameObject> m_dicStones;
	private CDictionary<ulong, GameObject> m_dicGrasses;
	/// <summary>
	/// Area roots are created lazily by _getObjectRootByAreaID; both visibility updaters walk this
	/// dictionary to switch whole areas on or off.
	/// </summary>
	private CDictionary<sbyte, GameObject> m_dicAreaRoot;

	/// <summary>
	/// The MbTopChoice on the current preview object; Update drives its button state while the
	/// constructing flag is set.
	/// </summary>
	private MbTopChoice m_bTopChoice;
	/// <summary>
	/// Request object reused for every page of the scene fetch; only its HelpIndex changes between
	/// pages.
	/// </summary>
	private PTBuf.CEntityScene m_ptEntityScene;
	/// <summary>
	/// Set once a buy request has been sent and cleared by its reply; while set,
	/// EndPlaceSceneObject shows an error dialog and cancels the placement instead of sending a
	/// second request.
	/// </summary>
	private bool m_isPendingAddSceneObject;
	/// <summary>
	/// Pose and templates captured at the end of placement; kept until _placeSceneObjectSucceed
	/// uses it and sets it back to null.
	/// </summary>
	private CAddSceneObjectParam m_addSOParam;
	private bool m_bDefaultSceneObjectLoaded;
	private MbPlanetTerrainAttr[] m_terrainAttrList;
	private ulong m_instIDCounter = 1000;
	/// <summary>
	/// The placement in progress; while IsEmpty is false, StartPlaceSceneObject refuses to start
	/// another one.
	/// </summary>
	private CConstuctCreatureRecord m_opRecord = new CConstuctCreatureRecord();
	/// <summary>
	/// Together with the outer radius this bounds the ring around the player where objects may be
	/// placed, and the object's own radius narrows the ring from both sides. With radius 0.5 the
	/// legal distance runs from 1.0 to 2.5.
	/// </summary>
	private float m_fInnerRadius = 0.5f;		// 种植范围内半径
	private float m_fOuterRadius = 3.0f;		// 种植范围外半径
	/// <summary>
	/// Page index last requested and last answered during the paged scene fetch; uint.MaxValue on
	/// both means no fetch is running.
	/// </summary>
	private uint m_reqHelpIndex = uint.MaxValue;
	private uint m_resHelpIndex = uint.MaxValue;

	/// <summary>
	/// Pages 0 through 19 are fetched, so one full scene load makes 20 requests.
	/// </summary>
	private static readonly uint MAX_HELP_INDEX = 19;

	public bool DefaultSceneObjectLoaded
	{
		get { return m_bDefaultSceneObjectLoaded; }
	}

	#endregion

	#region Method of MonoBehaviour
	
	/// <summary>
	/// Fills scene references by name when the inspector left them empty, and subscribes to session
	/// events; OnDestroy removes that subscription.
	/// </summary>
	void Awake()
	{
		m_instance = this;

		if (ObjSceneObjRoot == null) ObjSceneObjRoot = GameObject.Find("SceneObjects");
		if (ObjSceneObjRoot != null)
		{
			// These child lookups run whenever the scene root is found and replace any values set
			// in the inspector.
			ObjGrass = CObjectHelper.FindChildObjByPath(ObjSceneObjRoot, "SphereObj/grass");
			ObjSpaceShip = CObjectHelper.FindChildObjByPath(ObjSceneObjRoot, "Spaceship_repaired");
			ObjSpaceShip_broken = CObjectHelper.FindChildObjByPath(ObjSceneObjRoot, "Spaceship_bad");
		}

		if (ObjWeather == null)
			ObjWeather = GameObject.Find("Weather");

		if (ObjSpawnList == null)
			ObjSpawnList = CObjectHelper.FindChildComponent<Transform>(null, "SpawnList");

		CSingleton<CSessionEventManager>.Instance.RegisterEventHandler(ProcessEvent);
	}
	
	/// <summary>
	/// Creates the tracking dictionaries, connects message handling to the gateway client and
	/// registers the five reply handlers that the message methods rely on.
	/// </summary>
	void Start()
	{
		m_dicNonPlayers = new CDictionary<ulong, GameObject>();
		m_dicTrees = new CDictionary<ulong, GameObject>();
		m_dicAnimals = new CDictionary<ulong, GameObject>();
		m_dicStones = new CDictionary<ulong, GameObject>();
		m_dicGrasses = new CDictionary<ulong, GameObject>();
		m_dicAreaRoot = new CDictionary<sbyte, GameObject>();

		NonplayerRoot = GameObject.Find("Nonplayers");

        ECHO = (ushort)HeartBeatDefine.SC_ENTITY;
        MsgExecute.MsgFactory = new CMsgFactory();
		// Handlers must be added after this initialization; each is keyed by logic type, channel
		// and message ID.
		Initialize(CSingleton<CGatewayServerClt>.Instance.TcpClient);
		
		AddMsgExecFunc((byte)ELogicType.GW2GC, HeartBeatDefine.SC_ENTITY, EGCMsgDef.EGW2GC_RES_GetEntityScene, _OnGW2GCResGetEntityScene);
		AddMsgExecFunc((byte)ELogicType.GW2GC, HeartBeatDefine.SC_ENTITY, EGCMsgDef.EGW2GC_RES_BuySceneObject, _OnGW2GCResAddSceneObject);
		AddMsgExecFunc((byte)ELogicType.GW2GC, HeartBeatDefine.SC_ENTITY, EGCMsgDef.EGW2GC_RES_SelSceneObject, _OnGW2GCResDelSceneObject);
		AddMsgExecFunc((byte)ELogicType.GW2GC, HeartBeatDefine.SC_ENTITY, EGCMsgDef.EGW2GC_RES_HarSceneObject, _OnGW2GCResHarSceneObject);
		AddMsgExecFunc((byte)ELogicType.GW2GC, HeartBeatDefine.SC_ENTITY, EGCMsgDef.EGW2GC_RES_FedSceneObject, _OnGW2GCResFedSceneObject);

		if (plantCircle== null)
			plantCircle = GameObject.Find("ProjectorCircle");
		
		// The projector circle stays hidden until a placement starts.
		if (plantCircle!= null)
			plantCircle.SetActive(false);
	}

	/// <summary>
	/// Processes queued messages every frame, then, while a placement is active, re-checks the
	/// preview's legality.
	/// </summary>
	void Update()
	{
		ExecuteMessages();

		if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING) && m_opRecord != null
			&& m_opRecord.opTransform != null)
		{
			// A template radius of 0 falls back to 0.5, the same default used when the placement
			// starts.
			float fRadius = m_opRecord.opCreatureTmpl.Radius != 0 ? m_opRecord.opCreatureTmpl.Radius : 0.5f;

			// Casts along the preview's down direction. A legal spot enables the confirm button
			// and turns the circle blue; an illegal spot disables the button and turns it red.
			if (_isPositionLegal(m_opRecord.opTransform.position, -m_opRecord.opTransform.up, fRadius))
			{
				m_bTopChoice.UpdateBtnState(true, true);
				
				if (plantCircle != null)
				{
					MbProjectCircle circleCtrl = plantCircle.GetComponent<MbProjectCircle>();
					if (circleCtrl != null)
						circleCtrl.SetColor(MbProjectCircle.EColor.Blue);
				}
			}
			else
			{
				m_bTopChoice.UpdateBtnState(false, true);

				if (plantCircle!= null)
				{
					MbProjectCircle circleCtrl = plantCircle.GetComponent<MbProjectCircle>();
					if (circleCtrl != null)
						circleCtrl.SetColor(MbProjectCircle.EColor.Red);
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys the tagged player model and empties all tracking dictionaries before unsubscribing
	/// from session events.
	/// </summary>
	void OnDestroy()
	{
		GameObject playerObj = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
		if(playerObj != null)
		{
			MbResourceManager.Instance.DestroyModel( playerObj.transform, 0.0f );
		}
		
		m_dicNonPlayers.Objects.Clear();
		m_dicTrees.Objects.Clear();
		m_dicAnimals.Objects.Clear();
		m_dicStones.Objects.Clear();
		m_dicGrasses.Objects.Clear();
		m_dicAreaRoot.Objects.Clear();

		CSingleton<CSessionEventManager>.Instance.UnregisterEventHandler(ProcessEvent);
	}
	
	#endregion
	
	// for add ou remove dynamic object.
	public void ProcessEvent(CSessionEvent e)
	{
		// A vertex-based update runs only for the main player, and a camera update only for a
		// valid area; -1 means no vertex or area is known.
		ELogicEvent eventType = (ELogicEvent)e.GetEventType();
		switch (eventType)
		{
			case ELogicEvent.E_ENTITY_AREACHANGE2:
			{
				UserEvent.CEntityAreaChange2 areaChage2 = (UserEvent.CEntityAreaChange2)e;
				if (areaChage2.isMainPlayer == true && areaChage2.m_nearestVertexID != -1)
				{
					_updateDynamicobjectByVertexID((byte)areaChage2.m_nearestVertexID);
				}
			}
			break;
		case ELogicEvent.E_CAMERA_AREACHANGE:
			{
				UserEvent.CCameraAreaChange areaChange = (UserEvent.CCameraAreaChange)e;
				if( areaChange.m_currentAreaID != -1 )
				{
					_updateDynamicObjectByAreaID(areaChange.m_currentAreaID);
				}
			}
			break;
		}
	}

	public bool LoadSceneData(ushort sceneID)
	{
		// On a planet, a local data file is parsed only when offline and when the player's scene
		// is not loaded yet; the entity build then runs as a coroutine. At home, produce and trade
		// data are loaded and the loaded flag is set at once. Any other position changes nothing,
		// and the method returns true in every case.
		if (CSingleton<CSceneSystem>.Instance.Position == CSceneSystem.EPosition.E_PLANET)
		{
			if (!CSingleton<CGlobalConfig>.Instance.IsNetworking &&
				!CSingleton<CSceneSystem>.Instance.IsPlayerSceneLoaded(CSingleton<CPlayerManager>.Instance.MainPlayer, sceneID))
			{
				_loadSceneDataStream(CSceneName.SceneDataPath_Planet);
			}
			
			CPlanet planet = CSingleton<CSceneSystem>.Instance.CurrentPlanet;
			StartCoroutine(_loadPlanetObject(planet));
		}
		else if (CSingleton<CSceneSystem>.Instance.Position == CSceneSystem.EPosition.E_HOME)
		{
			MbProduceSystem.MInstance.OnLoadHomeData();
			MbTradeSystem.MInstance.OnLoadHomeData();
			m_bDefaultSceneObjectLoaded = true;
		}

		return true;
	}
	
	// 分帧加载场景物品，防止帧数低
	IEnumerator _loadPlanetObject(CPlanet planet)
	{
		// Yields 0.1 s after every 100 entities. With 250 entities it pauses after the 100th and
		// the 200th. DefaultSceneObjectLoaded is set only after the whole loop ends, and never
		// when planet is null.
		int count = 0;
		
		if (planet != null)
		{
			// 加载场景物品
			foreach (CPlanetSector sector in planet.PlanetSectorList.Objects)
			{
				foreach(CPlanetEntity planetObj in sector.PlanetObjectList.Objects)
				{
					LoadPlanetObject(planetObj);
					
					count++;
					if (count % 100 == 0)
					{
						yield return new WaitForSeconds(0.1f);
					}
				}
			}
			
			// 场景加载完成后根据-当前角色位置，重新加载动态物件

			if (CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject != null )
			{
				// Area roots are active when created, so after loading the visible set is narrowed
				// to the areas around the player's nearest vertex.
				MbPlayer _player = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.GetComponent<MbPlayer>();

				if (_player.NearestVertexID != -1)
				{
					_updateDynamicobjectByVertexID((byte)_player.NearestVertexID);
				}
			}

			m_bDefaultSceneObjectLoaded = true;
		}
	}

	public Transform GetSpawnPosition(string path)
	{
		// Returns null when there is no spawn list; otherwise looks up the child at the given
		// path.
		if (ObjSpawnList == null) return null;
		return CObjectHelper.FindChildComponentByPath<Transform>(ObjSpawnList.gameObject, path);
	}

	public bool SpawnMainPlayer()
	{
		if (SpawnPoint != null)
		{
			return _loadMainPlayer(SpawnPoint.position, SpawnPoint.rotation);
		}
		else
		{
			CDebugOut.LogError("<MbSceneSystem> No Spawn point set for MainPlayer");
		}
			
		return false;
	}
	
	public bool LoadNonPlayer()
	{
		return _loadNonPlayer();
	}
	
	// 动态添加NPC
	public GameObject AddNonPlayer(ushort tmplID, Transform spawnPos)
	{
		// Creates the logic NPC before its model; if the model cannot be instantiated, null is
		// returned.
		CNonplayer nonplayer = CSingleton<CSceneSystem>.Instance.CreateNpc(tmplID);
		Transform npTransform = MbResourceManager.Instance.InstantiateModel(nonplayer.Template.ModelFile, false);
		if (npTransform == null) return null;

		npTransform.parent = NonplayerRoot.transform;
		npTransform.localPosition = spawnPos.position;
		npTransform.localRotation = spawnPos.rotation;
		
		// At home, the home-object layer is applied to the root and to its direct children only,
		// not to deeper descendants.
		if (MbLobbySystem.MInstance.m_currentPosition == CSceneSystem.EPosition.E_HOME)
		{
			npTransform.gameObject.layer = LayerMask.NameToLayer(CLayerDefine.LYR_HOMEOBJECT);
			for (int count = npTransform.transform.childCount, i = 0; i < count; i++)
			{
				npTransform.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer(CLayerDefine.LYR_HOMEOBJECT);
			}
		}

		MbNpcBase mbNonplayer = NGUITools.AddMissingComponent<MbNpcBase>(npTransform.gameObject);
		mbNonplayer.StartFSM(nonplayer.InstID);

		// Registered by the instance ID of the logic NPC, which FindNonplayerGoByTmplID later
		// scans.
		m_dicNonPlayers.AddObject(nonplayer.InstID, npTransform.gameObject);
		return npTransform.gameObject;
	}
	
	private bool _loadMainPlayer(Vector3 pos, Quaternion rot)
	{
		// An existing tagged player is reused. Only a newly instantiated one is tagged, given its
		// layer and announced to the follow camera.
		GameObject playerObj = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
		if (playerObj == null)
		{
			Transform prefabPlayer = MbResourceManager.Instance.InstantiateModel(CPrefabFile.MDL_MainPlayer, false);
			if (prefabPlayer == null)
				return false;
			
			// 避免UI玩家超出子物体布局区域
			prefabPlayer.parent = null;
			
			playerObj = prefabPlayer.gameObject;
			playerObj.tag = CTagDefine.TAG_Player;
			playerObj.layer = LayerMask.NameToLayer("ML_MainPlayer");

			if (FollowCameraCtrl != null)
				FollowCameraCtrl.OnMainPlayerLoad();
		}
					
		MbPlayer pl = NGUITools.AddMissingComponent<MbPlayer>(playerObj);
		pl.IsMainPlayer = true;

		if (Camera.main != null)
			Camera.main.gameObject.SendMessage("Msg_OnPlayerLoad", SendMessageOptions.DontRequireReceiver);

		NGUITools.AddMissingComponent<MbMainPlayerClick>(playerObj);

		playerObj.transform.position = pos;

		// When a gravity character controller is present, rotation goes through its RotateTo
		// instead of being written directly.
		if (playerObj.GetComponent<MbGravityCharacterCtrl>() == null)
			playerObj.transform.rotation = rot;
		else
			playerObj.GetComponent<MbGravityCharacterCtrl>().RotateTo(rot);

		return true;
	}
	
	private bool _loadNonPlayer()
	{
		// Spawn point i uses NPC template i+1, so SpawnPoints[0] spawns template 1. Missing
		// templates, and templates whose guide ID the guide system does not contain, are skipped.
		if (SpawnPoints == null)
			return false;
		
		if (NonplayerRoot == null)
			NonplayerRoot = gameObject;
		
		for (int i = 0; i < SpawnPoints.Length; ++i)
		{
			ushort tmplID = (ushort)(i + 1);

			CNpcTmpl tmpl = CNpcTable.Instance.GetTmpl(tmplID);
			if (tmpl == null)
				continue;

		    if (!CSingleton<CGuideSystem>.Instance.IsContainGuideID(tmpl.GuideID))
		        continue;

            AddNonPlayer(tmplID, SpawnPoints[i]);
        }
		
		return true;
	}
	
	private void _loadSceneDataStream(string sceneConfig )
	{
		// Builds a scene record with scene ID 1, the main player's ID and the current server time,
		// imports the file contents into it, and hands it to the same parser used for network
		// replies.
		string path = CAssetPath.GetDataPath(sceneConfig.ToString());
				
		string str = CSceneDataStream.LoadDataStream(path);
		PTBuf.CEntityScene ptEntityScene = new PTBuf.CEntityScene();
		ptEntityScene.SceneID = 1;
		ptEntityScene.EntityID = CSingleton<CPlayerManager>.Instance.MainPlayer.InstID;
		ptEntityScene.ModifyTime = CTimeUtil.ToTimeString(CServerTime.Now());
		CSceneDataStream.ImportDataStream_S(str, ref ptEntityScene);
		
		CSingleton<CSceneSystem>.Instance.ParseEntityScene(ptEntityScene);
		CDebugOut.Log("<MbSceneSystem> 场景数据解析成功");
	}

	/// <summary>
	/// Tests only the straight-line distance against the outer radius of 3.0; the inner radius and
	/// the object's size are not considered. Returns false when there is no main player.
	/// </summary>
	public bool IsObjectReachable(Transform objTrans)
	{
		if (CSingleton<CPlayerManager>.Instance.MainPlayer == null)
			return false;

		Transform playerTrans = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.transform;
		float dist = Vector3.Distance(objTrans.position, playerTrans.position);

		return dist <= m_fOuterRadius;
	}

	public void SwitchView(bool godView)
	{
		// God view hides the weather particles and the grass; the normal view shows them again.
		if (godView)
		{
			if (ObjWeather != null)
			{
				ObjWeather.SetActive(false);
			}
			if (ObjGrass != null)
			{
				ObjGrass.SetActive(false);
			}
		}
		else
		{
			if (ObjWeather != null)
			{
				ObjWeather.SetActive(true);
			}
			if (ObjGrass != null)
			{
				ObjGrass.SetActive(true);
			}
		}
	}

	public List<GameObject> FindNonplayerGoByTmplID(ushort tmplID)
	{
		List< GameObject > objs = new List< GameObject > ();
		// Linear scan over all NPC objects; entries without an MbNpcBase are skipped.
		foreach (KeyValuePair<ulong, GameObject> pair in m_dicNonPlayers.Objects)
		{
			MbNpcBase mbNPC = pair.Value.GetComponent<MbNpcBase>();
			if(mbNPC == null)
				continue;
			if (mbNPC.NpcTmpl.Index == tmplID)
			{
				objs.Add(pair.Value);
			}
		}

		return objs;
	}

	public List<GameObject> FindCreatureGoByTmplID(ushort tmplID)
	{
		List<GameObject> objs = new List<GameObject>();
		CCreatureTmpl tmpl = CCreatureTable.Instance.GetTmpl(tmplID);
		if (tmpl == null)
		{
			CDebugOut.LogError("<FindCreatureGoByTmplID> can't find creature Tmpl : " + tmplID);
			return objs;
		}
		// The category picks which dictionary is scanned. Plants, crops and trees are searched in
		// m_dicTrees and animals in m_dicAnimals; any other category returns an empty list.
		switch ((PTBuf.ECreatureCate)tmpl.Category)
		{
		case PTBuf.ECreatureCate.E_CREATURE_CATE_PLANT:
		case PTBuf.ECreatureCate.E_CREATURE_CATE_CROP:
		case PTBuf.ECreatureCate.E_CREATURE_CATE_LS_TREE:
			foreach (KeyValuePair<ulong, GameObject> pair in m_dicTrees.Objects)
			{
				MbPlant plant = pair.Value.GetComponent<MbPlant>();
				if (plant == null)
					continue;
				if (plant.PlantTmpl.Index == tmplID)
				{
					objs.Add(pair.Value);
				}
			}
			break;
		case PTBuf.ECreatureCate.E_CREATURE_CATE_ANIMAL:
			foreach (KeyValuePair<ulong, GameObject> pair in m_dicAnimals.Objects)
			{
				MbAnimal animal = pair.Value.GetComponent<MbAnimal>();
				if (animal == null)
					continue;
				if (animal.AnimalTmpl.Index == tmplID)
				{
					objs.Add(pair.Value);
				}
			}
			break;
		}
		return objs;
	}

	public bool LoadPlanetObject(CPlanetEntity entity)
	{
		// Only creature objects are built. Other types fall through and still return true; false
		// means the template or the model was missing.
		switch (entity.objType)
		{
		case PTBuf.ESceneObjType.E_SCENEOBJ_TYPE_CREATURE:
			CCreatureTmpl creatureTmpl = CCreatureTable.Instance.GetTmpl(entity.TmplID);
			if (creatureTmpl == null)
			{
				CDebugOut.LogError(string.Format("<MbSceneSystem.LoadSceneObject> CCreatureTmpl == null [{0}]", entity.TmplID));
				return false;
			}
			
			Transform newTransform = MbResourceManager.Instance.InstantiateModel(creatureTmpl.ModelFile, false);
			if (newTransform == null)
				return false;

			newTransform.tag = CTagDefine.TAG_PlanetObject;

			CEntityEnum.ECreatureCate createCate = (CEntityEnum.ECreatureCate)creatureTmpl.Category;
			// Plants, crops and animals are wrapped in an empty parent with the model as child 0.
			// The logic component then sits on the wrapper, and the model-replacement and removal
			// code reaches the model through GetChild(0).
			if (createCate == CEntityEnum.ECreatureCate.E_PLANT
				|| createCate == CEntityEnum.ECreatureCate.E_CROP
				|| createCate == CEntityEnum.ECreatureCate.E_ANIMAL)
			{
				Transform tempTrans = newTransform;
				newTransform = new GameObject(tempTrans.name).transform;
				tempTrans.parent = newTransform;
				tempTrans.localPosition = Vector3.zero;
				tempTrans.localRotation = Quaternion.identity;
			}

			// Registers the object in its category's dictionary and starts its state machine; pets
			// go into the animal dictionary and lone trees into the tree dictionary.
			switch(createCate)
			{
			case CEntityEnum.ECreatureCate.E_PLANT:
			case CEntityEnum.ECreatureCate.E_CROP:
			case CEntityEnum.ECreatureCate.E_LS_TREE:
				AddTree(entity.InstID, newTransform.gameObject, creatureTmpl, entity.startTime, entity.harvestCnt);
				break;
			case CEntityEnum.ECreatureCate.E_ANIMAL:
			case CEntityEnum.ECreatureCate.E_PET:
				AddAnimal(entity.InstID, newTransform.gameObject, creatureTmpl, entity.startTime, entity.harvestCnt);
				break;
			case CEntityEnum.ECreatureCate.E_LS_STONE:
				AddStone(entity.InstID, newTransform.gameObject, creatureTmpl);
				break;
			default:
				break;
			}

			// The entity then attaches its object under the area root, so area visibility
			// switching covers it.
			Transform objRoot = _getObjectRootByAreaID(entity.areaID);
			entity.OnLoad(newTransform.gameObject, objRoot);
			break;
		default:
			break;
		}

		return true;
	}
	
	// 生成动态物体的根节点
	Transform _getObjectRootByAreaID( sbyte areaID )
	{
		// Area IDs from 0 up to MAX_LAND_COUNT-1 get a child root named after the ID, created on
		// first use. Any other ID, negative ones included, parents directly to this transform and
		// is never hidden by area switching.
		if( areaID >= 0 && areaID < CSingleton<CSphereArea>.Instance.MAX_LAND_COUNT )
		{
			if( m_dicAreaRoot.ContainsKey( areaID ) )
			{
				return m_dicAreaRoot.GetObject( areaID ).transform;
			}
			else
			{
				GameObject root = new GameObject( "AreaRoot" + areaID.ToString() );
				m_dicAreaRoot.AddObject( areaID, root );
				root.transform.parent = this.transform;
				return root.transform;
			}
		}
		return this.transform;
	}

	public void RemovePlanetObject(CPlanetEntity entity)
	{
		if (entity == null)
			return;

		// Removal from the tracking dictionaries goes by subType: trees are chopped, stones broken
		// and animals have their state machine stopped.
		var createCate = (PTBuf.ECreatureCate)entity.subType;
		switch(createCate)
		{
		case PTBuf.ECreatureCate.E_CREATURE_CATE_PLANT:
		case PTBuf.ECreatureCate.E_CREATURE_CATE_CROP:
		case PTBuf.ECreatureCate.E_CREATURE_CATE_LS_TREE:
			RemoveTree(entity.InstID);
			break;
		case PTBuf.ECreatureCate.E_CREATURE_CATE_ANIMAL:
		case PTBuf.ECreatureCate.E_CREATURE_CATE_PET:
			RemoveAnimal(entity.InstID);
			break;
		case PTBuf.ECreatureCate.E_CREATURE_CATE_LS_STONE:
			RemoveStone(entity.InstID);
			break;
		default:
			break;
		}

		if(entity.gameObject != null && entity.objType == PTBuf.ESceneObjType.E_SCENEOBJ_TYPE_CREATURE)
		{
			CEntityEnum.ECreatureCate typeCate = (CEntityEnum.ECreatureCate)entity.subType;
			if(typeCate == CEntityEnum.ECreatureCate.E_PLANT || typeCate == CEntityEnum.ECreatureCate.E_CROP || typeCate == CEntityEnum.ECreatureCate.E_ANIMAL)
			{
				// RemoveAnimal may delay, so we need to destroy entity.gameObject immediatly
				MbResourceManager.Instance.DestroyModel( entity.gameObject.transform.GetChild( 0 ), 0.0f );
				GameObject.DestroyImmediate(entity.gameObject);
			}
			else
			{
				// Types without a wrapper are destroyed with a 0.1 s delay; the logic entity is
				// removed from CSceneSystem in every case.
				MbResourceManager.Instance.DestroyModel( entity.gameObject.transform, 0.1f );
			}
		}
		CSingleton<CSceneSystem>.Instance.RemovePlanetObject(entity);
	}

	public bool ChangeModelForPlanetObject(ulong instID, GameObject go, string modelFile, CEntityEnum.ECreatureCate createCate)
	{
		// Only wrapped categories can swap models; others return false. If the new model fails to
		// load, the old one is left in place.
		if (createCate == CEntityEnum.ECreatureCate.E_PLANT
			|| createCate == CEntityEnum.ECreatureCate.E_CROP
			|| createCate == CEntityEnum.ECreatureCate.E_ANIMAL)
		{
			Transform newTransform = MbResourceManager.Instance.InstantiateModel(modelFile, false);
			if (newTransform == null)
				return false;
			
			newTransform.tag = CTagDefine.TAG_PlanetObject;
			// The old model may not leave the hierarchy immediately, so the new one is moved to
			// the first sibling slot so that later GetChild(0) calls find it.
			MbResourceManager.Instance.DestroyModel( go.transform.GetChild( 0 ), 0.0f );
			newTransform.parent = go.transform;
			newTransform.SetAsFirstSibling();
			newTransform.localPosition = Vector3.zero;
			newTransform.localRotation = Quaternion.identity;
			iTween.PunchScale(newTransform.gameObject, new Vector3(0.5f, 0.8f, 0.5f), 1.0f);
			return true;
		}

		return false;
	}

	#region 物件布置

	// 开始布置场景物件: Tmpl is Item.Tmpl
	public bool StartPlaceSceneObject(CItemTmpl itemTmpl, CCreatureTmpl createTmpl, bool useModel2)
	{
		if (createTmpl == null)
			return false;

		if (m_opRecord.IsEmpty() == false)
			return false;
		
		m_opRecord.opItemTmpl = itemTmpl;
		m_opRecord.opCreatureTmpl = createTmpl;
		m_opRecord.opTransform = MbResourceManager.Instance.InstantiateModel(useModel2 ? createTmpl.ModelFile2 : createTmpl.ModelFile, false);

		if (m_opRecord.opTransform == null)
			return false;
		
		CEntityEnum.ECreatureCate createCate = (CEntityEnum.ECreatureCate)createTmpl.Category;
		// For wrapped categories, the model's collider object is cloned and stripped of children,
		// renderer, mesh filter and animator, leaving a collider-only shell. That shell becomes
		// the dragged root with the real model as child 0, and the model's own collider is
		// switched off.
		if (createCate == CEntityEnum.ECreatureCate.E_PLANT
			|| createCate == CEntityEnum.ECreatureCate.E_CROP
			|| createCate == CEntityEnum.ECreatureCate.E_ANIMAL)
		{
			Transform oldTransform = m_opRecord.opTransform;
			Collider newCollider = Instantiate(oldTransform.collider) as Collider;
			newCollider.transform.localScale = Vector3.one;
			CUIManager.DestroyChilds(newCollider.transform);
			DestroyImmediate(newCollider.transform.GetComponent<MeshRenderer>());
			DestroyImmediate(newCollider.transform.GetComponent<MeshFilter>());
			DestroyImmediate(newCollider.transform.GetComponent<Animator>());
			oldTransform.collider.enabled = false;
			m_opRecord.opTransform = newCollider.transform;
			m_opRecord.opTransform.gameObject.name = oldTransform.name;
			oldTransform.parent = m_opRecord.opTransform;
			oldTransform.localPosition = Vector3.zero;
			oldTransform.localRotation = Quaternion.identity;
			// Random.Range with integer arguments excludes the maximum, so the preview gets a
			// random whole-degree yaw from 0 to 359 about its up axis.
			m_opRecord.opTransform.Rotate(m_opRecord.opTransform.up, UnityEngine.Random.Range(0, 360));
		}
		
		_startPlaceSceneObject(EndPlaceSceneObject);
		return true;
	}

	// 结束布置场景物件
	public void EndPlaceSceneObject(bool confirm)
	{
		// While an earlier buy is still unanswered, the new placement is cancelled and nothing is
		// sent.
		if (m_isPendingAddSceneObject)
		{
			MbUIDialogBox.SDialogParam param = new MbUIDialogBox.SDialogParam();
			param.title = CLanguageManager.Get("");
			param.msg = CLanguageManager.Get("loc_placement_err", m_opRecord.opItemTmpl.Name);
			param.btn1 = CLanguageManager.Get("loc_ok");
			param.btn2 = CLanguageManager.Get("");
			MbUIDialogBox.Dialog2.ShowDialog(param);
			
			_endPlaceSceneObject();
			return;
		}

		// The pose must be copied before _endPlaceSceneObject, because that call destroys the
		// preview and resets the record.
		m_addSOParam = new CAddSceneObjectParam();
		m_addSOParam.pos = m_opRecord.opTransform.position;
		m_addSOParam.eulerAngles = m_opRecord.opTransform.eulerAngles;
		m_addSOParam.scale = m_opRecord.opTransform.localScale;
		m_addSOParam.itemTmpl = m_opRecord.opItemTmpl;
		m_addSOParam.creatureIndex = m_opRecord.opCreatureTmpl.Index;

		_endPlaceSceneObject();
		
		// A cancelled placement tears down the preview without sending anything.
		if (confirm)
			SendAddSceneObjToGW(PTBuf.ESceneObjType.E_SCENEOBJ_TYPE_CREATURE, m_addSOParam.itemTmpl.Index);
	}

	void _placeSceneObjectSucceed(ulong instID, DateTime startTime)
	{
		// Called from the buy reply or from the offline path; with no captured parameters, for
		// example on a second reply, it does nothing.
		if (m_addSOParam == null)
			return;
		
		// The area is taken from the stored position, and the new logic entity is then built with
		// the same path used for loaded scene objects.
		sbyte areaID = CSingleton<CSceneSystem>.Instance.CurrentPlanet.GetAreaID(m_addSOParam.pos);
		var entity = CSingleton<CSceneSystem>.Instance.AddPlanetObject(instID, m_addSOParam.creatureIndex, areaID, m_addSOParam.pos,
			m_addSOParam.eulerAngles, m_addSOParam.scale, 0, PTBuf.ESceneObjType.E_SCENEOBJ_TYPE_CREATURE, startTime);
		
		if (entity != null)
		{
			//生成物件
			LoadPlanetObject(entity);

			if (entity.gameObject != null)
				iTween.PunchScale(entity.gameObject, new Vector3(0.5f, 0.8f, 0.5f), 1.0f);

			//播放种植的特效
			StartCoroutine(_playPlacementEffect(entity.gameObject, 0.0f));
		}
		
		//扣钱
		switch ((CItemEnum.EMoneyType)m_addSOParam.itemTmpl.SellingType)
		{
		case CItemEnum.EMoneyType.EMT_COIN:
			CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.Coin -= m_addSOParam.itemTmpl.SellingPrice;
			break;
		case CItemEnum.EMoneyType.EMT_DIAMOND:
			CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.Diamond -= m_addSOParam.itemTmpl.SellingPrice;
			break;
		}

		UserEvent.CSceneAddObj eventItem = new UserEvent.CSceneAddObj();
		eventItem.itemID = m_addSOParam.itemTmpl.Index;
		CSingleton<CSessionEventManager>.Instance.SendEvent(eventItem);

		//玩家动作
		GameObject playerObj = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject;
		// The player is turned toward the new object about its own up axis and plays the planting
		// animation.
		if (playerObj != null && entity != null && entity.gameObject != null)
		{
			Quaternion rotation = Quaternion.LookRotation((entity.gameObject.transform.position - playerObj.transform.position).normalized, playerObj.transform.up);
			playerObj.SendMessage("Msg_RotateCharacter", rotation, SendMessageOptions.DontRequireReceiver);
			playerObj.SendMessage("Msg_PlayAnimPlant", SendMessageOptions.DontRequireReceiver);
		}
			
		MbItemSystem.MInstance.TryToBuyBackPackItem(m_addSOParam.itemTmpl);

		// Clearing the parameters marks the purchase as finished, so a repeated call returns
		// early.
		m_addSOParam = null;
	}
	
	IEnumerator _playPlacementEffect(GameObject go, float delay)
	{
		// After the delay the object may already be gone, hence the null check before playing the
		// effect.
		yield return new WaitForSeconds(delay);

		if (go != null)
		{
			var effMgr = MbEffectSystem.MInstance;
			List<Transform> socketList = new List<Transform>();
			socketList.Add(go.transform);
			effMgr.PlayEffect(socketList, EffectDefine.EFT_EFFECT, true);
		}
	}

	/// <summary>
	/// Places the preview near the player, adds dragging and the choice buttons, and sets the
	/// constructing flag that makes Update check legality each frame. Joysticks are disabled for
	/// the whole placement.
	/// </summary>
	void _startPlaceSceneObject(MbTopChoice.CbChoice cbFunc)
	{
		if (m_opRecord.opTransform == null)
			return;

		float fRadius = m_opRecord.opCreatureTmpl.Radius != 0 ? m_opRecord.opCreatureTmpl.Radius : 0.5f;
		
		_initPlaceObjectTransform(m_opRecord.opTransform, fRadius);

		if (m_opRecord.opTransform.gameObject.GetComponent<MbDragObj>() == null)
			m_opRecord.opTransform.gameObject.AddComponent<MbDragObj>();

		m_bTopChoice = m_opRecord.opTransform.gameObject.GetComponent<MbTopChoice>();
		if (m_bTopChoice == null)
			m_bTopChoice = m_opRecord.opTransform.gameObject.AddComponent<MbTopChoice>();

		m_bTopChoice.CbChoiseHandler = cbFunc;

		CSingleton<CHandleFlag>.Instance.AddFlag(CHandleFlag.EFlag.ES_CONSTRUCTING);
		MbLobbySystem.MInstance.EnableJoySticks(false);
		
		CPlayer mainPlayer = CSingleton<CPlayerManager>.Instance.MainPlayer;
		if (mainPlayer != null && mainPlayer.gameObject != null)
		{
			if (plantCircle != null  )
			{
				// The circle sits at the player and faces the world origin. Its radii match the
				// legal ring: inner 0.5 + r, outer 3.0 − r.
				plantCircle.transform.position = mainPlayer.gameObject.transform.position;
				plantCircle.transform.LookAt( Vector3.zero );

				MbProjectCircle circleCtrl = plantCircle.GetComponent<MbProjectCircle>();
				if (circleCtrl == null)
				{
					circleCtrl = plantCircle.AddComponent<MbProjectCircle>();
				}
				circleCtrl.SetCircle(m_fInnerRadius + fRadius, m_fOuterRadius - fRadius);
				circleCtrl.SetColor(MbProjectCircle.EColor.Blue);
				
				plantCircle.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Reverses _startPlaceSceneObject: removes dragging, clears the constructing flag, re-enables
	/// joysticks and hides the circle. It then destroys the preview's child 0 and the preview root
	/// and resets the record.
	/// </summary>
	void _endPlaceSceneObject()
	{
		if (m_opRecord.opTransform)
		{
			MbDragObj dragObj = m_opRecord.opTransform.gameObject.GetComponent<MbDragObj>();
			if (dragObj != null )
				Destroy(dragObj);
		}
		
		CSingleton<CHandleFlag>.Instance.DelFlag(CHandleFlag.EFlag.ES_CONSTRUCTING);
		MbLobbySystem.MInstance.EnableJoySticks(true);

		CPlayer mainPlayer = CSingleton<CPlayerManager>.Instance.MainPlayer;
		if (mainPlayer != null && mainPlayer.gameObject != null)
		{
			if (plantCircle != null  )
			{
				plantCircle.SetActive(false);
			}
		}
		
		if (m_opRecord.opTransform != null)
		{
			// The model's collider was disabled during placement and is re-enabled before the
			// model is handed back to the resource manager.
			m_opRecord.opTransform.GetChild(0).collider.enabled = true;
			MbResourceManager.Instance.DestroyModel( m_opRecord.opTransform.GetChild( 0 ), 0.0f );
			Destroy(m_opRecord.opTransform.gameObject);
			m_opRecord.Reset();
		}
	}

	#endregion

	#region 场景物件管理

	/// <summary>
	/// Reuses or adds an MbPlant and starts its state machine from the saved start time and harvest
	/// count before registering it.
	/// </summary>
	public bool AddTree(ulong instID, GameObject treeObj, CCreatureTmpl plantTmpl, DateTime startTime, int havestCnt)
	{
		MbPlant plantCmp = NGUITools.AddMissingComponent<MbPlant>(treeObj);
		plantCmp.PlantID = plantTmpl.Index;
		plantCmp.InstID = instID;
		plantCmp.StartFSM(startTime, havestCnt);

		m_dicTrees.AddObject(instID, treeObj);
		return true;
	}

	/// <summary>
	/// Stops the plant's state machine and triggers its chop handling; destroying the GameObject is
	/// left to RemovePlanetObject.
	/// </summary>
	protected void RemoveTree(ulong instID, bool isLocal = false)
	{
		GameObject treeObj = m_dicTrees.GetObject(instID);
		if (treeObj == null)
			return;

		MbPlant plantCmp = treeObj.GetComponent<MbPlant>();
		if (plantCmp)
		{
			plantCmp.StopFSM();
			plantCmp.OnChopTree();
		}

		m_dicTrees.DelObject(instID);
	}

	protected bool AddAnimal(ulong instID, GameObject animalObj, CCreatureTmpl animalTmpl, DateTime startTime, int havestCnt)
	{
		MbAnimal animalCmp = NGUITools.AddMissingComponent<MbAnimal>(animalObj);
		animalCmp.AnimalID = animalTmpl.Index;
		animalCmp.InstID = instID;
		animalCmp.StartFSM(startTime, havestCnt);

		m_dicAnimals.AddObject(instID, animalObj);
		return true;
	}

	/// <summary>
	/// Animals only have their state machine stopped; there is no chop or break step.
	/// </summary>
	protected void RemoveAnimal(ulong instID)
	{
		GameObject animalObj = m_dicAnimals.GetObject(instID);
		if (animalObj == null)
			return;

		MbAnimal animalCmp = animalObj.GetComponent<MbAnimal>();
		if (animalCmp)
		{
			animalCmp.StopFSM();
		}

		m_dicAnimals.DelObject(instID);
	}

	protected bool AddStone(ulong instID, GameObject stoneObj, CCreatureTmpl stoneTmpl)
	{
		MbStone stoneCmp = NGUITools.AddMissingComponent<MbStone>(stoneObj);
		stoneCmp.StoneID = stoneTmpl.Index;
		stoneCmp.InstID = instID;
		stoneCmp.StartFSM();

		m_dicStones.AddObject(instID, stoneObj);
		return true;
	}

	/// <summary>
	/// Like RemoveTree, but triggers the stone's break handling.
	/// </summary>
	protected void RemoveStone(ulong instID, bool isLocal = false)
	{
		GameObject stoneObj = m_dicStones.GetObject(instID);
		if (stoneObj == null)
			return;

		MbStone stoneCmp = stoneObj.GetComponent<MbStone>();
		if (stoneCmp)
		{
			stoneCmp.StopFSM();
			stoneCmp.OnBrokeStone();
		}

		m_dicStones.DelObject(instID);
	}

	#endregion

	#region ClassOrStruct

	/// <summary>
	/// Callbacks collected by SendGetEntitySceneToGW and fired when the paged scene fetch completes
	/// or stops.
	/// </summary>
	public delegate void CbOnLoadSceneData();
	/// <summary>
	/// Eight directions around the player in clockwise order, starting at the front; COUNT is the
	/// loop bound used when searching for a starting placement spot.
	/// </summary>
	public enum EDirection : byte
	{
		FRONT,			// 前
		FRONTRIGHT,		// 前右
		RIGHT,			// 右
		BACKRIGHT,		// 后右
		BACK,			// 后
		BACKLEFT,		// 后左
		LEFT,			// 左
		FRONTLEFT,		// 前左
		COUNT,
	}
	public class CConstuctCreatureRecord
	{
		public Transform opTransform;
		public CItemTmpl opItemTmpl;
		public CCreatureTmpl opCreatureTmpl;

		public void Reset()
		{
			opTransform = null;
			opItemTmpl = null;
			opCreatureTmpl = null;
		}

		public bool IsEmpty()
		{
			// A record counts as empty if any of its three references is null, so a partly filled
			// record does not block a new placement.
			return opItemTmpl == null || opTransform == null || opCreatureTmpl == null;
		}
	}
	public class CAddSceneObjectParam
	{
		public Vector3 pos;
		public Vector3 eulerAngles;
		public Vector3 scale;
		public CItemTmpl itemTmpl;
		public ushort creatureIndex;
	}
	#endregion
}
