/*
 * Choice box for scripts (CUISingleton.OpenMultiChoice2). Shows the choices in MbUIMultiChoice and
 * answers through CUISingleton.L_OnMultiChoice2Choose / L_OnMultiChoice2Cancel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TalriTia.Utility;

namespace LSScripts
{
    public class LSUISingleton
    {
        private MbUIMultiChoice m_uiMultiChoice;

        /// <summary>
        /// Returns false without opening anything when the list is null or empty, when it has more
        /// choices than MbUIMultiChoice.MAX_CHOICE_COUNT, or when the panel or its component cannot
        /// be loaded. The panel is loaded once and reused.
        /// </summary>
        public bool C_OpenMultiChoice2(List<string> choiceText)
        {
            if (choiceText == null || choiceText.Count == 0 || choiceText.Count > MbUIMultiChoice.MAX_CHOICE_COUNT)
                return false;

            if (m_uiMultiChoice == null)
            {
                GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CPrefabFile.MUI_MultiChoice);
                if (go == null)
                    return false;
                m_uiMultiChoice = go.GetComponent<MbUIMultiChoice>();
                if (m_uiMultiChoice == null)
                    return false;
            }

            MbUIMultiChoice.CUIContent content = new MbUIMultiChoice.CUIContent();
            // 空文本没有页, 选项就不会显示
            content.m_text = CLanguageManager.Get("loc_multichoice_title");
            if (string.IsNullOrEmpty(content.m_text))
                content.m_text = "...";
            content.m_listChoiceText.AddRange(choiceText);

            // The handler is set again on each open because C_CloseMultiChoice2 clears it.
            m_uiMultiChoice.OperateHandler = _onMultiChoice;
            m_uiMultiChoice.SetUIContent(content);
            MbUIManager.MInstance.ActiveUIPanel(m_uiMultiChoice.gameObject);
            return true;
        }

        public void C_CloseMultiChoice2()
        {
            if (m_uiMultiChoice != null)
            {
                // Clearing the handler first means no later operation from the panel reaches
                // CUISingleton.
                m_uiMultiChoice.OperateHandler = null;
                MbUIManager.MInstance.DeactiveUIPanel(m_uiMultiChoice.gameObject);
            }
        }

        void _onMultiChoice(GameObject target, MbUIMultiChoice.EOperate eOperate, UnityEngine.Object param)
        {
            MbUIMultiChoice.CCBParam cbParam = param as MbUIMultiChoice.CCBParam;
            // Any operation other than a choice that carries its parameter, such as a close, is
            // reported as a cancel.
            if (eOperate == MbUIMultiChoice.EOperate.EO_CHOOSE && cbParam != null)
                CSingleton<CUISingleton>.Instance.L_OnMultiChoice2Choose(target, cbParam.Index);
            else
                CSingleton<CUISingleton>.Instance.L_OnMultiChoice2Cancel();
        }
    }
}
