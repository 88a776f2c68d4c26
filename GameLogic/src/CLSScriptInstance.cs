/*
 * Hosts the L# script runtime and lets host code call into it. CLSScriptMain is a singleton whose
 * constructor builds the environment, pre-registers generic and delegate types, registers the
 * cross-bind adapters and loads the script assembly. Everything else reads scriptEnv from it, so
 * the first access to CLSScriptMain.Instance performs all of that setup. CLSScriptInstance holds
 * one script object and its type, resolves methods by name and parameter types against that type,
 * and invokes them on the thread's active context. CLSLogger routes the runtime's log output into
 * CDebugOut.
 */
using System;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using UnityEngine;
using CLRSharp;

/// <summary>
/// Base for adapters that each wrap one script object. Subclasses implement host interfaces by
/// passing the script method's name to CallMethod.
/// </summary>
public class CLSScriptInstance
{
    #region scriptTypes
	/// <summary>
	/// Full name of the script type, shown in the error logged when a method lookup fails.
	/// </summary>
	public string scriptName { get; private set; }
    /// <summary>
    /// Script-side type that every method lookup runs against. It is null when the type name is not
    /// found in the environment.
    /// </summary>
    protected ICLRType m_scriptType;
    /// <summary>
    /// Target object passed to Invoke by CallMethod. It is usually a CLRSharp_Instance, but holds
    /// whatever the constructor call returned.
    /// </summary>
    protected object m_scriptInstObj;
    #endregion
    
    public CLSScriptInstance(string scriptTypename)
    {
        m_scriptInstObj = CreateScriptInstance(scriptTypename);
        // The else branch also runs when creation failed and returned null, because null is not a
        // CLRSharp_Instance. The type is then looked up by name again.
        if (m_scriptInstObj is CLRSharp.CLRSharp_Instance)
        {
            CLRSharp.CLRSharp_Instance L_inst = (CLRSharp_Instance)m_scriptInstObj;
            if (L_inst != null)
            {
                m_scriptType = L_inst.type;
                scriptName = L_inst.type.FullName;
            }
        }
        else
        {
            // For any result that is not an interpreted instance, the type and name come from the
            // requested type name rather than from the object.
            m_scriptType = CLSScriptMain.Instance.scriptEnv.GetType(scriptTypename);
            scriptName = scriptTypename;
        }
    }
    /// <summary>
    /// Wraps an already existing script instance; the cross-bind CreateBind methods use this path.
    /// inst must not be null, because its type is read at once.
    /// </summary>
    public CLSScriptInstance(CLRSharp.CLRSharp_Instance inst)
    {
        m_scriptInstObj = inst;
        m_scriptType = inst.type;
        scriptName = inst.type.FullName;
    }

    /// <summary>
    /// Builds a script object by resolving the type by name and invoking its parameterless
    /// constructor. On an unknown type it logs an error and returns null.
    /// </summary>
    public static object CreateScriptInstance(string scriptTypename)
    {
        ICLRType L_type = CLSScriptMain.Instance.scriptEnv.GetType(scriptTypename);
        if (L_type == null)
        {
            CDebugOut.LogError(string.Format("Type:{0}不存在于脚本项目中", scriptTypename));
            return null;
        }
        // Makes sure a thread context exists before invoking. The invoke below reads
        // ThreadContext.activeContext, not L_newCtx.
        if (ThreadContext.activeContext == null)
        {
            ThreadContext L_newCtx = new ThreadContext(CLSScriptMain.Instance.scriptEnv);
            L_newCtx.SetNoTry = true;
        }
        // This log runs whether or not a new context was created.
        CDebugOut.Log(string.Format("Create ThreadContext for L#[{0}].", scriptTypename));

        // Only the parameterless constructor is looked up, so the script type needs one.
        IMethod L_ctor = L_type.GetMethod(".ctor", MethodParamList.constEmpty());
        object L_inst = L_ctor.Invoke(ThreadContext.activeContext, null, null);
        return L_inst;
    }
    /// <summary>
    /// Calls a static script method by type name. A missing type or missing method is logged and
    /// returns null, which cannot be told apart from a method that returned null. Unlike the
    /// instance overloads, the result is returned without VBox unboxing.
    /// </summary>
    public static object CallStaticMethod(string scriptTypename, string methodname,Type[] _paramTypes, params object[] _params)
    {
        ICLRType L_type = CLSScriptMain.Instance.scriptEnv.GetType(scriptTypename);
        if (L_type == null)
        {
            CDebugOut.LogError(string.Format("Type:{0}不存在于脚本项目中", scriptTypename));
            return null;
        }

