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
            return (int)EGameEventType.TASK_CLAIM_REWARD_REQ;
        }
    }

    public class CTaskCompleted : CSessionEvent
    {
        public byte TaskCompleteCount;
        public override int GetEventType()
        {
            return (int)EGameEventType.TASK_COMPLETED;
        }
    }

    public class CEntityEnterGame : CSessionEvent
    {
        public bool m_bFirst;

        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_ENTER_GAME;
        }
    }

    public class CEntityEnterSpaceship : CSessionEvent
    {
        public bool m_bFirst;

        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_ENTER_SPACESHIP;
        }
    }

    /// <summary>
    /// 玩家升级
    /// </summary>
    public class CEntityLevelUp : CSessionEvent
    {
        public CPlayer m_player;

        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_LEVEL_UP;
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

        public enum EInfoType
        {
            E_UNKNOWN = 0,
            E_EXP,
            E_COIN,
        }

        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_INFO_CHANGE;
        }
    }

    /// 玩家物体区域变化
    public class CEntityAreaChange : CSessionEvent
    {
        public bool isMainPlayer;
        public sbyte m_currentAreaID = -1;
        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_AREA_CHANGE;
        }
    }

    /// 玩家区域变化
    public class CEntityAreaChange2 : CSessionEvent
    {
        public bool isMainPlayer;
        public sbyte m_nearestVertexID = -1;
        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_AREA_CHANGE2;
        }
    }
    /// <summary>
    /// 摄像机区域变化
    /// </summary>
    public class CCameraAreaChange : CSessionEvent
    {
        public sbyte m_currentAreaID = -1;
        public override int GetEventType()
        {
            return (int)EGameEventType.CAMERA_AREA_CHANGE;
        }
    }

    /// <summary>
    /// 添加植物
    /// </summary>
    public class CSceneAddObj : CSessionEvent
    {
        public ushort itemID = CGlobalData.INVALID_TMPL_ID;
        public override int GetEventType()
        {
            return (int)EGameEventType.E_SCENE_ADD_PROB;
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
            return (int)EGameEventType.E_SCENE_DEL_PROB;
        }
    }

    /// <summary>
    /// 场景金币
    /// </summary>
    public class CSceneHarObj : CSessionEvent
    {
        public ushort creatureID = CGlobalData.INVALID_TMPL_ID;
        public override int GetEventType()
        {
            return (int)EGameEventType.E_SCENE_HAR_PROB;
        }
    }

    public class CDeviceDataReady : CSessionEvent
    {
        public override int GetEventType()
        {
            return (int)EGameEventType.E_DEVICE_DATA_READY;
        }
    }

    public class CDeviceUnlock : CSessionEvent
    {
        public ushort deviceID;
        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_UNLOCK_DEVICE;
        }
    }

    public class CDeviceUnlocked : CSessionEvent
    {
        public ushort deviceID;
        public ushort deviceTmplID;
        public override int GetEventType()
        {
            return (int)EGameEventType.ENTITY_UNLOCKED_DEVICE;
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
            return (int)EGameEventType.E_NPC_TALK_FINISHED;
        }
    }
}

namespace UserUIEvent
{
    public class CUIWindowOpen : CSessionEvent
    {
        public CGuideEnum.EWindowOpenType openType;
        public override int GetEventType()
        {
            return (int)EGameEventType.NEW_ID_UI_WINDOW_OPEN;
        }
    }

    public class CTaskComplete : CSessionEvent
    {
        public int m_intValue;
        public override int GetEventType()
        {
            return (int)EGameEventType.E_TASK_COMPLETE;
        }
    }


}
