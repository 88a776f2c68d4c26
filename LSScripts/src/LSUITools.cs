/*
 * Small UI helpers shared by the scripts: a dialog box with localized texts and loading a
 * prefab layout under the 2D UI root (as a layered panel when it carries MbUIPanel).
 */
using System;
using UnityEngine;
using GameLogic;

namespace LSScripts
{
    public static class LSUITools
    {
        /// <summary>
        /// 弹出提示框, title/msg 为 Localization 的 key
        /// </summary>
        public static void ShowDialog(string titleKey, string msgKey, params string[] vals)
        {
            MbUIDialogBox.SDialogParam param = new MbUIDialogBox.SDialogParam();
            param.title = CLanguageManager.Get(titleKey);
            param.msg = CLanguageManager.Get(msgKey, vals);
            param.btn1 = CLanguageManager.Get("loc_ok");
            param.btn2 = CLanguageManager.Get(string.Empty);
            MbUIDialogBox.Dialog1.ShowDialog(param, null);
        }

        /// <summary>
        /// 加载界面: 带 MbUIPanel 的走 UI 层级管理, 否则直接挂在 2D UI 根节点下
        /// </summary>
        public static GameObject LoadPanel(string path)
        {
            GameObject prefab = Resources.Load(path) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("<LSUITools> prefab not found: " + path);
                return null;
            }
            GameObject root = MbUIManager.MInstance.m_Obj2DUIRoot;
            if (prefab.GetComponent<MbUIPanel>() != null)
            {
                GameObject panel = MbUIManager.MInstance.LoadUIPanel(root, path);
                MbUIManager.MInstance.ActiveUIPanel(panel);
                return panel;
            }
            return NGUITools.AddChild(root, prefab);
        }

        /// <summary>
        /// 关闭 LoadPanel 打开的界面
        /// </summary>
        public static void ClosePanel(GameObject panel)
        {
            if (panel == null)
                return;
            if (panel.GetComponent<MbUIPanel>() != null)
                MbUIManager.MInstance.DeactiveUIPanel(panel);
            else
                NGUITools.SetActive(panel, false);
        }

        public static void ShowPanel(GameObject panel)
        {
            if (panel == null)
                return;
            if (panel.GetComponent<MbUIPanel>() != null)
                MbUIManager.MInstance.ActiveUIPanel(panel);
            else
                NGUITools.SetActive(panel, true);
        }
    }
}
