/*
 * Exposes a script tooltip object as CToolTipInterface. C_OnTooltip forwards its bool to the
 * same-named script method, looked up with a one-bool parameter list. CLSToolTipCrossBind supplies
 * these wrappers to the script environment.
 */
using System;
using UnityEngine;
using CLRSharp;

//测试用类-自动化创建的时候使用JIT
public class CLSToolTip : CLSScriptInstance, CToolTipInterface
{
    public CLSToolTip(string scriptTypename)
        : base(scriptTypename)
    {
    }

    public CLSToolTip(CLRSharp.CLRSharp_Instance inst)
        : base(inst)
    {
    }

    #region CToolTipInterface implementation

    public void C_OnTooltip(bool show)
    {
        // The bool is the only argument, matching the single entry in the type list.
        CallMethod("C_OnTooltip", new Type[] { typeof(bool) }, show);
    }

    #endregion
}

//测试用类
public class CLSToolTipCrossBind : ICrossBind
{
    public Type Type
    {
        get
        {
            return typeof(CToolTipInterface);
        }
    }

    public object CreateBind(CLRSharp_Instance inst)
    {
        return new CLSToolTip(inst);
    }
}
