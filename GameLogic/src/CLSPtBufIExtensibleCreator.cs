/*
 * Lets a script object stand in as a protobuf-net IExtensible. The explicit GetExtensionObject
 * forwards to the script's method of that name that takes one bool. It returns the result as an
 * IExtension, or null when the call yields anything else. The cross-bind registers this wrapper
 * for IExtensible with the script environment.
 */
using System;
using ProtoBuf;
using UnityEngine;
using BrivaNex.Utility;
using CLRSharp;

//测试用类
public class CLSPtBufIExtensibleCreator : CLSScriptInstance, IExtensible
{
    public CLSPtBufIExtensibleCreator(string scriptTypename)
        : base(scriptTypename)
    {
    }

    public CLSPtBufIExtensibleCreator(CLRSharp.CLRSharp_Instance inst)
        : base(inst)
    {
    }

    #region IExtensible implementation
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        object L_result = CallMethod("GetExtensionObject", new Type[] { typeof(bool) }, createIfMissing);
        return L_result as ProtoBuf.IExtension;
    }
    #endregion
}
//测试用类
public class CLSPtBufIExtensibleCrossBind : ICrossBind
{
    public Type Type
    {
        get
        {
            return typeof(IExtensible);
        }
    }

    public object CreateBind(CLRSharp_Instance inst)
    {
        CDebugOut.LogWarning("Create REAL script bind!");
        return new CLSPtBufIExtensibleCreator(inst);
    }
}
