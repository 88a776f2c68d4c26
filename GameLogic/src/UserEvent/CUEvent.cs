/*
 * Declares session event classes that each carry a few public fields and report a distinct
 * ELogicEvent value through GetEventType, which receivers presumably use to tell them apart. The
 * UserEvent namespace covers tasks, entities, areas, scene objects, devices and NPC dialogs;
 * UserUIEvent holds UI window and task-complete events. Fields have no constructors, so the sender
 * fills them after creating the event.
 */
using TalriTia.Utility;
using GameLogic;
using UnityEngine;
using TalriTia.Security;

namespace UserEvent
{
    public class CTaskClaimReward : CSessionEvent
    {
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_TASK_CLAIMREWARD;
        }
    }

    public class CTaskCompleted : CSessionEvent
    {
        /// <summary>
        /// Stored as a byte, so the count ranges from 0 to 255.
        /// </summary>
        public byte TaskCompleteCount;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_TASK_COMPLETED;
        }
    }

    public class CEntityEnterGame : CSessionEvent
    {
        public bool m_bFirst;

        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_ENTERGAME;
        }
    }

    public class CEntityEnterSpaceship : CSessionEvent
    {
        public bool m_bFirst;

        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_ENTERSPACESHIP;
        }
    }

    /// <summary>
    /// 玩家升级
    /// </summary>
    public class CEntityLevelUp : CSessionEvent
    {
        /// <summary>
        /// A reference to the player object itself, not a copy of its values.
        /// </summary>
        public CPlayer m_player;

        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_LEVELUP;
        }
    }

    /// <summary>
    /// 玩家属性数量变化
    /// </summary>
    public class CEntityInfoChange : CSessionEvent
    {
        public EInfoType m_type;
        public int m_numChange;
        public Vector3 position;
        public bool isWorldPos;

        /// <summary>
        /// E_UNKNOWN is 0, the enum default, so an unset m_type reads as E_UNKNOWN.
        /// </summary>
        public enum EInfoType
        {
            E_UNKNOWN = 0,
            E_EXP,
            E_COIN,
        }

        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_INFOCHANGE;
        }
    }

    /// 玩家物体区域变化
    public class CEntityAreaChange : CSessionEvent
    {
        public bool isMainPlayer;
        /// <summary>
        /// Starts at -1 until the sender assigns an area ID.
        /// </summary>
        public sbyte m_currentAreaID = -1;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_AREACHANGE;
        }
    }

    /// 玩家区域变化
    public class CEntityAreaChange2 : CSessionEvent
    {
        public bool isMainPlayer;
        /// <summary>
        /// Holds a vertex ID rather than an area ID, and also starts at -1 until it is assigned.
        /// </summary>
        public sbyte m_nearestVertexID = -1;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ENTITY_AREACHANGE2;
        }
    }
    /// <summary>
    /// 摄像机区域变化
    /// </summary>
    public class CCameraAreaChange : CSessionEvent
    {
        /// <summary>
        /// Starts at -1 until the sender assigns an area ID.
        /// </summary>
        public sbyte m_currentAreaID = -1;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_CAMERA_AREACHANGE;
        }
    }

    /// <summary>
    /// 添加植物
    /// </summary>
    public class CSceneAddObj : CSessionEvent
    {
        /// <summary>
        /// Defaults to INVALID_TMPL_ID until the sender sets a real ID.
        /// </summary>
        public ushort itemID = CGlobalData.INVALID_TMPL_ID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_SCENE_ADD_OBJ;
        }
    }

    /// <summary>
    /// 移除植物
    /// </summary>
    public class CSceneDelObj : CSessionEvent
    {
        public ushort itemID = CGlobalData.INVALID_TMPL_ID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_SCENE_DEL_OBJ;
        }
    }

    /// <summary>
    /// 场景金币
    /// </summary>
    public class CSceneHarObj : CSessionEvent
    {
        /// <summary>
        /// Also starts at INVALID_TMPL_ID, but holds a creature ID rather than an item ID.
        /// </summary>
        public ushort creatureID = CGlobalData.INVALID_TMPL_ID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_SCENE_HAR_OBJ;
        }
    }

    public class CDeviceDataReady : CSessionEvent
    {
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_DEVICE_DATA_READY;
        }
    }

    public class CDeviceUnlock : CSessionEvent
    {
        public ushort deviceID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_DEVICE_UNLOCK;
        }
    }

    public class CDeviceUnlocked : CSessionEvent
    {
        /// <summary>
        /// Carries both the device ID and its template ID, while CDeviceUnlock carries only the
        /// device ID.
        /// </summary>
        public ushort deviceID;
        public ushort deviceTmplID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_DEVICE_UNLOCKED;
        }
    }

    /// <summary>
    /// npc talk finish
    /// </summary>
    public class CNpcTalkFinished : CSessionEvent
    {
        public ushort dialogID;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_NPCTALK_FINISHED;
        }
    }
}

namespace UserUIEvent
{
    /// <summary>
    /// Opening a window is described by a CGuideEnum.EWindowOpenType value.
    /// </summary>
    public class CUIWindowOpen : CSessionEvent
    {
        public CGuideEnum.EWindowOpenType openType;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_UI_WINDOW_OPEN;
        }
    }

    /// <summary>
    /// A separate class from UserEvent.CTaskCompleted, with its own E_UI_TASKCOMPLETE value and an
    /// int payload.
    /// </summary>
    public class CTaskComplete : CSessionEvent
    {
        public int m_intValue;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_UI_TASKCOMPLETE;
        }
    }


}
