/*
 * Groups the enumerations used by the tutorial guide data: guide kinds, trigger events, window
 * types, rewards, step targets and step kinds.
 */
using UnityEngine;

public class CGuideEnum 
{
    public enum EGuideType    //引导类型
    {
        E_LINEAR = 0,    //线性引导--必须完成
        E_NONLINEAR,   //非线性引导--可以跳过
        E_LOCAL,       //局部引导
    }

    public enum ETriggerType
    {
        /// <summary>
        /// Trigger numbers are set explicitly and leave gaps, so each new entry needs its own
        /// number. The trailing notes name the value each trigger is paired with.
        /// </summary>
        ETT_GUIDE_OVER = 1, //GuideID
        ETT_ENTER_GAME = 10,
        ETT_LEVEL_UP = 11,  //CurLevel
        ETT_NPC_TALK = 12,  //NPCDialogID
        ETT_ENTER_SPACESHIP = 13,
        ETT_DEVICE_UNLOCKED = 14,   //TargetID最小值0-DeviceID
        ETT_HARVEST_CREATURE = 15, //CreatureID
        ETT_LOCATION = 16,
        ETT_WINDOW_OPEN = 30,
        ETT_PLAYER_LV = 50, //CurLevel
    }

    public enum EWindowOpenType
    {
        EWOT_UNKNOWN = 0,
        EWOT_HARVEST = 1,   //采摘界面
        EWOT_PLAYER = 2, //角色界面
        EWOT_TASK = 3,  //任务
    }

    public enum EGuideReward
    {
        EGR_UNKNOWN = 0,
        EGR_COIN = 1, //铜钱
        EGR_DIAMOND, //钻石
        EGR_EXP, //经验
        EGR_ITEM, //获得道具
    }

    public enum EGuideStepTargetType
    {
        E_INVALID = 0,
        E_PLAYER,
        E_NPC,
        E_CREATURE,
        E_CUTSCENE, //cutsceneID
        E_NPCDIALOG, //NPCDialogID
        E_SCENEOBJ,//物件
        E_PLAYER_SIDE, //角色附属对象
        /// <summary>
        /// E_UI and E_SCREEN jump to 10 and 11, while the entries above count up from 0.
        /// </summary>
        E_UI = 10,
        E_SCREEN = 11,
    }

    public enum EGuideStepType
    {
        E_INVALID = 0,
        E_CUTSCENE, //过场动画
        E_ADDHINT, //世界图标
        E_ADDUIHINT, //界面图标
        E_DIALOG, //对话
        E_FINDSPAWNNPC, //寻找刷新NPC（现有任务用，新手不能用）
        E_SPAWNNPC, //脚底刷引导用NPC，模板支持引导表内字段配置
        E_ADDHINT_TRIGGER,//世界图标多次引导
        E_ADDUIDRAGHINT,//拖放引导
    }
}
