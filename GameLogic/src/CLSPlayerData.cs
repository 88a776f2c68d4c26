/*
 * Wraps a script-side player data object behind CPlayerDataInterface and forwards each call by
 * name through CLSScriptInstance.CallMethod. CLSPlayerDataCrossBind lets the script environment
 * produce these wrappers. CreateInstance calls the static C_CreateInstance factory on the script
 * type LSScripts.LSPlayerData and casts what comes back.
 */
using System;
using ProtoBuf;
using UnityEngine;
using CLRSharp;

//测试用类-自动化创建的时候使用JIT
public class CLSPlayerData : CLSScriptInstance ,CPlayerDataInterface
{
    public CLSPlayerData(string scriptTypename)
        : base(scriptTypename)
    {
    }

    public CLSPlayerData(CLRSharp.CLRSharp_Instance inst)
        : base(inst)
    {
    }

    #region CPlayerDataInterface implementation

    public void C_DeInit()
    {
        CallMethod("C_DeInit", null, null);
    }

    public object C_GetInstance()
    {
        return CallMethod("C_GetInstance", null, null);
    }

    #endregion

    public static CPlayerDataInterface CreateInstance()
    {
        object L_result = CLSScriptInstance.CallStaticMethod("LSScripts.LSPlayerData", "C_CreateInstance", null, null);
        // The direct cast throws if the script returns an object that does not implement
        // CPlayerDataInterface. A null result stays null.
        return (CPlayerDataInterface)L_result;
    }
}

//测试用类
public class CLSPlayerDataCrossBind : ICrossBind
{
    public Type Type
    {
        get
        {
            return typeof(CPlayerDataInterface);
        }
    }

    public object CreateBind(CLRSharp_Instance inst)
    {
        return new CLSPlayerData(inst);
    }
}
