/*
 * Adapts an L# script object to the host-side CExamInterface. CLSExamClass forwards each interface
 * call to the script by method name through CLSScriptInstance.CallMethod. CLSExamClassCrossBind is
 * registered with the script environment so that the environment can wrap a script instance in
 * that adapter. TestExamClassCrossBind drives one round trip: it sets a name, then logs the name
 * and description read back.
 */
using System;
using UnityEngine;
using BrivaNex.Utility;
using CLRSharp;

//测试用类
public class CLSExamClass : CLSScriptInstance,CExamInterface
{
    public CLSExamClass(string scriptTypename)
        : base(scriptTypename)
    {
    }

    public CLSExamClass(CLRSharp.CLRSharp_Instance inst)
        : base(inst)
    {
    }

    #region CExamInterface implementation

    public string GetName()
    {
        object L_result = CallMethod("GetName", null, null);
        // A null result comes back as null rather than throwing. That includes a missing script
        // method and a non-string return.
        return L_result as string;
    }

    public string GetDesc()
    {
        object L_result = CallMethod("GetDesc", null, null);
        return L_result as string;
    }

    #endregion

    public void SetName(string name)
    {
        // The explicit type list makes the lookup match SetName(string). With null types, only a
        // parameterless SetName would be looked up.
        CallMethod("SetName",new Type[]{typeof(string)}, name);
    }
}
//测试用类
public class CLSExamClassCrossBind : ICrossBind
{
    public Type Type
    {
        get
        {
            return typeof(CExamInterface);
        }
    }

    public object CreateBind(CLRSharp_Instance inst)
    {
        CDebugOut.LogWarning("Create REAL script bind!");
        return new CLSExamClass(inst);
    }

    public static void TestExamClassCrossBind(CExamInterface examInst)
    {
        examInst.SetName("Script Test");
        CDebugOut.Log(string.Format("Test: Name[{0}] Desc[{1}] ",
                                    examInst.GetName(), examInst.GetDesc()));
    }
}