        //静态调用方法
        IMethod L_method;
        // Null or empty parameter types select the parameterless overload, whatever _params holds.
        if (_paramTypes == null || _paramTypes.Length == 0)
        {
            //no param
            L_method = L_type.GetMethod(methodname, MethodParamList.constEmpty());
        }
        else
        {
            // The array is sized from _params but indexed into _paramTypes, so the two need the
            // same length. Example: types {typeof(bool)} with params {true} yields a one-entry
            // list holding the environment's ICLRType for bool.
            ICLRType[] L_paramType = new ICLRType[_params.Length];
            for (int i = 0; i < L_paramType.Length; i++)
            {
                L_paramType[i] = CLSScriptMain.Instance.scriptEnv.GetType(_paramTypes[i]);
            }
            MethodParamList L_paramList = MethodParamList.Make(L_paramType);
            // The lookup matches both the name and the parameter list, so an overload with other
            // parameter types is not found.
            L_method = L_type.GetMethod(methodname, L_paramList);
        }
        if (L_method == null)
        {
            CDebugOut.LogError(string.Format("<CLSScriptInstance> Script<{0}>.{1} doesn't exist.",
            scriptTypename, methodname));
            return null;
        }
        // A null target is passed because the method is static.
        object L_result = L_method.Invoke(ThreadContext.activeContext, null, _params);
        return L_result;
    }

