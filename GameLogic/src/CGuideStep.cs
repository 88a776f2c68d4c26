/*
 * Runs one step of the guide. A CGuideStep is built from a step id, which loads its template, or
 * from an MbGuideStep object. Each action it offers (UI, drag, scene and screen hints, cutscenes,
 * NPC dialogs) sets IsRunning true and arranges a callback that sets it back to false when the
 * player finishes. Hint actions start delayed coroutines on MbGuideManager that attach hint
 * objects after Template.StepTmpl.DelayTime, and treat a target that has gone inactive by then as
 * finished. CGuideStepList keeps the steps in the order they are added.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogic;
using BrivaNex.Utility;
using USpeedUI;

public class CGuideStep
{    
    //是否正在指引
    private bool m_isGuideStepRunning = false;
    /// <summary>
    /// Window whose hints CheckFinished is waiting to add; cleared once they are added.
    /// </summary>
    private GameObject m_startWindow = null;

    public CGuideStep(ushort stepID)
    {
        // Only this constructor sets Template; the hint methods read Template.StepTmpl, so they
        // need a step built from an id.
        Template = TalriTia.Utility.CSingleton<CGuidestepTableEx>.Instance.GetTmplEx(stepID);
    }

    public CGuideStep(MbGuideStep guideStepObj)
    {
        GuideStepObj = guideStepObj;
    }

    public CGuidestepTmplEx Template { get; private set; }

    public MbGuideStep GuideStepObj { get; private set; }

    public bool IsRunning
    {
        get
        {
            return m_isGuideStepRunning;
        }
    }

    public void WaitForUIHintStepStart(GameObject window)
    {
        // Marks the step running at once; the hints themselves are added later by CheckFinished
        // once the window reports its data ready.
        m_startWindow = window;
        m_isGuideStepRunning = true;
    }

    //检查是否有引导步骤结束
    public void CheckFinished()
    {
        // Polled; it does nothing until the window is active in the hierarchy.
        if (m_startWindow != null && m_startWindow.activeInHierarchy)
        {
            MbSystemDataReady dataReady = m_startWindow.GetComponent<MbSystemDataReady>();
            if (dataReady != null)
            {
                if (dataReady.DataReady)
                {
                    List<GameObject> goList = new List<GameObject>();
                    string[] hints;
                    // HighLightPath lists child paths separated by ';', so two paths give two
                    // highlighted targets.
                    CTableHelper.SplitString<string>(Template.StepTmpl.HighLightPath, ';', out hints);
                    foreach (string path in hints)
                    {
                        GameObject guideObj = CObjectHelper.FindChildObjByPath(m_startWindow, path);
                        if (guideObj == null)
                        {
                            CDebugOut.LogError(string.Format("<指引步骤{0}> HighLightPath = {1} 没有找到", Template.StepTmpl.Index, path));
                            // A missing path aborts before any hint is added and keeps
                            // m_startWindow, so the next poll tries again.
                            return;
                        }
                        goList.Add(guideObj);
                    }
                    // IsCompulsive of 1 means every target must be finished; any other value lets
                    // the first finished target end the step.
                    AddUIHint(goList, true, Template.StepTmpl.IsCompulsive == 1 ? true : false);
                    // Clearing the window stops later polls from adding the same hints twice.
                    m_startWindow = null;
                }
            }
            else
            {
                // A window without MbSystemDataReady can never report readiness, so the step is
                // ended.
                m_isGuideStepRunning = false;
            }
        }
    }

    private GameObject m_currentCutScene = null;
    public bool PlayCutScene(ushort cutsceneID)
    {
        // Returns false, with the step not running, when the id has no template, the prefab fails
        // to load or it lacks MbCutSceneTrigger.
        CCutsceneTmpl tmpl = CCutsceneTable.Instance.GetTmpl(cutsceneID);
        if (tmpl == null)
        {
            return false;
        }
        GameObject goCutscene = UnityEngine.Resources.Load(tmpl.File) as GameObject;
        if (goCutscene == null)
        {
            CDebugOut.LogError(String.Format("PlayCutScene<{0}> can't get cutscene", cutsceneID));
            return false;
        }
        m_currentCutScene = GameObject.Instantiate(goCutscene) as GameObject;
        m_currentCutScene.SetActive(true);
        MbCutSceneTrigger cutsceneTrigger = m_currentCutScene.GetComponent<MbCutSceneTrigger>();
        if (cutsceneTrigger == null)
        {
            CDebugOut.LogError(String.Format("PlayCutScene<{0}> cutscene missing \"MbCutSceneTrigger\" component", cutsceneID));
            GameObject.Destroy(m_currentCutScene);
            m_currentCutScene = null;
            return false;
        }
        m_isGuideStepRunning = true;
        // The step stays running until the trigger calls _endPlayCutscene, which destroys the
        // instance.
        cutsceneTrigger.Trigger(_endPlayCutscene);
        return true;
    }

    private void _endPlayCutscene()
    {
        m_isGuideStepRunning = false;
        GameObject.Destroy(m_currentCutScene);
        m_currentCutScene = null;
    }

    /// <summary>
    /// Number of scene hints still open; each _onRemoveHint call takes one off.
    /// </summary>
    private int hintCount = 0;
    public void AddHint(List<GameObject> goList, MbHintGuideTarget.EHintType hintType)
    {
        foreach (GameObject go in goList)
        {
            MbHintGuideTarget guideTarget = go.AddComponent<MbHintGuideTarget>();
            guideTarget.CurHintType = hintType;
            guideTarget.OnHintFinish = _onRemoveHint;
            // Billboard offset 1.6f; the guide texture is set only when the billboard was created.
            MbBillboardObject billboard = MbBillboardObject.AddBillboardObject(go.transform, 1.6f);
            if (billboard != null)
            {
                billboard.TexturePath = CPrefabFile.MTX_GuideHint;
                billboard.SetMaterialTexture(billboard.TexturePath);
            }
        }

        // Set to the list size, so three targets need three finish callbacks before the step ends.
        hintCount = goList.Count;
        m_isGuideStepRunning = true;
    }

    private int m_uiUIGuideHintCount = 0;
    private List<GameObject> m_listUIGuideHintObj = null;

    private void _onRemoveHint(GameObject hintObj)
    {
        if (hintObj != null)
        {
            MbBillboardObject.RemoveBillboardObject(hintObj.transform);
        }
        hintCount--;
        if (hintCount <= 0)
        {
            m_isGuideStepRunning = false;
        }
    }

    public void AddUIHint(List<GameObject> guideObjList, bool autoHighlight, bool compulsive)
    {
        foreach (GameObject go in guideObjList)
        {
            MbUIHintGuideTarget guideHint = go.AddComponent<MbUIHintGuideTarget>();
            guideHint.CurGuideType = MbUIHintGuideTarget.EHintType.E_ONCLICK;
            guideHint.OnHintFinish = _onRemoveUIHint;
            // One delayed coroutine per target, run on MbGuideManager since this class is not a
            // component.
            MbGuideManager.MInstance.StartCoroutine(delayUIHint(Template.StepTmpl.DelayTime, autoHighlight, go));
        }
        if (compulsive)
        {
            m_uiUIGuideHintCount = guideObjList.Count;
        }
        else
        {
            // The caller's list is kept by reference and cleared in _onRemoveUIHint, so the caller
            // sees it emptied.
            m_listUIGuideHintObj = guideObjList;
        }
        
        m_isGuideStepRunning = true;
    }

    private IEnumerator delayUIHint(float delay, bool autoHighlight, GameObject target)
    {
        yield return new WaitForSeconds(delay);
        // Highlighting waits for the delay and skips targets that are gone or inactive.
        if (autoHighlight && target != null && target.activeInHierarchy)
        {
            NGUITools.AddMissingComponent<MbAutoHighlight>(target);
        }
        // The hint object follows 0.2 seconds later; a target gone by then counts as finished, so
        // the counter still drops.
        yield return new WaitForSeconds(0.2f);
        if (target != null && target.activeInHierarchy)
        {
            MbUIHintObject.AddGuideHintObjTo(target.transform, Template.StepTmpl.Rotation);
        }
        else
        {
            _onRemoveUIHint(target);
        }
    }

    private void _onRemoveUIHint(GameObject guideTarget)
    {
        // Non-compulsive: the first finish, from whichever target, clears hints and highlights
        // from all targets and ends the step; the argument is ignored.
        if (m_listUIGuideHintObj != null)
        {
            foreach (GameObject go in m_listUIGuideHintObj)
            {
                if (go != null)
                {
                    MbUIHintObject.RemoveGuideHintObjFrom(go.transform);
                    MbAutoHighlight autoHighlight = go.GetComponent<MbAutoHighlight>();
                    if (autoHighlight != null)
                    {
                        GameObject.DestroyImmediate(autoHighlight);
                    }
                }
            }
            m_listUIGuideHintObj.Clear();
            m_listUIGuideHintObj = null;
            m_isGuideStepRunning = false;
        }
        else
        {
            if (guideTarget != null)
            {
                MbUIHintObject.RemoveGuideHintObjFrom(guideTarget.transform);
                MbAutoHighlight autoHighlight = guideTarget.GetComponent<MbAutoHighlight>();
                if (autoHighlight != null)
                {
                    GameObject.DestroyImmediate(autoHighlight);
                }
            }
            // Compulsive: only this target is cleaned up, and the step ends when the counter
            // reaches zero.
            m_uiUIGuideHintCount--;
            if (m_uiUIGuideHintCount <= 0)
            {
                m_isGuideStepRunning = false;
            }
        }  
    }

    public void AddUIHintOnSceneObj(List<GameObject> guideObjList, Vector3 position)
    { 
        foreach(GameObject go in guideObjList)
        {
            // Each scene target gets a fresh child of the guide manager at the given world
            // position; the hint is drawn on that child, not on the target.
            GameObject responseObj = NGUITools.AddChild(MbGuideManager.MInstance.gameObject);
            if (responseObj == null)
            {
                return;
            }
            responseObj.transform.position = position;
            MbHintGuideTarget guideHint = go.AddComponent<MbHintGuideTarget>();
            guideHint.OnHintFinish = _onRemoveUIHintOnSceneObj;
            guideHint.CurHintType = MbHintGuideTarget.EHintType.E_ONCLICK;
            guideHint.Root = responseObj.transform;
            MbGuideManager.MInstance.StartCoroutine(delayUIHintOnSceneObj(Template.StepTmpl.DelayTime, go, guideHint.Root));
        }
        // Shares m_uiUIGuideHintCount with the compulsive UI hints; the step ends when it reaches
        // zero.
        m_uiUIGuideHintCount = guideObjList.Count;
        m_isGuideStepRunning = true;

    }

    private IEnumerator delayUIHintOnSceneObj(float delay, GameObject target, Transform root)
    {
        yield return new WaitForSeconds(delay);
        if (root != null && root.gameObject.activeInHierarchy)
        {
            MbUIHintObject.AddGuideHintObjTo(root, Template.StepTmpl.Rotation);
        }
        else
        {
            _onRemoveUIHintOnSceneObj(target);
        }
    }

    private void _onRemoveUIHintOnSceneObj(GameObject guideTarget)
    {
        if (guideTarget != null)
        {
            // The hint object lives on the Root child, so that child is what gets cleaned up and
            // destroyed.
            MbHintGuideTarget hintTarget = guideTarget.GetComponent<MbHintGuideTarget>();
            if (hintTarget != null && hintTarget.Root != null)
            {
                MbUIHintObject.RemoveGuideHintObjFrom(hintTarget.Root);
                GameObject.Destroy(hintTarget.Root.gameObject);
            }
        }
        m_uiUIGuideHintCount--;
        if (m_uiUIGuideHintCount <= 0)
        {
            m_isGuideStepRunning = false;
        }
    }

    public void AddUIHintOnScreen(GameObject screenObj, List<Vector3> viewportPoints)
    {
        // One component covers every point; its single finish callback destroys all response
        // objects and ends the step.
        MbScreenUIHintGuideTarget guideHint = screenObj.AddComponent<MbScreenUIHintGuideTarget>();
        guideHint.OnHintFinish = _onRemoveUIHintOnScreen;
        foreach(Vector3 point in viewportPoints)
        {
            GameObject responseObj = NGUITools.AddChild(screenObj);
            if (responseObj == null)
            {
                return;
            }
            // Viewport points run 0 to 1 on each axis and become world positions through the UI
            // camera, e.g. (0.5, 0.5) is the screen centre.
            responseObj.transform.position = UICamera.mainCamera.ViewportToWorldPoint(point);
            guideHint.ResponseObjects.Add(responseObj);
            MbGuideManager.MInstance.StartCoroutine(delayUIHintOnScreen(Template.StepTmpl.DelayTime, screenObj, responseObj.transform));            
        }
        m_isGuideStepRunning = true;
    }

    private IEnumerator delayUIHintOnScreen(float delay, GameObject target, Transform root)
    {
        yield return new WaitForSeconds(delay);
        if (root != null && root.gameObject.activeInHierarchy)
        {
            MbUIHintObject.AddGuideHintObjTo(root, Template.StepTmpl.Rotation);
        }
        else
        {
            // A single inactive root ends the whole screen hint, not just that point.
            _onRemoveUIHintOnScreen(target);
        }
    }

    private void _onRemoveUIHintOnScreen(GameObject guideTarget)
    {
        if (guideTarget != null)
        {
            MbScreenUIHintGuideTarget hintTarget = guideTarget.GetComponent<MbScreenUIHintGuideTarget>();
            if (hintTarget != null)
            {
                foreach (GameObject go in hintTarget.ResponseObjects)
                {
                    MbUIHintObject.RemoveGuideHintObjFrom(go.transform);
                    GameObject.Destroy(go);
                }
            }
        }
        m_isGuideStepRunning = false;
    }

    public void AddUIDragHint(GameObject startObj, GameObject endObj, bool autoHighlight)
    {
        if (startObj == null || endObj == null)
        {
            return;
        }
        MbUIHintGuideTarget guideHint = endObj.AddComponent<MbUIHintGuideTarget>();
        guideHint.CurGuideType = MbUIHintGuideTarget.EHintType.E_ONDRAG;
        guideHint.StartObj = startObj;
        // The drag hint component sits on the end object with the start object attached; its
        // OnGuideDragOver ends the step.
        guideHint.OnGuideDragOver = _onRemoveUIDragHint;

        MbGuideManager.MInstance.StartCoroutine(delayUIDragHint(Template.StepTmpl.DelayTime, autoHighlight, startObj, endObj));
        m_isGuideStepRunning = true;
    }

    private GameObject dragPanelCache = null;
    private IEnumerator delayUIDragHint(float delay, bool autoHighLight, GameObject startObj, GameObject endObj)
    {
        yield return new WaitForSeconds(delay);
        if (autoHighLight)
        {
            if (startObj != null && startObj.activeInHierarchy)
            {
                NGUITools.AddMissingComponent<MbAutoHighlight>(startObj);
            }
            if (endObj != null && endObj.activeInHierarchy)
            {
                NGUITools.AddMissingComponent<MbAutoHighlight>(endObj);
            }
            // The PanelDragScreen child of the 2D UI root is looked up once and cached across
            // calls.
            if (dragPanelCache == null)
            {
                dragPanelCache = CObjectHelper.FindChildObj(MbUIManager.MInstance.UIRoot2D, "PanelDragScreen");
            }
            if (dragPanelCache != null)
            {
                NGUITools.AddMissingComponent<MbAutoHighlight>(dragPanelCache);
            }
        }
        yield return new WaitForSeconds(0.2f);
        // Draws the drag hint on the end object toward the start; if either object is gone or the
        // end is inactive, the hint counts as finished instead.
        if (endObj != null && startObj != null && endObj.gameObject.activeInHierarchy)
        {
            MbUIHintObject.AddGuideDragHintObjTo(endObj.transform, startObj.transform);
        }
        else
        {
            _onRemoveUIDragHint(startObj, endObj);
        }
    }

    private void _onRemoveUIDragHint(GameObject startObj, GameObject endObj)
    {
        // Removes every highlight the coroutine could have added; the hint object was attached
        // only to the end object.
        if (dragPanelCache != null)
        {
            MbAutoHighlight dragHL = dragPanelCache.GetComponent<MbAutoHighlight>();
            if (dragHL != null)
            {
                GameObject.DestroyImmediate(dragHL);
            }
        }
        if (endObj != null)
        {
            MbUIHintObject.RemoveGuideHintObjFrom(endObj.transform);
            MbAutoHighlight endHL = endObj.GetComponent<MbAutoHighlight>();
            if (endHL != null)
            {
                GameObject.DestroyImmediate(endHL);
            }
        }
        if (startObj != null)
        {
            MbAutoHighlight startHL = startObj.GetComponent<MbAutoHighlight>();
            if (startHL != null)
            {
                GameObject.DestroyImmediate(startHL);
            }
        }

        m_isGuideStepRunning = false;
    }

    public bool CreateNpc(ushort npcTmplID, string SpawnPosition)
    {
        // Returns false only when the named spawn point is unknown.
        Transform spawnTrans = MbSceneSystem.MInstance.GetSpawnPosition(SpawnPosition);
        if (spawnTrans == null)
        {
            return false;
        }
        MbSceneSystem.MInstance.AddNonPlayer(npcTmplID, spawnTrans);
        return true;
    }

    public bool FindNCreateNpc(ushort npcTmplID, string SpawnPosition)
    {
        Transform spawnTrans = MbSceneSystem.MInstance.GetSpawnPosition(SpawnPosition);
        if (spawnTrans == null)
        {
            return false;
        }
        // Existing NPCs of this template are all moved to the spawn point instead of adding
        // another; one is spawned only when none exists.
        List<GameObject> npcObjs = MbSceneSystem.MInstance.FindNonplayerGoByTmplID(npcTmplID);
        if (npcObjs.Count > 0)
        {
            foreach (GameObject npcObj in npcObjs)
            {
                npcObj.transform.position = spawnTrans.position;
                npcObj.transform.rotation = spawnTrans.rotation;
            }
            return true;
        }
        MbSceneSystem.MInstance.AddNonPlayer(npcTmplID, spawnTrans);
        return true;
    }

    private ushort m_curDialogID = 0;
    public bool OpenNpcDialog(ushort dialogID, string strNpcTmplID)
    {
        // The NPC template id arrives as text; Convert.ToUInt16 throws on text that is not a
        // number in range.
        ushort npcTmplID = Convert.ToUInt16(strNpcTmplID);
        List<GameObject> npcObjs = MbSceneSystem.MInstance.FindNonplayerGoByTmplID(npcTmplID);
        if (npcObjs.Count <= 0)
        {
            CDebugOut.LogError("<OpenNpcDialog> npc = " + npcTmplID);
            return false;
        }
        // Only the first NPC of that template talks; one without MbNpcBase gives true without
        // starting the step.
        MbNpcBase npcTarget = npcObjs[0].GetComponent<MbNpcBase>();
        if (npcTarget != null)
        {
            CNpcTmpl npcTmpl = CNpcTable.Instance.GetTmpl(npcTmplID);
            CNpcdialogTmpl dialogTmpl = CNpcdialogTable.Instance.GetTmpl(dialogID);
            if (npcTmpl == null || dialogTmpl == null)
            {
                CDebugOut.LogError("<OpenNpcDialog> npc=" + npcTmplID + ", dialog=" + dialogID);
                return false;
            }
            if (!npcTarget.StartTalk(dialogTmpl, _onNpcDialogFinish))
            {
                return false;
            }
            m_curDialogID = dialogID;
            m_isGuideStepRunning = true;
        }
        return true;
    }

    private void _onNpcDialogFinish(ushort dialogID)
    {
        // Only the finish of the dialog this step opened ends it; the id is then reset to 0.
        if (m_curDialogID == dialogID)
        {
            m_isGuideStepRunning = false;
            m_curDialogID = 0;
        }
    }
}

/// <summary>
/// Ordered collection of guide steps, built from step ids or from MbGuideStep objects; StepList
/// exposes the list itself.
/// </summary>
public class CGuideStepList
{
    private List<CGuideStep> m_stepList = new List<CGuideStep>();

    public List<CGuideStep> StepList
    {
        get
        {
            return m_stepList;
        }
    }

    public void AddStep(ushort stepID)
    {
        CGuideStep guideStep = new CGuideStep(stepID);
        m_stepList.Add(guideStep);
    }

    public void AddStep(MbGuideStep guideStepObj)
    {
        CGuideStep guideStep = new CGuideStep(guideStepObj);
        m_stepList.Add(guideStep);
    }
}
