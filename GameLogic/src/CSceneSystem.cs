/*
 * Keeps a client-side record of the scene objects on the current planet. Decoded scene messages
 * and direct calls build CPlanetEntity records, and _addToPlanet puts each one in its planet
 * sector, indexes it by InstID and, for creatures, bumps two counters. RemovePlanetObject undoes
 * those steps. The planet is loaded lazily from CurrentSceneID through the current player's planet
 * manager. Scene data arrives in chunks chosen by HelpIndex, and chunk 0 clears the index,
 * counters and cached planet, so it must be parsed before chunks 1 to 19 of the same scene. The
 * class also hands out NPC and scene instance ids and snaps transforms onto terrain.
 */
using UnityEngine;
using System;
using TalriTia.Utility;
using PTBuf;
using PTBuf.Common;
using GameLogic;
using ProtoBuf;
using System.IO;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;


public class CSceneSystem : CSingleton<CSceneSystem>
{
    public enum EPosition
    {
        E_PLANET = 0,
        E_HOME = 1,
    }

    private CPlanet m_currentPlanet = null;

    /// <summary>
    /// Static and pre-incremented, so the first NPC id is 1, and ids keep rising across
    /// _resetSystem calls.
    /// </summary>
    static private ulong m_npcIdGenerator = 0;
    /// <summary>
    /// Index of every entity a sector accepted, keyed by InstID whatever sector holds it; lookups
    /// and removals go through it.
    /// </summary>
    private CDictionary<UInt64, CPlanetEntity> m_dicPlanetEntity = new CDictionary<UInt64, CPlanetEntity>();
    /// <summary>
    /// Touched only for creature entities: this one is keyed by TmplID and m_typeStats by the
    /// template Category stored in subType, each moved by 1 on add and on remove.
    /// </summary>
    private CStatsNum<UInt16> m_creatureStats = new CStatsNum<UInt16>();
    private CStatsNum<byte> m_typeStats = new CStatsNum<byte>();

    //正在游戏中的场景实例ID生成器(服务器专用)
    static private UInt64 m_sceneInstIDGenerator = 1000;

    public EPosition Position { get; set; }

    public ushort CurrentSceneID { get; set; }

    public CPlanet CurrentPlanet
    {
        get
        {
            // Reloads when nothing is cached or the scene id changed: a cached planet 3 with
            // CurrentSceneID 5 loads planet 5. With no current player it returns null and leaves
            // the cache as it was.
            if (m_currentPlanet == null || m_currentPlanet.PlanetID != CurrentSceneID)
            {
                CPlayer player = CPlayerManager.Instance.CurrentPlayer;
                if (player == null)
                    return null;

                m_currentPlanet = player.PlanetManager.LoadPlanet(CurrentSceneID);
            }

            return m_currentPlanet;
        }
    }

    public CStatsNum<ushort> CreatureStats
    {
        get { return m_creatureStats; }
    }

    public CStatsNum<byte> TypeStats
    {
        get { return m_typeStats; }
    }

    // 对射线进行检测，把物体的位置设置为射线的碰撞位置
    static public bool StickObjectOnPlanet(Transform trans, Vector3 screenPosition)
    {
        RaycastHit hitInfo;
        // Projects the screen point onto terrain; on a miss the transform is untouched and false
        // is returned. On a hit the position becomes the hit point and, for objects without
        // MbGravity, the rotation is premultiplied by the turn from the current up to the surface
        // normal, so up follows the slope.
        if (!MbLobbyConfig.MInstance.GetTerrainRaycast(screenPosition, out hitInfo))
        {
            Debug.LogWarning("<StickObjectOnPlanet> no hit on terrain");
            return false;
        }

        //实体对象的位置等于拾取点坐标
        trans.position = hitInfo.point;

        //不旋转至法线方向
        if (trans.GetComponent<MbGravity>() == null)
            trans.rotation = Quaternion.FromToRotation(trans.up, hitInfo.normal) * trans.rotation;

        return true;
    }

    //服务器专用
    static public UInt64 GeneratorSceneInstID()
    {
        // Starts at 1000 and is pre-incremented, so the first scene instance id is 1001;
        // _resetSystem does not clear it.
        m_sceneInstIDGenerator++;
        return m_sceneInstIDGenerator;
    }

    public CNonplayer CreateNpc(UInt16 tmplID)
    {
        CNonplayer npc = new CNonplayer();
        // The NPC gets a fresh id before it is registered with the nonplayer manager.
        npc.Initialize(_getInstID(), tmplID);

        CSingleton<CNonplayerManager>.Instance.AddNonplayer(npc);

        return npc;
    }

    private UInt64 _getInstID()
    {
        m_npcIdGenerator++;
        return m_npcIdGenerator;
    }