    /// <summary>
    /// Same resolution as the static overload above, but against this object's own m_scriptType
    /// rather than a type looked up by name.
    /// </summary>
    public object CallStaticMethod(string methodname, Type[] _paramTypes, params object[] _params)
    {
        //静态调用方法
        IMethod L_method;
        if (_paramTypes == null || _paramTypes.Length == 0)
        {
            //no param
            L_method = m_scriptType.GetMethod(methodname, MethodParamList.constEmpty());
        }
        else
        {
            ICLRType[] L_paramType = new ICLRType[_params.Length];
            for (int i = 0; i < L_paramType.Length; i++)
            {
                L_paramType[i] = CLSScriptMain.Instance.scriptEnv.GetType(_paramTypes[i]);
            }
            MethodParamList L_paramList = MethodParamList.Make(L_paramType);
            L_method = m_scriptType.GetMethod(methodname, L_paramList);
        }
        if (L_method == null)
        {
            CDebugOut.LogError(string.Format("<CLSScriptInstance> Script<{0}>.{1} doesn't exist.",
            scriptName, methodname));
            return null;
        }
        object L_result = L_method.Invoke(ThreadContext.activeContext, null, _params);
        // A VBox result is turned into a plain object with BoxDefine, so callers receive an
        // ordinary value instead of the runtime's box.
        if (L_result is CLRSharp.VBox)
        {
            L_result = (L_result as CLRSharp.VBox).BoxDefine();
        }
        return L_result;
    }
    /// <summary>
    /// Calls an instance method on the wrapped script object. Example: SetName with types
    /// {typeof(string)} and params {"Script Test"} builds a one-entry list, finds SetName(string)
    /// and invokes it with m_scriptInstObj as the target.
    /// </summary>
    public object CallMethod(string methodname, Type[] _paramTypes, params object[] _params)
    {
        IMethod L_method;
        if (_paramTypes == null || _paramTypes.Length == 0)
        {
            //no param
            L_method = m_scriptType.GetMethod(methodname, MethodParamList.constEmpty());
        }
        else
        {
            // As in the static overloads, the parameter types and argument values need equal
            // counts.
            ICLRType[] L_paramType = new ICLRType[_params.Length];
            for (int i = 0; i < L_paramType.Length; i++)
            {
                L_paramType[i] = CLSScriptMain.Instance.scriptEnv.GetType(_paramTypes[i]);
            }
            MethodParamList L_paramList = MethodParamList.Make(L_paramType);
            L_method = m_scriptType.GetMethod(methodname, L_paramList);
        }
        if (L_method == null)
        {
            CDebugOut.LogError(string.Format("<CLSScriptInstance> Script<{0}>.{1} doesn't exist.",
                                                scriptName, methodname));
            return null;
        }
        object L_result = L_method.Invoke(ThreadContext.activeContext, m_scriptInstObj, _params);
        // A VBox result is converted with BoxDefine, so string or other results can be cast
        // directly by the adapter subclasses.
        if (L_result is CLRSharp.VBox)
        {
            L_result = (L_result as CLRSharp.VBox).BoxDefine();
        }
        return L_result;
    }

}
    /// <summary>
    /// Passes each of the runtime's three log levels to the matching CDebugOut call.
    /// </summary>
    class CLSLogger : ICLRSharp_Logger
    {
        #region ICLRSharp_Logger implementation

        public void Log(string str)
        {
            CDebugOut.Log(str);
        }
        public void Log_Error(string str)
        {
            CDebugOut.LogError(str);
        }
        public void Log_Warning(string str)
        {
            CDebugOut.LogWarning(str);
        }
        #endregion
    }
    /// <summary>
    /// Owns the single script environment that every CLSScriptInstance uses for type lookup and
    /// invocation. Its constructor registers generic types, delegate binders and cross-binds before
    /// loading the script assembly.
    /// </summary>
    public class CLSScriptMain:CSingleton<CLSScriptMain>
    {
        /// <summary>
        /// Passed as useSystemAssembly and left false, so the constructor loads the script through
        /// the environment's LoadModule rather than Assembly.Load.
        /// </summary>
        private bool m_isDebugMode = false;
        public ICLRSharp_Environment scriptEnv { get; private set; }
        private CLSScriptMain()
        {
            scriptEnv = new CLRSharp_Environment(new CLSLogger());
            _regType();
            _regCrossBind();
            // The returned bool is ignored. A failed load only leaves an error in the log.
            _loadModuleByPdb("lsscripts/LSScripts.dll", "lsscripts/LSScripts.pdb", m_isDebugMode);
        }
        //Register types actively
        private void _regType()
        {
            //----list
            scriptEnv.GetType(typeof(System.Collections.Generic.List<string>));
            // Each call only resolves the closed generic type and discards the result, so the
            // environment has seen these forms before the module loads.
            scriptEnv.GetType(typeof(System.Collections.Generic.List<CLRSharp_Instance>));
            //----dict
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<byte, CLRSharp_Instance>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<ushort, CLRSharp_Instance>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<uint, CLRSharp_Instance>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<string, int>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<int, ushort>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<long, int>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<ushort>>));
            scriptEnv.GetType(typeof(System.Collections.Generic.Dictionary<ushort, CDelayTimer>));

            //----delegate
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Func<int, CUIGameItem>), new Delegate_BindTool_Ret<CUIGameItem, int>());
            // Each delegate type is paired with a bind tool whose generic arguments put the return
            // type first. For example, Func<int, CUIGameItem, CUIGameItem> uses
            // Delegate_BindTool_Ret<CUIGameItem, int, CUIGameItem>.
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Func<int, CUIGameItem, CUIGameItem>), new Delegate_BindTool_Ret<CUIGameItem, int, CUIGameItem>());
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Func<CLRSharp_Instance, CLRSharp_Instance, int>), new Delegate_BindTool_Ret<int, CLRSharp_Instance, CLRSharp_Instance>());
            // Action types use Delegate_BindTool with their parameter types in the same order and
            // no return type.
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Action<bool>), new Delegate_BindTool<bool>());
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Action<string, object>), new Delegate_BindTool<string, object>());
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Action<UnityEngine.GameObject, bool>), new Delegate_BindTool<UnityEngine.GameObject, bool>());
            CLRSharp.Delegate_Binder.RegBind(typeof(System.Action<string, string, UnityEngine.LogType>), new Delegate_BindTool<string, string, UnityEngine.LogType>());
        }
        private void _regCrossBind()
        {
            // Each cross-bind maps the host interface returned by its Type property to a
            // CreateBind factory that wraps script instances in the matching adapter.
            scriptEnv.RegCrossBind(new CLSExamClassCrossBind());
            scriptEnv.RegCrossBind(new CLSPtBufIExtensibleCrossBind());
            scriptEnv.RegCrossBind(new CLSSystemDataCrossBind());
            scriptEnv.RegCrossBind(new CLSPlayerDataCrossBind());
            scriptEnv.RegCrossBind(new CLSToolTipCrossBind());           //2013-10-17    tooltip跨脚本访问
        }

        /// <summary>
        /// 加载dll，有pdb时一并加载pdb信息
        /// </summary>
        private bool _loadModuleByPdb(string dllname, string pdbname, bool useSystemAssembly)
        {
            //Load The Resources.
            //Resources 文件夹是脚本的加载目录.
            TextAsset dll = Resources.Load(dllname) as TextAsset;
            // A missing dll asset is logged and returns false without touching the environment.
            if (dll == null)
            {
                CDebugOut.LogError(string.Format("<CLSScriptMain> dll load failed: {0}", dllname));
                return false;
            }
            System.IO.MemoryStream ms = new System.IO.MemoryStream(dll.bytes);
            System.IO.MemoryStream pdb = null;
            // The symbol file is optional. An empty name or a missing asset just leads to loading
            // without symbols.
            if (!string.IsNullOrEmpty(pdbname))
            {
                TextAsset pdbfileObj = Resources.Load(pdbname) as TextAsset;
                if (pdbfileObj != null)
                {
                    pdb = new System.IO.MemoryStream(pdbfileObj.bytes);
                }
            }
            if (pdb == null)
            {
                // Without symbols, the bytes are either interpreted through LoadModule or loaded
                // as a real assembly and added to the environment's search assemblies, depending
                // on useSystemAssembly.
                if (!useSystemAssembly)
                {
                    //调试
                    scriptEnv.LoadModule(ms);
                }
                else
                {
                    //发行时候用不上Pdb
                    byte[] asmbSrc = ms.ToArray();
                    System.Reflection.Assembly Assmb = System.Reflection.Assembly.Load(asmbSrc);
                    scriptEnv.AddSerachAssembly(Assmb); //关联进去就行了
                }
            }
            else
            {
                if (!useSystemAssembly)
                {
                    // Symbols are read in .pdb form through Mono.Cecil's PdbReaderProvider.
                    scriptEnv.LoadModule(ms, pdb, new Mono.Cecil.Pdb.PdbReaderProvider());
                }
                else
                {
                    byte[] asmbSrc = ms.ToArray();
                    byte[] asmbPdb = pdb.ToArray();
                    // The symbol bytes are passed as the symbol store of the loaded assembly.
                    System.Reflection.Assembly Assmb = System.Reflection.Assembly.Load(asmbSrc, asmbPdb);
                    scriptEnv.AddSerachAssembly(Assmb);
                }
            }

            // Logged on every successful path, whichever loading branch ran.
            CDebugOut.Log("LoadModule " + dllname.ToString() + " done.");
            return true;
        }
        /// <summary>
        /// 加载dll，有符号文件时一并加载,mdb 模式
        /// </summary>
        private bool _lodModuleByMdb(string dllname, string mdbname, bool useSystemAssembly)
        {
            //Load The Resources.
            //Resources 文件夹是脚本的加载目录.
            TextAsset dll = Resources.Load(dllname) as TextAsset;
            if (dll == null)
            {
                CDebugOut.LogError(string.Format("<CLSScriptMain> dll load failed: {0}", dllname));
                return false;
            }
            System.IO.MemoryStream ms = new System.IO.MemoryStream(dll.bytes);
            System.IO.MemoryStream pdb = null;
            if (!string.IsNullOrEmpty(mdbname))
            {
                TextAsset pdbfileObj = Resources.Load(mdbname) as TextAsset;
                if (pdbfileObj != null)
                {
                    pdb = new System.IO.MemoryStream(pdbfileObj.bytes);
                }
            }
            if (pdb == null)
            {
                if (!useSystemAssembly)
                {
                    //调试
                    scriptEnv.LoadModule(ms);
                }
                else
                {
                    //发行时候用不上Pdb
                    byte[] asmbSrc = ms.ToArray();
                    System.Reflection.Assembly Assmb = System.Reflection.Assembly.Load(asmbSrc);
                    scriptEnv.AddSerachAssembly(Assmb); //关联进去就行了
                }
            }
            else
            {
                if (!useSystemAssembly)
                {
                    // The only difference from _loadModuleByPdb is that symbols are read in Mono
                    // .mdb form through MdbReaderProvider.
                    scriptEnv.LoadModule(ms, pdb, new Mono.Cecil.Mdb.MdbReaderProvider());
                }
                else
                {
                    byte[] asmbSrc = ms.ToArray();
                    byte[] asmbPdb = pdb.ToArray();
                    System.Reflection.Assembly Assmb = System.Reflection.Assembly.Load(asmbSrc, asmbPdb);
                    scriptEnv.AddSerachAssembly(Assmb);
                }
            }

            CDebugOut.Log("LoadModule " + dllname.ToString() + " done.");
            return true;
        }
    }
