/*
 * Drives one plant placed on a planet: it ticks a growth state machine with wall-clock deltas,
 * builds and removes fruit models under the plant's dummy nodes, and opens a click menu for
 * harvesting, watering, chopping and a local speed-up. StartFSM must run first, because Update,
 * HarvestFruits and the timed menu entries act only once the state machine exists. Harvesting and
 * chopping only send requests through the scene system; OnHarvestFruits applies harvest rewards
 * locally. The fruit helpers walk a fixed hierarchy: the first child, its FruitRoot child (or the
 * first child itself), then children whose names contain Dummy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using TalriTia.Utility;
using U3D_Render;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using BrivaNex.UDQuest;
using GameLogic;


public class MbPlant : MonoBehaviour
{
    private ulong m_instID = CGlobalData.INVALID_INST_ID; //此物体唯一ID
    private ushort m_tmplID = CGlobalData.INVALID_TMPL_ID; //对应的模板ID
    private string m_currentModelFile = string.Empty;
    /// <summary>
    /// A negative value means no timestamp yet, so Update starts with a zero delta instead of one
    /// measured from an unrelated time.
    /// </summary>
    private float m_fLastUpdateTime = -1.0F;

    private GameLogic.CCreatureTmpl m_plantTmpl;
    private CItemTmpl m_chopTreeTool;
    /// <summary>
    /// Set by InitFruits and cleared by ReclycleFruits, so fruits are built at most once between
    /// recycles.
    /// </summary>
    private bool m_bInitFruits = false;
    /// <summary>
    /// Holds the single scene object tagged as terrain. It stays null when zero or several such
    /// objects exist, and FallenFruits then uses the planet terrain combiner instead.
    /// </summary>
    private GameObject terrainObj = null;
    private GameObject[] terrainObjList = null;
    private MbPlanetTerrainCombine m_terrainInfo = null;
    private CPlanetEntity m_entityData = null;

    /// <summary>
    /// Name of the child under the model root that holds the fruit dummies.
    /// </summary>
    static public readonly string FruitRootString = "FruitRoot";

    public ulong InstID { get { return m_instID; } set { m_instID = value; } }
    public ushort PlantID { get { return m_tmplID; } set { m_tmplID = value; } }
    public GameLogic.CCreatureTmpl PlantTmpl { get { return m_plantTmpl; } set { m_plantTmpl = value; } }

    // For editor version
    [SerializeField]
    public int EditorInstanceID;
    [SerializeField]
    public int EditorTemplateID;

    // AI相关
    private CAIPlant m_aiTree;

    void Start()
    {
        terrainObjList = GameObject.FindGameObjectsWithTag(CTagDefine.TAG_Terrain);
        if (terrainObjList.Length == 1)
        {
            terrainObj = terrainObjList[0];
        }

        // Taken from the lobby's outer sphere object; this is the fallback collider for dropping
        // fruits.
        m_terrainInfo = MbLobbyConfig.MInstance.m_ObjSphereOut.GetComponent<MbPlanetTerrainCombine>();

        // Unity runs OnEnable before Start, so this discards the timestamp taken there. The first
        // Update then records the current time and ticks the state machine with a zero delta.
        m_fLastUpdateTime = -1.0F;

        // Hooks every direct child that has a collider to this OnClick through MbChildClick.
        _addChildClick();
    }

    void OnEnable()
    {
        //打开渲染，临时
        ParticleSystem[] particleSystems = this.gameObject.GetComponentsInChildren<ParticleSystem>(true);
        // The search includes inactive children, so particle objects under inactive parents are
        // switched on as well.
        foreach (ParticleSystem p in particleSystems)
        {
            if (!p.gameObject.activeInHierarchy)
            {
                p.gameObject.SetActive(true);
            }
        }

        // Timing starts from now only if no time was recorded yet; an existing timestamp is kept
        // across re-enables.
        if (m_fLastUpdateTime < 0.0F)
        {
            m_fLastUpdateTime = Time.realtimeSinceStartup;
        }
    }

    void Update()
    {
        // Nothing ticks until StartFSM has created the state machine, and StopFSM stops ticking by
        // dropping the reference.
        if (m_aiTree != null)
        {
            //这里手动控帧。update里用的deltatime值总小于固定帧间隔，为了详细分析时间，手动改为使用时间戳计算出的间隔
            float fCurTime = Time.realtimeSinceStartup;
            if (m_fLastUpdateTime < 0.0F)
            {
                m_fLastUpdateTime = fCurTime;
            }
            // Example: a previous stamp of 10.00 s and a current time of 10.05 s give a delta of
            // 0.05 s. The stamp then moves to 10.05 for the next frame.
            float deltaTime = fCurTime - m_fLastUpdateTime;
            m_fLastUpdateTime = fCurTime;

            m_aiTree.update(deltaTime);
        }
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        // When the plant goes away, its fruit models are handed to the resource manager's
        // DestroyModel.
        ReclycleFruits();
    }

    void OnClick()
    {            
        // Clicks are ignored during construction, on compound objects (any child with
        // MbAutoTransparent), and when the scene system reports the plant out of reach.
        if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
        {
            return;
        }

        //组合物体暂时不允许进入编辑。
        MbAutoTransparent[] collisonObjs = this.gameObject.GetComponentsInChildren<MbAutoTransparent>();
        if (collisonObjs.Length > 0)
        {
            return;
        }

        if (!MbSceneSystem.MInstance.IsObjectReachable(this.transform))
        {
            return;
        }

        Debug.Log("InstID:  " + InstID);

        // The punch-scale feedback starts at once, and the menu appears after the short delay in
        // _DelayedClick.
        iTween.PunchScale(this.gameObject, new Vector3(0.1f, 0.12f, 0.1f), 1.0f);
        StartCoroutine(_DelayedClick());
    }

    //===造树逻辑
    public void StartFSM(DateTime startTime, int havestCnt)
    {
        // Sets up growth from the given start time and harvest count. Scene data is looked up once
        // and kept, and it later feeds the cooldown time shown in the menu.
        if (m_entityData == null)
        {
            m_entityData = CSceneSystem.Instance.FindPlanetObjectInScene(InstID);
        }

        //开始生长
        m_plantTmpl = CCreatureTable.Instance.GetTmpl(PlantID);
        // With no template for PlantID the method returns before touching the state machine or the
        // model file name.
        if (m_plantTmpl == null)
        {
            CDebugOut.LogWarning("<Plant AI> 无法启动FSM State: 获取不到植物信息: " + PlantID);
            return;
        }

        //记录下当前Model文件名，从模板表取得的初始模型文件名
        m_currentModelFile = m_plantTmpl.ModelFile;

        //有生长时间才启动FSM
        if (m_plantTmpl.MatureTime > 0 || m_plantTmpl.GrownTime > 0)
        {
            // An existing state machine is reused and given the new parameters, so a repeated call
            // does not create a second one.
            if (m_aiTree == null)
            {
                m_aiTree = new CAIPlant();
            }

            if (m_aiTree != null)
            {
                m_aiTree.Owner = this.gameObject;
                m_aiTree.FSMStateProcessParam.PlantTmpl = m_plantTmpl;
                m_aiTree.FSMStateProcessParam.StartTime = startTime;
                m_aiTree.FSMStateProcessParam.HavestCnt = havestCnt;

                m_aiTree.setFSMStates();
            }
        }
    }

    public void StopFSM()
    {
        // Dropping the reference halts ticking in Update and makes HarvestFruits return false;
        // fruits already shown stay in place.
        if (m_aiTree != null)
        {
            m_aiTree = null;
        }
    }
    //===造树逻辑结束

    public void ChangeModel(string modelFile)
    {
        // The comparison ignores case, so a name that differs only in letter case counts as the
        // current model and no swap happens.
        if (String.Equals(modelFile, m_currentModelFile, StringComparison.CurrentCultureIgnoreCase))
        {
            return;
        }

        // On success the new file name is recorded and click hooks are re-added, because the
        // swapped model brings new children. On failure the old name stays.
        if (MbSceneSystem.MInstance.ChangeModelForPlanetObject(this.InstID, this.gameObject, modelFile, (CEntityEnum.ECreatureCate)this.PlantTmpl.Category))
        {
            m_currentModelFile = modelFile;

            _addChildClick();
        }
    }

    public void InitFruits()
    {
        // InitFruits needs the template to get the fruit model file. The flag check keeps a second
        // call from adding another fruit to each dummy.
        if (m_plantTmpl == null)
        {
            return;
        }
       
        if (m_bInitFruits)
        {
            return;
        }

        _travelFruitsParent((Transform fruitParent) =>
            {
                // One fruit model goes under each Dummy node, reset to the dummy's local origin,
                // rotation and unit scale. A failed load skips only that dummy.
                Transform oneFruit = (MbResourceManager.Instance.InstantiateModel(m_plantTmpl.FruitFile));
                if (oneFruit == null)
                {
                    return;
                }
                oneFruit.transform.parent = fruitParent;
                oneFruit.transform.localPosition = Vector3.zero;
                oneFruit.transform.localRotation = Quaternion.identity;
                oneFruit.transform.localScale = Vector3.one;
            }
        );

        // The flag is set even if some or all loads failed, so missing fruits are not retried
        // until ReclycleFruits clears it.
        m_bInitFruits = true;
    }

    delegate void CbTravelFruitHandler(GameObject fruitObj);
    public void FallenFruits()
    {
        // Drops each fruit by casting a ray from it toward the world origin, up to 15 units, and
        // moving it to the hit point. A fruit with no hit in that range stays where it is.
        _travelFruits((GameObject fruitObj) =>
            {
                if (fruitObj == null)
                {
                    return;
                }

                Vector3 normal = Vector3.zero - fruitObj.transform.position;
                // The tagged terrain is used only when exactly one was found in Start; otherwise
                // the planet terrain combiner is tried.
                if (terrainObj != null)
                {
                    MbTerrainInteractor terrainCollider = terrainObj.GetComponent<MbTerrainInteractor>();
                    Ray rayTmp = new Ray(fruitObj.transform.position, normal.normalized);
                    RaycastHit hitInfo = default(RaycastHit);
                    if (terrainCollider.Collide(rayTmp, out hitInfo, 15.0F))
                    {
                        fruitObj.transform.position = hitInfo.point;
                    }
                }
                else if (m_terrainInfo != null)
                {
                    Ray rayTmp = new Ray(fruitObj.transform.position, normal.normalized);
                    RaycastHit hitInfo = default(RaycastHit);
                    if (m_terrainInfo.Collide(rayTmp, out hitInfo, 15.0F))
                    {
                        fruitObj.transform.position = hitInfo.point;
                    }
                }
            }

        );
    }

    public bool HarvestFruits()
    { 
        // Returns true only when the state machine exists and reports fruits ready, and even then
        // it only sends the harvest request. Items and experience are granted in OnHarvestFruits.
        if (m_aiTree == null)
        {
            return false;
        }

        if (m_aiTree.CanHarvestFruits())
        {
            //Send to GW. Delayed delta time
            MbSceneSystem.MInstance.SendHarvestSceneObjToGW(this.InstID);
            return true;
        }

        return false;
    }

    public void OnHarvestFruits()
    {
        // Rewards apply only if the item system accepts the output. If it fails, nothing is
        // recorded in the state machine, no events go out and no message is sent.
        if (CSingleton<CItemSystem>.Instance.AddItem(m_plantTmpl.OutputID, (int)m_plantTmpl.OutputNum) == true)
        {
            //记录
            m_aiTree.HarvestFruits();

            CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(m_plantTmpl.OutputID);
            // Experience items also grant experience per unit. Example: with OutputNum 3 and
            // Value1 10, the main player gets three gains of 10, each with its own event at the
            // plant's position, followed by one item event reporting 3.
            if (itemTmpl != null && itemTmpl.UseType == (int)CItemEnum.EItemUseType.IUT_EXP_GAIN)
            {
                for (int i = 0; i < m_plantTmpl.OutputNum; ++i)
                {
                    CSingleton<CEntitySystem>.Instance.AddPlayerExp(CSingleton<CPlayerManager>.Instance.MainPlayer, itemTmpl.Value1);

                    UserEvent.CEntityInfoChange customEvent = new UserEvent.CEntityInfoChange();
                    customEvent.m_type = UserEvent.CEntityInfoChange.EInfoType.E_EXP;
                    customEvent.m_numChange = itemTmpl.Value1;
                    customEvent.position = transform.position;
                    customEvent.isWorldPos = true;
                    CSessionEventManager.Instance.SendEvent(customEvent);
                }
            }

            UserEvent.CItemNumAdd addItemEvent = new UserEvent.CItemNumAdd();
            addItemEvent.m_itemID = m_plantTmpl.OutputID;
            addItemEvent.m_numChange = m_plantTmpl.OutputNum;
            addItemEvent.position = transform.position;
            addItemEvent.isWorldPos = true;
            CSessionEventManager.Instance.SendEvent(addItemEvent);

            // Other components on this object may react through Msg_OnHarvest; none is required to
            // exist.
            SendMessage("Msg_OnHarvest", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ReclycleFruits()
    {
        // Only plants and crops are treated as carrying fruits here. Other categories, and a
        // missing template, return without touching any children.
        if (PlantTmpl == null)
        {
            return;
        }

        CEntityEnum.ECreatureCate eCate = (CEntityEnum.ECreatureCate)PlantTmpl.Category;
        if ((eCate != CEntityEnum.ECreatureCate.E_PLANT) &&
            (eCate != CEntityEnum.ECreatureCate.E_CROP))
        {
            return;
        }

        // Each fruit under every Dummy node is handed to DestroyModel with no delay, skipped only
        // when the resource manager instance is gone.
        _travelFruits((GameObject fruitObj) =>
        {
            if (MbResourceManager.Instance != null)
            {
                MbResourceManager.Instance.DestroyModel(fruitObj.transform, 0.0F);
            }
        });
        // Cleared so that a later InitFruits builds a fresh set.
        m_bInitFruits = false;
    }

    public void OnChopTree()
    {
        // Chopping only clears the fruits here; this method does not remove the plant object
        // itself.
        ReclycleFruits();
    }

    IEnumerator _DelayedClick()
    {
        // The menu opens 0.1 seconds after the click, once the punch-scale has begun.
        yield return new WaitForSeconds(0.1f);
        GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CUI01Prefab.MUI_LobbySpringIcon);
        if (go != null)
        {
            MbMUILobbySpring clickOption = go.GetComponent<MbMUILobbySpring>();
            if (clickOption == null)
            {
                yield break;
            }
            clickOption.OperateHandler = _cbOnBtnTreeOperation;
            MbMUILobbySpring.CUIContent content = new MbMUILobbySpring.CUIContent();
            // With no state machine, neither harvest nor cooldown entries appear; only chop and
            // speed-up may be offered.
            if (m_aiTree != null)
            {
                if (m_aiTree.CanHarvestFruits())
                {
                    content.AddChoice(CChoiceTag.HARVEST,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_HARVEST),
                        string.Empty);
                }
                else
                {
                    string endTimeStr = string.Empty;
                    if (m_entityData != null)
                    {
                        // Remaining time is the sum of the three stage times, shortened for fruit
                        // trees after a harvest. Example: GrownTime 100, FruitTime 50 and
                        // MatureTime 30 give 180 s. An E_PLANT with harvestCnt 1 drops GrownTime,
                        // giving 80 s. An acceleration of 0.5 then puts the end 40 s after
                        // startTime.
                        float timeSpan = PlantTmpl.GrownTime + PlantTmpl.FruitTime + PlantTmpl.MatureTime;

                        //收获过至少一次且是果树时生长加速
                        if (PlantTmpl.Category == (byte)CEntityEnum.ECreatureCate.E_PLANT &&
                            m_entityData.harvestCnt > 0)
                        {
                            timeSpan = PlantTmpl.FruitTime + PlantTmpl.MatureTime;
                        }

                        if (m_aiTree != null)
                        {
                            timeSpan *= m_aiTree.FSMStateProcessParam.acceleration;
                        }

                        DateTime endTime = m_entityData.startTime.AddSeconds(timeSpan);
                        DateTime nowTime = CServerTime.Now();
                        // The end time is shown only while it is still in the future; otherwise
                        // the cooldown entry carries an empty string.
                        if (endTime > nowTime)
                        {
                            endTimeStr = CTimeUtil.ToTimeString(endTime);
                        }
                    }
                    content.AddChoice(CChoiceTag.HARVEST_COOLDOWN,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_HARVEST_COOLDOWN),
                        endTimeStr);

                    //只有正在生长阶段才可以浇水
                    content.AddChoice(CChoiceTag.WATERING,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_WATERING),
                        string.Empty);
                }
            }
            // Chopping is offered when there is no template or the template allows zero harvests,
            // so harvestable plants do not show it in this menu.
            if (PlantTmpl == null || PlantTmpl.HarvestCnt == 0)
            {
                content.AddChoice(CChoiceTag.CHOPDOWN,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_CHOPDOWN),
                        string.Empty);
            }
            // The speed-up entry appears only when not networking, and the handler checks the same
            // flag again.
            if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                content.AddChoice(CChoiceTag.GM_SPEEDUP,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_RAPIDFIN), string.Empty);
            }
            clickOption.SetUIContent(content);
            MbUIManager.MInstance.ActiveUIPanel(go, true);

            UserUIEvent.CUIWindowOpen guideEvent = new UserUIEvent.CUIWindowOpen();
            guideEvent.openType = CGuideEnum.EWindowOpenType.EWOT_HARVEST;
            CSessionEventManager.Instance.SendEvent(guideEvent);
        }
    }

    void _addChildClick()
    {
        // Only direct children are scanned. AddMissingComponent reuses an existing MbChildClick,
        // so re-running after a model change does not add duplicate components.
        int cnt = this.transform.childCount;
        for (int i = 0; i < cnt; ++i)
        {
            Transform childTrans = this.transform.GetChild(i);
            if (childTrans.collider != null)
            {
                MbChildClick childClick = NGUITools.AddMissingComponent<MbChildClick>(childTrans.gameObject);
                childClick.OnClickDele = this.OnClick;
            }
        }
    }

    delegate void CbTravelFruitParentHandler(Transform fruitParent);
    void _travelFruitsParent(CbTravelFruitParentHandler handler)
    {
        // With no child there is no model, so nothing is visited.
        if (this.gameObject.transform.childCount < 1)
        {
            return;
        }

        //fruits root
        Transform rootObj = this.gameObject.transform.GetChild(0).FindChild(FruitRootString);
        // A model without FruitRoot falls back to its first child after a warning, so dummies
        // placed directly under the model are still found.
        if (rootObj == null)
        {
            CDebugOut.LogWarning(string.Format("Plant doesn't contain Child \"{0}\"", FruitRootString));
            rootObj = this.gameObject.transform.GetChild(0);
        }

        //fruits
        if (rootObj.childCount > 0)
        {
            for (int i = 0; i < rootObj.childCount; ++i)
            {
                Transform fruitTrans = rootObj.GetChild(i);
                // Only children whose names contain Dummy are fruit anchors. The handler receives
                // the anchor itself, whereas _travelFruits receives the anchor's children.
                if (fruitTrans.name.Contains("Dummy"))
                {
                    handler(fruitTrans);
                }
            }
        }
    }

    void _travelFruits(CbTravelFruitHandler handler)
    {
        if (this.gameObject.transform.childCount < 1)
        {
            return;
        }

        //fruits root
        Transform rootObj = this.gameObject.transform.GetChild(0).FindChild(FruitRootString);
        if (rootObj == null)
        {
            CDebugOut.LogWarning(string.Format("Plant doesn't contain Child \"{0}\"", FruitRootString));
            rootObj = this.gameObject.transform.GetChild(0);
        }

        //fruits
        if (rootObj.childCount > 0)
        {
            for (int i = 0; i < rootObj.childCount; ++i)
            {
                Transform fruitDummyTrans = rootObj.GetChild(i);
                if (fruitDummyTrans.name.Contains("Dummy"))
                {
                    // Every child of each anchor is passed on, so this visits the fruit models
                    // placed by InitFruits and anything else parented there.
                    for (int j = 0; j < fruitDummyTrans.childCount; ++j)
                    {
                        handler(fruitDummyTrans.GetChild(j).gameObject);
                    }
                }
            }
        }
    }

    void _cbOnBtnTreeOperation(GameObject target, MbMUILobbySpring.EOperate eOperate, UnityEngine.Object param)
    {
        // Handles menu icon clicks. Harvest sends the harvest request, chop checks the template
        // and tool before asking for confirmation, and speed-up shrinks the acceleration factor.
        MbMUILobbySpring.CCBParam choice = (MbMUILobbySpring.CCBParam)param;
        if (object.ReferenceEquals(choice, null))
        {
            return;
        }
        switch (eOperate)
        {
            case MbMUILobbySpring.EOperate.EO_ICON_CLICK:
                {
                    if (choice.ChoiceTag == CChoiceTag.HARVEST)
                    {
                        HarvestFruits();
                    }
                    else if (choice.ChoiceTag == CChoiceTag.CHOPDOWN)
                    {
                        if (m_plantTmpl == null)
                        {
                            //把没有模板，模型失败的souce点也砍掉
                            MbSceneSystem.MInstance.SendDelSceneObjToGW(this.InstID);
                        }
                        else
                        {
                            //砍伐树木，需要有斧子
                            bool lackTool = false;
                            // Only E_LS_TREE needs a tool. The tool template is looked up once
                            // from the tool_item_id/chop_tree config entry and cached, and the
                            // click is dropped if no such item exists.
                            if ((CEntityEnum.ECreatureCate)PlantTmpl.Category == CEntityEnum.ECreatureCate.E_LS_TREE)
                            {
                                if (m_chopTreeTool == null)
                                {
                                    ushort ItemID = (ushort)CSingleton<CGameConfig>.Instance.GetValueInt("tool_item_id/chop_tree");
                                    Debug.Log(ItemID);
                                    m_chopTreeTool = CItemTable.Instance.GetTmpl(ItemID);
                                }

                                if (m_chopTreeTool == null)
                                {
                                    return;
                                }

                                // The tool counts as missing when the main player's bag holds zero
                                // of it.
                                lackTool = (CPlayerManager.Instance.MainPlayer.ItemBag.ItemNums.GetNum(m_chopTreeTool.Index) == 0);
                            }

                            // Without the tool, the dialog only informs the player, naming the
                            // tool and plant, and has no callback. With the tool, confirming calls
                            // _cbOnChoiceChopTree.
                            if (lackTool)
                            {
                                MbUIDialogBox.SDialogParam dialog = new MbUIDialogBox.SDialogParam();
                                dialog.title = CLanguageManager.Get("loc_hint");
                                dialog.msg = CLanguageManager.Get("loc_choptree_failed", m_chopTreeTool.Name, m_plantTmpl.Name.ToString());
                                dialog.btn1 = CLanguageManager.Get("loc_confirm");
                                dialog.btn2 = CLanguageManager.Get(string.Empty);
                                MbUIDialogBox.Dialog2.ShowDialog(dialog, null);
                            }
                            else
                            {
                                MbUIDialogBox.SDialogParam dialog = new MbUIDialogBox.SDialogParam();
                                dialog.title = CLanguageManager.Get("loc_hint");
                                dialog.msg = CLanguageManager.Get("loc_choptree", m_plantTmpl.Name.ToString());
                                dialog.btn1 = CLanguageManager.Get("loc_confirm");
                                dialog.btn2 = CLanguageManager.Get("loc_cancel");
                                MbUIDialogBox.Dialog2.ShowDialog(dialog, _cbOnChoiceChopTree);
                            }
                        }
                    }
                    else if (choice.ChoiceTag == CChoiceTag.GM_SPEEDUP &&
                             !CSingleton<CGlobalConfig>.Instance.IsNetworking &&
                             m_aiTree != null)
                    {
                        // Each click lowers the factor by 0.1. Once it is below 0.1, another 0.01
                        // is taken in the same click, and a result below 0.001 is raised to 0.001.
                        // Example: 0.15 becomes 0.05, then 0.04; 0.105 becomes 0.005, then -0.005,
                        // then 0.001.
                        m_aiTree.FSMStateProcessParam.acceleration -= 0.1f;
                        if (m_aiTree.FSMStateProcessParam.acceleration < 0.1f)
                        {
                            m_aiTree.FSMStateProcessParam.acceleration -= 0.01f;
                            if ((m_aiTree.FSMStateProcessParam.acceleration < 0.01f) &&
                                (m_aiTree.FSMStateProcessParam.acceleration < 0.001f))
                            {
                                m_aiTree.FSMStateProcessParam.acceleration = 0.001f;
                            }
                        }
                    }                                 
                    break;
                }
        }
    }

    private void _cbOnChoiceChopTree(bool result)
    {
        // Only a confirmed dialog sends the delete request; cancelling does nothing.
        if (result == true)
        {
            //Send to GW. Delayed delta time
            MbSceneSystem.MInstance.SendDelSceneObjToGW(this.InstID);
        }
    }
}