    public bool IsPlayerSceneLoaded(CPlayer player, ushort sceneID)
    {
        if (player == null)
            return false;

        return player.PlanetManager.ExistPlanet(sceneID);
    }

    public CPlanetEntity FindPlanetObjectInScene(UInt64 instID)
    {
        return m_dicPlanetEntity.GetObject(instID);
    }

    public CPlanetEntity AddPlanetObject(UInt64 instID, ushort tmplID, sbyte areaID, Vector3 position, Vector3 rotationAngle, Vector3 localScale, byte harvestCnt, ESceneObjType objType, DateTime startTime)
    {
        // Without a loaded planet nothing is created and null is returned. The entity is returned
        // even when _addToPlanet rejects it, so a non-null result does not prove it sits in a
        // sector.
        if (CurrentPlanet == null)
            return null;

        CPlanetEntity entity = new CPlanetEntity();

        entity.InstID = instID;
        entity.TmplID = tmplID;
        entity.areaID = areaID;
        entity.objType = objType;

        entity.position = position;
        entity.rotation = rotationAngle;
        entity.scale = localScale;

        entity.harvestCnt = harvestCnt;
        entity.startTime = startTime;

        // Creatures take category and radius from the creature table; a missing template is logged
        // and leaves those fields as the new entity has them. Every other type gets subType 0.
        if (entity.objType == ESceneObjType.E_SCENEOBJ_TYPE_CREATURE)
        {
            CCreatureTmpl creatureTmpl = CCreatureTable.Instance.GetTmpl(entity.TmplID);
            if (creatureTmpl != null)
            {
                entity.subType = creatureTmpl.Category;
                entity.radius = creatureTmpl.Radius;
            }
            else
                Debug.LogError("<AddPlanetObject> Error creatureTmpl: " + entity.TmplID);
        }
        else
            entity.subType = 0;

        _addToPlanet(CurrentPlanet, entity);

        return entity;
    }

    /// <summary>
    /// Mirrors AddPlanetObject for decoded protobuf objects, but adds to the planet passed in and
    /// never returns null.
    /// </summary>
    public CPlanetEntity ParseNAddSceneObject(CPlanet planet, CSceneObject ptSceneObject)
    {
        CPlanetEntity entity = new CPlanetEntity();

        entity.InstID = ptSceneObject.InstID;
        // These narrowing casts keep only the low bits in an unchecked context, so an AreaID of
        // 200 becomes sbyte -56.
        entity.TmplID = (ushort)ptSceneObject.TmplID;
        entity.areaID = (sbyte)ptSceneObject.AreaID;
        entity.objType = ptSceneObject.ObjType;

        entity.position = new Vector3(ptSceneObject.PositionX, ptSceneObject.PositionY, ptSceneObject.PositionZ);
        entity.rotation = new Vector3(ptSceneObject.RotationX, ptSceneObject.RotationY, ptSceneObject.RotationZ);
        entity.scale = new Vector3(ptSceneObject.ScaleX, ptSceneObject.ScaleY, ptSceneObject.ScaleZ);

        entity.harvestCnt = (byte)ptSceneObject.HarvestCnt;
        entity.startTime = CTimeUtil.ToDateTime(ptSceneObject.StartTime);

        if (entity.objType == ESceneObjType.E_SCENEOBJ_TYPE_CREATURE)
        {
            CCreatureTmpl creatureTmpl = CCreatureTable.Instance.GetTmpl(entity.TmplID);
            if (creatureTmpl != null)
            {
                entity.subType = creatureTmpl.Category;
                entity.radius = creatureTmpl.Radius;
            }
            else
                Debug.LogError("<ParseNAddSceneObject> Error creatureTmpl: " + entity.TmplID);
        }
        else
            entity.subType = 0;

        _addToPlanet(planet, entity);
        
        return entity;
    }

    public bool RemovePlanetObject(UInt64 instID)
    {
        CPlanetEntity entity = FindPlanetObjectInScene(instID);
        return RemovePlanetObject(entity);
    }

    public bool RemovePlanetObject(CPlanetEntity entity)
    {
        if (entity == null)
            return false;

        // Counters and index are updated before the sector is checked, so a missing sector still
        // drops the entity from both, and false is returned.
        if (entity.objType == ESceneObjType.E_SCENEOBJ_TYPE_CREATURE)
        {
            m_creatureStats.SubNum(entity.TmplID, 1);
            m_typeStats.SubNum(entity.subType, 1);
        }

        m_dicPlanetEntity.DelObject(entity.InstID);

        // The sector is taken from CurrentPlanet by the stored areaID; ParseEntityScene adds
        // entities to CurrentPlanet, so the two match while the scene is unchanged.
        CPlanetSector sector = CurrentPlanet.GetSector(entity.areaID);
        if (sector == null)
        {
            CDebugOut.LogError(string.Format("<CSceneSystem.RemovePlanetObject> AreaID = {0} is out of range! InstID = {1}", entity.areaID, entity.InstID));
            return false;
        }
        else
            return sector.RemovePlanetEntity(entity.InstID);
    }

