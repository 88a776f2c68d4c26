/*
 * Drives a second multi-choice menu whose UI is handled by a script object reached through
 * ScriptInstance. Opening calls the script, and only on success stores the callback and disables
 * the lobby joysticks. Closing calls the script, clears the callback and re-enables the joysticks.
 * The L_ handlers pass a choice or a cancel to the stored callback, or close the menu when no
 * callback is set.
 */
using UnityEngine;
using System.Collections.Generic;
using TalriTia.Utility;

public partial class CUISingleton
{
    #region variables and properties

    private CLSScriptInstance ScriptInstance
    {
        get
        {
            if (m_scriptInstance == null)
            {
                // Created on first access and cached, so all calls share one script object.
                m_scriptInstance = new CLSScriptInstance("LSScripts.LSUISingleton");
            }

            return m_scriptInstance;
        }
    }
    #endregion variables and properties

    #region MultiChoice in lua

    public void OpenMultiChoice2(List<string> choiceText, MbUIMultiChoice.CbOperateHandler callback)
    {
        if (ScriptInstance == null)
        {
            return;
        }

        // The script's result is unboxed as a bool. When it reports failure, the previous callback
        // and the joystick state are left as they were.
        bool ret = (bool)ScriptInstance.CallMethod("C_OpenMultiChoice2", new System.Type[] { typeof(List<string>) }, new object[] { choiceText });
        if (!ret)
        {
            return;
        }

        m_uiMultiChoiceCallback = callback;

        MbLobbySystem.MInstance.EnableJoySticks(false);
    }

    public void CloseMultiChoice2()
    {
        ScriptInstance.CallMethod("C_CloseMultiChoice2", null, null);
        m_uiMultiChoiceCallback = null;

        MbLobbySystem.MInstance.EnableJoySticks(true);
    }

    public void L_OnMultiChoice2Choose(GameObject target, int index)
    {
        if (m_uiMultiChoiceCallback != null)
        {
            MbUIMultiChoice.CCBParam a = new MbUIMultiChoice.CCBParam();
            a.Index = index;
            // This path does not close the menu, so it stays open unless the callback closes it.
            m_uiMultiChoiceCallback(target, MbUIMultiChoice.EOperate.EO_CHOOSE, a);
        }
        else
        {
            CloseMultiChoice2();
        }
    }

    public void L_OnMultiChoice2Cancel()
    {
        if (m_uiMultiChoiceCallback != null)
        {
            m_uiMultiChoiceCallback(null, MbUIMultiChoice.EOperate.EO_CANCEL, null);
        }
        else
        {
            CloseMultiChoice2();
        }
    }
    #endregion MultiChoice in lua
}
