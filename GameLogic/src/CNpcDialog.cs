/*
 * Shows one NPC speech bubble at a time. StartDialog picks one of up to three text keys from a
 * dialog template at random, fills its placeholders, and shows the text at the NPC's screen
 * position in a dialog panel that is loaded on first use. m_isDialogOn blocks overlapping dialogs
 * and is cleared when the panel or a choice menu calls back. Clicking the panel hides it. If the
 * template has choices, a multi-choice menu opens, and the chosen index selects an entry in the
 * template's Handles list. That entry either chains another dialog by ID, calls a script method,
 * or does nothing.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using UnityEngine;

public class CNpcDialog : TalriTia.Utility.CSingleton<CNpcDialog> 
{
    public CNpcDialog()
    {
        // Created once for the singleton; _dispatchHandler calls methods on it for E_SCRIPT
        // handler entries.
        m_npcDialogHandlerInst = new CLSScriptInstance("LSScripts.LSNpcDialogHandler");
    }

    public bool IsDialogFinished
    {
        get
        {
            // Stays false after the panel is destroyed with a scene, until the next StartDialog
            // sees the null panel and resets the flag.
            return !m_isDialogOn;
        }
    }

    /// <summary>
    /// Used by E_DIALOG_ID handlers to chain dialogs. It reuses the current NPC name and object and
    /// passes no finish callback. It can only start because the choice callback clears m_isDialogOn
    /// before dispatching.
    /// </summary>
    private bool StartDialog(UInt16 dialogID)
    {
        CNpcdialogTmpl tmpl = CNpcdialogTable.Instance.GetTmpl(dialogID);
        return StartDialog(tmpl, m_curNpcName, m_curNpcObj, null);
    }

    /// <summary>
    /// Returns false and shows nothing while another dialog is on. If that dialog has the same
    /// template (reference comparison), the new callback is still attached so it fires when that
    /// dialog ends.
    /// </summary>
    public bool StartDialog(CNpcdialogTmpl tmpl, string npcName = "", UnityEngine.GameObject npc = null, DeleDialogFinish onDilagFinish = null)
    {
        // 对话界面随离开的场景销毁时, 未结束的对话也随之结束
        if (m_isDialogOn && m_uiDialogText == null)
        {
            // The pending callbacks are dropped without being invoked.
            m_isDialogOn = false;
            m_onDialogFinish = null;
        }
        if (m_isDialogOn)
        {
            // 如果是相同的dialog再次争取到权限,则追加callback
            if (tmpl == m_dialogTmpl)
            {
                m_onDialogFinish += onDilagFinish;
            }
            return false;
        }

        // Must be set before the parameters are parsed below, because E_NPC_NAME reads
        // m_curNpcName.
        m_curNpcName = npcName;
        m_curNpcObj = npc;

        m_dialogTmpl = tmpl;

        // Dialog1 is always added; Dialog2 and Dialog3 only when non-empty, so the list holds one
        // to three keys.
        List<string> TextTableIndexes = new List<string>();
        TextTableIndexes.Add(tmpl.Dialog1);
        if (string.IsNullOrEmpty(tmpl.Dialog2) == false)
        {
            TextTableIndexes.Add(tmpl.Dialog2);
        }
        if (string.IsNullOrEmpty(tmpl.Dialog3) == false)
        {
            TextTableIndexes.Add(tmpl.Dialog3);
        }
        // The integer overload of Random.Range excludes the upper bound, so with three keys the
        // index is 0, 1 or 2 with equal chance.
        int dialogIndex = UnityEngine.Random.Range(0, TextTableIndexes.Count);
        string dialogText = string.Empty;
        string paramText = string.Empty;
        if (dialogIndex == 0)
        {
            paramText = tmpl.DialogParam1;
        }
        else if (dialogIndex == 1)
        {
            paramText = tmpl.DialogParam2;
        }
        else if (dialogIndex == 2)
        {
            paramText = tmpl.DialogParam3;
        }
        if (string.IsNullOrEmpty(paramText))
        {
            dialogText = CLanguageManager.Get(TextTableIndexes[dialogIndex]);
        }
        else 
        {
            string[] paramList = null;
            _parseDialogParam(paramText, out paramList);
            // Only one, two or three resolved values are passed as format arguments; any other
            // count uses the plain lookup.
            if (paramList.Length == 1)
            {
                dialogText = CLanguageManager.Get(TextTableIndexes[dialogIndex], paramList[0]);
            }
            else if (paramList.Length == 2)
            {
                dialogText = CLanguageManager.Get(TextTableIndexes[dialogIndex], paramList[0], paramList[1]);
            }
            else if (paramList.Length == 3)
            {
                dialogText = CLanguageManager.Get(TextTableIndexes[dialogIndex], paramList[0], paramList[1], paramList[2]);
            }
            else
            {
                dialogText = CLanguageManager.Get(TextTableIndexes[dialogIndex]);
            }
        }

        // 显示对话内容 
        Vector3 position = npc != null ? npc.transform.position : Vector3.zero;
        // With no NPC object the bubble is placed from the world origin.
        ShowDialogText(position, npcName, dialogText);

        m_onDialogFinish += onDilagFinish;
        m_isDialogOn = true;

        return true;
    }

    /// <summary>
    /// On first use, loads the panel under the 2D UI root and routes its operate events to
    /// _cbOnDialogOver. If the prefab or its MbMUIDialogText component is missing, it returns
    /// without showing anything.
    /// </summary>
    public void ShowDialogText(Vector3 position, string name, string text)
    {
        if (m_uiDialogText == null)
        {
            GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CPrefabFile.MUI_DialogText);
            if (go == null)
            {
                return;
            }

            m_uiDialogText = go.GetComponent<MbMUIDialogText>();
            if (m_uiDialogText == null)
            {
                return;
            }

            m_uiDialogText.OperateHandler = new MbMUIDialogText.CbOperateHandler(_cbOnDialogOver);
        }

        // Projects the world position to screen pixels, drops the depth, then maps it into the UI
        // camera's world space to anchor the bubble.
        Vector3 npcPos = Camera.main.WorldToScreenPoint(position);
        npcPos.z = 0.0f;
        Vector3 dialogPosition = UICamera.mainCamera.ScreenToWorldPoint(npcPos);
        // Subtracting half the screen size makes npcPos relative to the screen centre, so the
        // signs pick the quadrant. Example: on a 1920x1080 screen, a point at (400, 900) becomes
        // (-560, 360), which gives LOC_LB.
        npcPos -= new Vector3(Camera.main.pixelWidth / 2, Camera.main.pixelHeight / 2);
        
        MbMUIDialogText.CUIContent content = new MbMUIDialogText.CUIContent();
        content.name = name;
        content.text = text;
        content.worldPos = dialogPosition;
        Debug.Log(npcPos);
        // Mapping: x<0,y<0 gives LOC_LT; x<0,y>0 gives LOC_LB; x>0,y>0 gives LOC_RB. Everything
        // else, including x>0 with y≤0 or a point exactly on an axis, gives LOC_RT.
        if (npcPos.x < 0.0f && npcPos.y < 0.0f)
        {
            content.loc = MbMUIDialogText.ELocation.LOC_LT;
        }
        else if (npcPos.x < 0.0f && npcPos.y > 0.0f)
        {
            content.loc = MbMUIDialogText.ELocation.LOC_LB;
        }
        else if (npcPos.x > 0.0f && npcPos.y > 0.0f)
        {
            content.loc = MbMUIDialogText.ELocation.LOC_RB;
        }
        else
        {
            content.loc = MbMUIDialogText.ELocation.LOC_RT;
        }
        

        m_uiDialogText.SetUIContent(content);
        MbUIManager.MInstance.ActiveUIPanel(m_uiDialogText.gameObject, true);
    }

    public delegate void DeleDialogFinish(UInt16 dialogID);
    /// <summary>
    /// Every panel event ends the dialog and hides the panel, but only EO_ONCLICK opens choices and
    /// fires the finish callbacks.
    /// </summary>
    private void _cbOnDialogOver(GameObject target, MbMUIDialogText.EOperate eOperate, UnityEngine.Object param)
    {
        m_isDialogOn = false;
        Debug.Log("OnDialogOver, DeactiveUIPanel");
        MbUIManager.MInstance.DeactiveUIPanel(m_uiDialogText.gameObject);

        switch (eOperate)
        {
            case MbMUIDialogText.EOperate.EO_ONCLICK:
                {
                    if (m_dialogTmpl != null)
                    {
                        if (m_dialogTmpl.Choices.Length > 0)
                        {
                            string[] splits;
                            // Choices is a ';'-separated list of text keys, each localized before
                            // the menu is shown.
                            CTableHelper.SplitString(m_dialogTmpl.Choices, ';', out splits);

                            List<string> choicesStr = new List<string>();
                            for (int i = 0; i < splits.Length; i++)
                            {
                                choicesStr.Add(CLanguageManager.Get(splits[i]));
                            }

                            // The answer arrives later in _cbDialogChoice2; m_dialogTmpl is left
                            // set so that callback can read this template's Handles.
                            CUISingleton.Instance.OpenMultiChoice2(choicesStr, _cbDialogChoice2);
                        }

                        if (m_onDialogFinish != null)
                        {
                            // Callbacks get the template's Index and run right after the menu
                            // opens, before any choice is made. Clearing them afterwards makes
                            // each one fire once.
                            m_onDialogFinish(m_dialogTmpl.Index);
                            m_onDialogFinish = null;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Maps the chosen menu position to the same position in Handles. Example: Handles
    /// "1-12;2-OnShop" with index 1 dispatches "2-OnShop". An index past the end is logged and
    /// ignored. EO_DIALOGEND only closes the menu.
    /// </summary>
    private void _cbDialogChoice2(GameObject target, MbUIMultiChoice.EOperate eOperate, UnityEngine.Object param)
    {
        m_isDialogOn = false;
        CUISingleton.Instance.CloseMultiChoice2();
        switch (eOperate)
        {
            case MbUIMultiChoice.EOperate.EO_CHOOSE:
                {
                    if (m_dialogTmpl != null && string.IsNullOrEmpty(m_dialogTmpl.Handles) == false)
                    {
                        string[] splits;
                        CTableHelper.SplitString(m_dialogTmpl.Handles, ';', out splits);
                        MbUIMultiChoice.CCBParam choices = param as MbUIMultiChoice.CCBParam;
                        if (choices.Index >= splits.Length)
                        {
                            Debug.LogWarning(string.Format("<CNpcDialog._cbDialogChoice> Index {0} no handler", choices.Index));
                            return;
                        }
                        _dispatchHandler(splits[choices.Index]);
                    }
                }
                break;
            case MbUIMultiChoice.EOperate.EO_DIALOGEND:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Same mapping as _cbDialogChoice2, but closes the menu through CloseMultiChoice instead of
    /// CloseMultiChoice2.
    /// </summary>
    private void _cbDialogChoice(GameObject target, MbUIMultiChoice.EOperate eOperate, UnityEngine.Object param)
    {
        m_isDialogOn = false;
        CUISingleton.Instance.CloseMultiChoice();
        switch (eOperate)
        {
            case MbUIMultiChoice.EOperate.EO_CHOOSE:
                {
                    if (m_dialogTmpl != null && string.IsNullOrEmpty(m_dialogTmpl.Handles) == false)
                    {
                        string[] splits;
                        CTableHelper.SplitString(m_dialogTmpl.Handles, ';', out splits);
                        MbUIMultiChoice.CCBParam choices = param as MbUIMultiChoice.CCBParam;
                        if (choices.Index >= splits.Length)
                        {
                            Debug.LogWarning(string.Format("<CNpcDialog._cbDialogChoice> Index {0} no handler", choices.Index));
                            return;
                        }
                        _dispatchHandler(splits[choices.Index]);
                    }
                }
                break;
            case MbUIMultiChoice.EOperate.EO_DIALOGEND:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Each entry is "type-argument"; anything that does not split into exactly two parts is
    /// ignored. Type 1 starts the dialog whose ID is the argument, type 2 calls the script method
    /// named by the argument with no arguments, and type 0 or unlisted types do nothing.
    /// Convert.ToInt32 throws if the type part is not numeric.
    /// </summary>
    private void _dispatchHandler(string handler)
    {
        string[] splits;
        CTableHelper.SplitString(handler, '-', out splits);
        if (splits.Length != 2)
        {
            return;
        }

        CNpcEnum.ENpcDialogHandleType type = (CNpcEnum.ENpcDialogHandleType)Convert.ToInt32(splits[0]);
        switch (type)
        {
            case CNpcEnum.ENpcDialogHandleType.E_DEFAULT:
                {
                }
                break;
            case CNpcEnum.ENpcDialogHandleType.E_DIALOG_ID:
                {
                    StartDialog(Convert.ToUInt16(splits[1]));
                }
                break;
            case CNpcEnum.ENpcDialogHandleType.E_SCRIPT:
                {
                    if (m_npcDialogHandlerInst != null)
                    {
                        m_npcDialogHandlerInst.CallMethod(splits[1], null);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The parameter string is ';'-separated numeric codes read as bytes, and each code becomes one
    /// string in order. Example: "3;1" gives [NPC name, player name]. Time of day is localized,
    /// with Night using the loc_time_evening key. Any unlisted code or time zone yields "unknown".
    /// </summary>
    private void _parseDialogParam(string param, out string[] paramList)
    {
        byte[] values;
        CTableHelper.SplitString(param, ';', out values);
        paramList = new string[values.Length];
        for (int index = 0; index < paramList.Length; ++index)
        {
            switch ((CNpcEnum.ENpcDialogParam)values[index])
            {
                case CNpcEnum.ENpcDialogParam.E_PLAYER_NAME:
                    {
                        paramList[index] = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.PlayerName;
                        break;
                    }
                case CNpcEnum.ENpcDialogParam.E_NPC_NAME:
                    {
                        paramList[index] = m_curNpcName;
                        break;
                    }
                case CNpcEnum.ENpcDialogParam.E_DAY_TIME:
                    {
                        MbPlanetFogCtrl.ETimeZone tz = MbPlanetFogCtrl.S_DefineTimeZone();
                        switch (tz)
                        {
                            case MbPlanetFogCtrl.ETimeZone.Morning:
                                {
                                    paramList[index] = CLanguageManager.Get("loc_time_morning");
                                }
                                break;
                            case MbPlanetFogCtrl.ETimeZone.Noon:
                                {
                                    paramList[index] = CLanguageManager.Get("loc_time_noon");
                                }
                                break;
                            case MbPlanetFogCtrl.ETimeZone.Afternoon:
                                {
                                    paramList[index] = CLanguageManager.Get("loc_time_afternoon");
                                }
                                break;
                            case MbPlanetFogCtrl.ETimeZone.Night:
                                {
                                    paramList[index] = CLanguageManager.Get("loc_time_evening");
                                }
                                break;
                            default:
                                {
                                    paramList[index] = "unknown";
                                }
                                break;
                        }
                        break;
                    }
                default:
                    {
                        paramList[index] = "unknown";
                        break;
                    }

            }
        }
    }

    private CLSScriptInstance m_npcDialogHandlerInst;
    /// <summary>
    /// Set by a successful StartDialog and cleared by the panel or choice callbacks; while set, new
    /// dialogs are refused.
    /// </summary>
    private bool m_isDialogOn = false;
    private string m_curNpcName = string.Empty;
    /// <summary>
    /// Kept after the dialog ends so the later choice callback can still read its Handles.
    /// </summary>
    private CNpcdialogTmpl m_dialogTmpl;
    /// <summary>
    /// Cached across dialogs. Unity's null comparison turns true once the panel object is
    /// destroyed, which StartDialog uses to detect a scene change.
    /// </summary>
    private MbMUIDialogText m_uiDialogText;
    private GameObject m_curNpcObj;
    /// <summary>
    /// Multicast delegate; callbacks are combined with += and all of them run together on the
    /// click.
    /// </summary>
    private DeleDialogFinish m_onDialogFinish;
}