    public bool ParseEntityScene(CEntityScene ptEntityScene)
    {
        // Chunk 0 opens a new scene upload by wiping the index, counters, cached planet and scene
        // id, so chunks 1 to 19 only append and must come after it.
        if (ptEntityScene.HelpIndex == 0)
            _resetSystem();

        CurrentSceneID = (ushort)ptEntityScene.SceneID;

        CPlanet planet = CurrentPlanet;
        if (planet == null)
        {
            CDebugOut.LogError(string.Format("<CSceneSystem.ParseEntityScene> planet == null. player = {0} is not exist!", ptEntityScene.EntityID));
            return false;
        }

        // Starts true; a HelpIndex outside 0 to 19 parses nothing and still returns true.
        bool bResult = true;

        CDebugOut.Log("<CSceneSystem> 开始解析场景数据");

        // HelpIndex n selects AreaList(n+1): 0 takes AreaList01, 3 takes AreaList04 and 19 takes
        // AreaList20. Only one list is decoded per message.
        if (ptEntityScene.HelpIndex == 0)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList01);

        else if (ptEntityScene.HelpIndex == 1)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList02);

        else if (ptEntityScene.HelpIndex == 2)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList03);

        else if (ptEntityScene.HelpIndex == 3)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList04);

        else if (ptEntityScene.HelpIndex == 4)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList05);

        else if (ptEntityScene.HelpIndex == 5)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList06);

        else if (ptEntityScene.HelpIndex == 6)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList07);

        else if (ptEntityScene.HelpIndex == 7)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList08);

        else if (ptEntityScene.HelpIndex == 8)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList09);

        else if (ptEntityScene.HelpIndex == 9)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList10);

        else if (ptEntityScene.HelpIndex == 10)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList11);

        else if (ptEntityScene.HelpIndex == 11)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList12);

        else if (ptEntityScene.HelpIndex == 12)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList13);

        else if (ptEntityScene.HelpIndex == 13)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList14);

        else if (ptEntityScene.HelpIndex == 14)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList15);

        else if (ptEntityScene.HelpIndex == 15)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList16);

        else if (ptEntityScene.HelpIndex == 16)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList17);

        else if (ptEntityScene.HelpIndex == 17)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList18);

        else if (ptEntityScene.HelpIndex == 18)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList19);

        else if (ptEntityScene.HelpIndex == 19)
            bResult &= _ParseSceneObjectList(planet, ptEntityScene.AreaList20);

        return bResult;
    }

    protected bool _ParseSceneObjectList(CPlanet planet, string strSceneObjectList)
    {
        if (strSceneObjectList == string.Empty)
            return false;

        // The text is Base64 for a protobuf CSceneObjectList; malformed input throws from Convert
        // or the deserializer rather than returning false.
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(strSceneObjectList));
        CSceneObjectList ptSceneObjectList = Serializer.Deserialize<CSceneObjectList>(stream);

        // A failed add for a single object does not change the true result.
        foreach (CSceneObject item in ptSceneObjectList.Objects)
        {
            ParseNAddSceneObject(planet, item);
        }

        return true;
    }

    private void _resetSystem()
    {
        // Clears the index contents and replaces both counters, and dropping the cached planet
        // forces CurrentPlanet to reload.
        m_dicPlanetEntity.Objects.Clear();
        m_creatureStats = new CStatsNum<UInt16>();
        m_typeStats = new CStatsNum<byte>();
        m_currentPlanet = null;
        CurrentSceneID = 0;
    }

    private bool _addToPlanet(CPlanet planet, CPlanetEntity entity)
    {
        CPlanetSector sector = planet.GetSector(entity.areaID);
        if (sector == null)
        {
            CDebugOut.LogError(string.Format("<CSceneSystem.AddPlanetObject> AreaID = {0} is out of range! InstID = {1}", entity.areaID, entity.InstID));
            return false;
        }

        // Index and counters are touched only after the sector accepts the entity, so all three
        // stay in step.
        if (!sector.AddPlanetEntity(entity))
            return false;
        
        m_dicPlanetEntity.AddObject(entity.InstID, entity);

        if (entity.objType == ESceneObjType.E_SCENEOBJ_TYPE_CREATURE)
        {
            m_creatureStats.AddNum(entity.TmplID,1);
            m_typeStats.AddNum(entity.subType, 1);
        }

        return true;
    }
}
