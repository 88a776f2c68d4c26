/*
 * Makes a placed stone clickable. A click is accepted only when no building is under way, nothing
 * below is masked and the stone is reachable; it then punches the stone's scale and, after 0.1 s,
 * opens a one-icon menu. Choosing the icon checks the stone's template and the configured tool
 * item in the main player's bag, then shows either a hint or a confirm dialog. Confirming, or
 * having no template, sends a removal request for the instance ID. StartFSM must run after StoneID
 * is set, because the menu callback relies on the template it fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TalriTia.Utility;
using GameLogic;
using System;

/// <summary>
/// 用于矿石插件实现与点击特效，销毁等和视图关联的相关行为的
/// </summary>
public class MbStone : MonoBehaviour
{
    #region Variables and Properties
    /// <summary>
    /// Both IDs start at the invalid markers and are assigned from outside. InstID is the value
    /// removal requests send.
    /// </summary>
    ulong m_instID = CGlobalData.INVALID_INST_ID;
    public ulong InstID { get { return m_instID; } set { m_instID = value; } }

    ushort m_tmplID = CGlobalData.INVALID_TMPL_ID;
    public ushort StoneID { get { return m_tmplID; } set { m_tmplID = value; } }

    [SerializeField]
    public int EditorInstanceID;//保存旧的资源关联数据
    [SerializeField]
    public int EditorTemplateID;//保存旧的资源关联数据

    private CCreatureTmpl m_stoneTmpl;
    public CCreatureTmpl StoneTmpl { get { return m_stoneTmpl; } set { m_stoneTmpl = value; } }

    //破除矿石所需的工具
    private CItemTmpl m_brokeStoneTool;

    #endregion

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    #region API Function

    public void StartFSM()
    {
        // Looks the template up by StoneID. A null result leaves m_stoneTmpl null, which the menu
        // callback answers with an immediate removal request.
        m_stoneTmpl = CCreatureTable.Instance.GetTmpl(StoneID);
        if (m_stoneTmpl == null)
        {
            return;
        }
    }

    public void StopFSM()
    {

    }

    void OnClick()
    {
        if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
        {
            return;
        }
        //遮罩
        MbAutoTransparent[] tempAr = gameObject.GetComponentsInChildren<MbAutoTransparent>();
        // Any MbAutoTransparent anywhere below this object blocks the click.
        if (tempAr.Length > 0)
        {
            return;
        }

        //判断是否可达
        if(!MbSceneSystem.MInstance.IsObjectReachable(transform))
        {
            return ;
        }

        // The one-second punch plays while the menu opens after the 0.1 s delay in _DelayedClick.
        iTween.PunchScale(gameObject, new Vector3(0.1f, 0.12f, 0.1f), 1);
        StartCoroutine(_DelayedClick());
    }

    IEnumerator _DelayedClick()
    {
        yield return new WaitForSeconds(0.1f);
        var dialogObj = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CUI01Prefab.MUI_LobbySpringIcon);
        if (dialogObj != null)
        {
            MbMUILobbySpring clickOption = dialogObj.GetComponent<MbMUILobbySpring>();
            if (clickOption == null)
                yield return null;

            clickOption.OperateHandler = _cbOnBtnTreeOperation;

            //显示图标装配信息
            MbMUILobbySpring.CUIContent content = new MbMUILobbySpring.CUIContent();

            // Choice tag E_BROKENSTONE is the value _cbOnBtnTreeOperation tests.
            content.AddChoice((int)MbMUILobbySpring.EMenuType.E_BROKENSTONE, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_BROKENSTONE), "");

            clickOption.SetUIContent(content);

            MbUIManager.MInstance.ActiveUIPanel(dialogObj, true);
        }
    }

    public void OnBrokeStone()
    {

    }

    #endregion

    #region  Callbacks

    void _cbOnBtnTreeOperation(GameObject target, MbMUILobbySpring.EOperate eOperate, UnityEngine.Object param)
    {
        // Callbacks without a CCBParam are ignored, and only icon clicks tagged E_BROKENSTONE are handled.
        var tagParam = param as MbMUILobbySpring.CCBParam;
        if (object.ReferenceEquals(tagParam, null))
            return;

        switch (eOperate)
        {
            case MbMUILobbySpring.EOperate.EO_ICON_CLICK:
                {

                    if (tagParam.ChoiceTag == (int)MbMUILobbySpring.EMenuType.E_BROKENSTONE)
                    {
                        if (m_stoneTmpl == null)
                        {
                            // 对于编辑器生成出来的 Stone，server端不认识，直接删除
                            MbSceneSystem.MInstance.SendDelSceneObjToGW(InstID);

                            break;
                        }

                        // The tool template comes from the game config key and is cached after the
                        // first successful lookup. A failed lookup ends this click and is retried
                        // on the next one.
                        if (m_brokeStoneTool == null)
                        {
                            ushort toolID = (ushort)CSingleton<CGameConfig>.Instance.GetValueInt("tool_item_id/broke_stone");
                            Debug.Log(toolID);
                            m_brokeStoneTool = CItemTable.Instance.GetTmpl(toolID);
                        }

                        if (m_brokeStoneTool == null)
                        {
                            break;
                        }

                        // With none of the tool in the bag, a hint naming the tool and the stone
                        // is shown with no callback, so nothing is removed.
                        if (CSingleton<CPlayerManager>.Instance.MainPlayer.ItemBag.ItemNums.GetNum(m_brokeStoneTool.Index) == 0)
                        {
                            MbUIDialogBox.SDialogParam param1 = new MbUIDialogBox.SDialogParam();
                            param1.title = CLanguageManager.Get("loc_hint");
                            param1.msg = CLanguageManager.Get("loc_brokestone_failed", new String[] { m_brokeStoneTool.Name, StoneTmpl.Name.ToString() });
                            param1.btn1 = CLanguageManager.Get("loc_confirm");
                            param1.btn2 = CLanguageManager.Get("");

                            MbUIDialogBox.Dialog2.ShowDialog(param1, null);
                            break;
                        }

                        MbUIDialogBox.SDialogParam param2 = new MbUIDialogBox.SDialogParam();
                        param2.title = CLanguageManager.Get("loc_hint");
                        param2.msg = CLanguageManager.Get("loc_brokestone", new String[] { StoneTmpl.Name.ToString() });
                        param2.btn1 = CLanguageManager.Get("loc_confirm");
                        param2.btn2 = CLanguageManager.Get("loc_cancel");

                        // Only this path hands _cbOnChoiceBrokeStone to the dialog, and removal
                        // happens only when that callback reports true.
                        MbUIDialogBox.Dialog2.ShowDialog(param2, _cbOnChoiceBrokeStone);
                    }
                    break;
                }
        }
    }

    //当选择破除矿石时的回调
    void _cbOnChoiceBrokeStone(bool result)
    {
        if (result)
        {
            MbSceneSystem.MInstance.SendDelSceneObjToGW(InstID);
        }
    }
    #endregion
}
