/*
 * Wraps a script-side system data object behind CSystemDataInterface. Its one member, C_DeInit, is
 * forwarded by name to the script through CallMethod. CLSSystemDataCrossBind registers the wrapper
 * so the environment can create it for script instances.
 */
using System;
using ProtoBuf;
using UnityEngine;
using CLRSharp;

//测试用类-自动化创建的时候使用JIT
public class CLSSystemData : CLSScriptInstance, CSystemDataInterface
{
    public CLSSystemData(string scriptTypename)
        : base(scriptTypename)
    {
    }

    public CLSSystemData(CLRSharp.CLRSharp_Instance inst)
        : base(inst)
    {
    }

    #region CSystemDataInterface implementation

    public void C_DeInit()
    {
        // Any return value is discarded, and a missing script method is only logged.
        CallMethod("C_DeInit", null, null);
    }

    #endregion
}

//测试用类
public class CLSSystemDataCrossBind : ICrossBind
{
    public Type Type
    {
        get
        {
            return typeof(CSystemDataInterface);
        }
    }

    public object CreateBind(CLRSharp_Instance inst)
    {
        return new CLSSystemData(inst);
    }
}
