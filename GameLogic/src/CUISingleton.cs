/*
 * Provides UI helpers through one shared instance: a multi-choice dialog, and small notification
 * hints attached to other UI objects. The multi-choice panel is loaded on first use and cached in
 * m_uiMultiChoice. Later opens reuse it, and CloseMultiChoice only hides it. The hint helpers find
 * or create one child object named by hintName under a target, fill its MbUINotificationHint with
 * a label or a sprite, and show it. DisableNotificationHint hides that same child.
 */
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using System.Collections.Generic;

public partial class CUISingleton : CSingleton<CUISingleton>
{
    #region variables and properties

    private CLSScriptInstance m_scriptInstance;
    private MbUIMultiChoice m_uiMultiChoice;
    private MbUIMultiChoice.CbOperateHandler m_uiMultiChoiceCallback;
    private int m_multiChoiceId;
    private Dictionary<int, MbUIMultiChoice.CbOperateHandler> m_dicMultiChoice = new Dictionary<int, MbUIMultiChoice.CbOperateHandler>();

    #endregion variables and properties

    #region Constructor and Distructor
    /// <summary>
    /// construction
    /// </summary>
    public CUISingleton()
    {
    }

    #endregion Constructor and Distructor

    #region MultiChoice for CS/Lua

    public void OpenMultiChoice(string text, string[] choiceText, MbUIMultiChoice.CbOperateHandler callback)
    {
        // Rejects the request before any panel is loaded when there are more choices than the
        // panel supports, so an oversized list never reaches SetUIContent.
        if (choiceText.Length > MbUIMultiChoice.MAX_CHOICE_COUNT)
        {
            CDebugOut.LogError("<CUISingleton.OpenMultiChoice> choice count too much!!");
            return;
        }

        // The panel is created once and kept, so later calls skip loading and only refresh its
        // handler and content. If loading or the component lookup fails, the method returns
        // without showing anything, and the next call tries to load again.
        if (m_uiMultiChoice == null)
        {
            GameObject gb = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CPrefabFile.MUI_MultiChoice);
            if (gb == null)
            {
                return;
            }

            m_uiMultiChoice = gb.GetComponent<MbUIMultiChoice>();
            if (m_uiMultiChoice == null)
            {
                return;
            }
        }

        // Replaces any handler set by an earlier open, so only the latest caller receives the
        // panel's events.
        m_uiMultiChoice.OperateHandler = callback;

        MbUIMultiChoice.CUIContent uiContent = new MbUIMultiChoice.CUIContent();
        uiContent.m_text = text;
        // Each choice string becomes one entry, in the given order, in the content's choice list.
        foreach (string word in choiceText)
        {
            uiContent.m_listChoiceText.Add(word.ToString());
        }

        m_uiMultiChoice.SetUIContent(uiContent);

        MbUIManager.MInstance.ActiveUIPanel(m_uiMultiChoice.gameObject);
    }
    public void CloseMultiChoice()
    {
        // Does nothing when the panel was never loaded. The panel is hidden, not destroyed, so the
        // next open reuses it.
        if (m_uiMultiChoice != null)
        {
            MbUIManager.MInstance.DeactiveUIPanel(m_uiMultiChoice.gameObject);
        }
    }
    #endregion MultiChoice for CS/Lua

    #region NotificationHint
    /// <summary>
    /// Fixed child name shared by all three hint methods; an existing hint is found again only
    /// through this name.
    /// </summary>
    private static readonly string hintName = "MUI_NotificationHint";
    /// <summary>
    /// Put a notification to Target gameobject
    /// </summary>
    /// <param name="go"></param>
    /// <param name="label"></param>
    /// <returns></returns>
    public bool EnableNotificationHintLabel(GameObject go, string label)
    {
        if (go == null)
        {
            return false;
        }

        // Reuses an existing hint child, so repeated calls update one hint instead of stacking new
        // ones.
        Transform t = go.transform.FindChild(hintName);
        if (t == null)
        {
            GameObject tGO = MbUIManager.MInstance.SpawnUIObject(go, CPrefabFile.MUI_NotificationHint);
            if (tGO == null)
            {
                return false;
            }

            t = tGO.transform;
            // Renaming the spawned object to hintName is what lets later calls and
            // DisableNotificationHint find it with FindChild.
            t.name = hintName;
            t.transform.parent = go.transform;
        }

        MbUINotificationHint hint = t.gameObject.GetComponent<MbUINotificationHint>();
        // Adds the component if the spawned object lacks it, so SetUIContent below always has a
        // target.
        if (hint == null)
        {
            hint = t.gameObject.AddComponent<MbUINotificationHint>();
        }

        MbUINotificationHint.CUIContent hc = new MbUINotificationHint.CUIContent();
        hc.type = MbUINotificationHint.EType.Label;
        hc.labelContent = label;
        hint.SetUIContent(hc);

        CUIManager.ActiveUIObject(t.gameObject,true);
        return true;
    }

    /// <summary>
    /// Put a notification to Target gameobject
    /// </summary>
    /// <param name="go"></param>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public bool EnableNotificationHintSprite(GameObject go, string spriteName)
    {
        if (go == null)
        {
            return false;
        }

        // Uses the same find-or-spawn sequence as the label variant; only the content type and the
        // field filled below differ.
        Transform t = go.transform.FindChild(hintName);
        if (t == null)
        {
            GameObject tGO = MbUIManager.MInstance.SpawnUIObject(go, CPrefabFile.MUI_NotificationHint);
            if (tGO == null)
            {
                return false;
            }

            t = tGO.transform;
            t.name = hintName;
            t.transform.parent = go.transform;
        }

        MbUINotificationHint hint = t.gameObject.GetComponent<MbUINotificationHint>();
        if (hint == null)
        {
            hint = t.gameObject.AddComponent<MbUINotificationHint>();
        }

        MbUINotificationHint.CUIContent hc = new MbUINotificationHint.CUIContent();
        hc.type = MbUINotificationHint.EType.Sprite;
        hc.spriteName = spriteName;
        hint.SetUIContent(hc);

        CUIManager.ActiveUIObject(t.gameObject, true);

        return true;
    }

    public void DisableNotificationHint(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // A target that never had a hint is left untouched.
        Transform t = go.transform.FindChild(hintName);
        if (t == null)
        {
            return;
        }

        CUIManager.DeactiveUIObject(t.gameObject);
    }
    #endregion NotificationHint
}
