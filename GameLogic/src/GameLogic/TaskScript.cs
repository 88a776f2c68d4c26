/*
 * Maps script names to factories so that sub-tasks can create task scripts by name. Register
 * stores a CScriptDefine<T>, which builds one prototype instance at registration, and it refuses a
 * name already taken. CreateTaskScript returns a new instance on every call, or null for a name
 * that was never registered. Names must be registered before CSubTask.InitScript uses them, and
 * lookup is case-sensitive.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;

namespace GameLogic
{
	class CScriptDefine<T> : IScriptDefine where T : CTaskScript, new()
	{
		CTaskScript m_script;

        public CScriptDefine()
        {
            m_script = new T();
        }
		public CTaskScript Script()
		{ 
            return m_script; 
        }

		public CTaskScript Create()
		{
            return new T();
        }
	}

	public class CTaskScriptManager : CSingleton<CTaskScriptManager>
	{
		Dictionary<String, IScriptDefine> m_dicTaskScripts = new Dictionary<string, IScriptDefine>();	
        
		public bool Register<T>(String scriptName) where T : CTaskScript, new()
		{
			if (_isExist(scriptName))
			{
				return false;
			}

			m_dicTaskScripts.Add(scriptName, new CScriptDefine<T>());
		    
			return true;
		}

		public CTaskScript CreateTaskScript(String scriptName)
		{ 
			if (_isExist(scriptName))
			{
				return m_dicTaskScripts[scriptName].Create();
			}

			return null;
		}

		bool _isExist(String scriptName)
		{
			if (m_dicTaskScripts.ContainsKey(scriptName))
			{
				return true;
			}

			return false;
		}
	}
}
