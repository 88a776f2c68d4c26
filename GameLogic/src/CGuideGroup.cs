/*
 * Runs one tutorial guide group: it builds an ordered sequence of step lists from a guide table
 * entry, then starts every step of the current list at once. Steps come either from step
 * components under a spawned prefab or from a step-ID string in the table. Each Update call checks
 * the current list, and once no step in it is running, _endGuideStep hides the mask, moves the
 * index on and starts the next list. Running past the last list hands the group ID to the guide
 * manager's FinishGuide, and OnGuideFinish clears the sequence. Nothing advances until
 * InitGuideGroup has set the index to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameLogic;
using BrivaNex;
using BrivaNex.Utility;

public class CGuideGroup
{
    /// <summary>
    /// Guide table ID of the running group, used in log messages and passed to FinishGuide;
    /// OnGuideFinish resets it to 0.
    /// </summary>
    ushort m_curGuideGroupIndex;
    /// <summary>
    /// Position of the running list in m_guideStepSequence. -1 means nothing has started; after the
    /// last list ends it equals the sequence count, so Update returns at once.
    /// </summary>
    int m_curGuideStepIndex = -1;
    /// <summary>
    /// Ordered stages of the guide. Each entry holds steps that start together, and the group moves
    /// to the next entry only when none of its steps is running.
    /// </summary>
    List<CGuideStepList> m_guideStepSequence = new List<CGuideStepList>();
    /// <summary>
    /// Instance spawned from the template's GuidePrefab; when that prefab path is used, its
    /// GuideStepRoot child supplies the step components.
    /// </summary>
    GameObject m_curGuideObj;
    /// <summary>
    /// Last highlight object, found by path in _startGuideStep, that carries a collider.
    /// </summary>
    GameObject addClickObj;

	public CGuideGroup() 
    {
	}

	/// <summary>
	/// True when the sequence is empty: before InitGuideGroup fills it, after OnGuideFinish clears
	/// it, or when the template produced no steps. Advancing past the last list leaves the sequence
	/// intact; only OnGuideFinish clears it here.
	/// </summary>
	public bool IsFinished
	{
		get
		{
			return this.m_guideStepSequence.Count == 0;
		}
	}

    /// <summary>
    /// Calls CheckFinished only on the first running step it meets, and the break means later
    /// running steps in the same list are not checked this call. With steps A and B both running,
    /// only A is checked and nothing advances; once neither is running, the list is done and the
    /// group advances.
    /// </summary>
    public void Update()
    {
        // Guards the index before use: it is -1 before init and equals the count once the last
        // list has ended.
        if ( m_curGuideStepIndex < 0 || m_curGuideStepIndex >= m_guideStepSequence.Count )
            return;

        bool allStopped = true;
        foreach ( var step in m_guideStepSequence[m_curGuideStepIndex].StepList )
        {
            if ( step.IsRunning )
            {
                step.CheckFinished();
                allStopped = false;
                break;
            }
        } 
        
        if ( allStopped )
        {
            _endGuideStep();
        }
    }

    /// <summary>
    /// A step counts as complete only when its template index appears in a list before the current
    /// one. Steps in the current list return false even if they have stopped, and with the index at
    /// -1 or 0 the loop never runs, so the result is false.
    /// </summary>
    public bool IsStepComplete( ushort stepID )
    {
        for ( int i = 0; i < this.m_curGuideStepIndex; ++i )
        {
            // The index can reach the sequence count after the final list ends, so this check
            // stops the loop from reading past the end.
            if ( i >= this.m_guideStepSequence.Count )
                break;
            foreach ( var step in this.m_guideStepSequence[i].StepList )
            {
                if ( step.Template.StepTmpl.Index == stepID )
                {
                    return true;
                }
            }   
        }
        return false;
    }

    /// <summary>
    /// Returns false if the table has no entry, the prefab fails to spawn, or GuideStepRoot is
    /// missing; by then m_curGuideGroupIndex, and the spawned object, are already set. The prefab
    /// wins when both prefab and step string are set. With neither set, it returns true without
    /// starting anything. The sequence is not cleared first, so a second call without OnGuideFinish
    /// appends to the old steps.
    /// </summary>
    public bool InitGuideGroup(ushort guideID)
    {
        var template = CGuideTable.Instance.GetTmpl(guideID);
        if ( template == null )
        {
            return false;
        }

        m_curGuideGroupIndex = guideID;
        CDebugOut.Log("指引开始： " + m_curGuideGroupIndex);

        if ( !string.IsNullOrEmpty( template.GuidePrefab ) )
        {
            var guideObj = MbUIManager.MInstance.SpawnUIObject( MbUIManager.MInstance.m_Obj2DUIRoot, template.GuidePrefab );
            if ( guideObj == null )
                return false;

            m_curGuideObj = guideObj;
            // The prefab must contain a child named GuideStepRoot; the step components are
            // collected from beneath it.
            var stepRoot = m_curGuideObj.transform.FindChild( "GuideStepRoot" );
            if ( stepRoot == null )
                return false;

            // Components come back in hierarchy order, and that order becomes the order in which
            // the steps run.
            var mbGuideStepList = stepRoot.gameObject.GetComponentsInChildren<MbGuideStep>();

            _createGuideSteps( mbGuideStepList );
            // If no step components were found, _startGuideStep sees an out-of-range index and
            // finishes the group straight away.
            m_curGuideStepIndex = 0;
            this._startGuideStep();
        }
        else if ( !string.IsNullOrEmpty( template.GuideStepString ) )
        {
            string[] stepIndexListStr;
            // ';' separates sequential stages and '-' separates parallel step IDs inside a stage,
            // so "3-4;5" yields a list holding steps 3 and 4, then a list holding step 5.
            CTableHelper.SplitString( template.GuideStepString, ';', out stepIndexListStr );
            _createGuideSteps( stepIndexListStr );
            m_curGuideStepIndex = 0;
            this._startGuideStep();
        }

        return true;
    }

    /// <summary>
    /// Resets the group so that IsFinished becomes true; the spawned guide object in m_curGuideObj
    /// is left as it is.
    /// </summary>
    public void OnGuideFinish()
    {
        CDebugOut.Log("指引结束： " + m_curGuideGroupIndex );
        m_guideStepSequence.Clear();    
        m_curGuideStepIndex = -1;
        m_curGuideGroupIndex = 0;
    }

    /// <summary>
    /// Reached from _startGuideStep when the index has run off the end of the sequence.
    /// </summary>
    void _onGuideGroupFinish()
    {
        MbGuideManager.MInstance.FinishGuide( m_curGuideGroupIndex );
    }

    /// <summary>
    /// Each ';' segment becomes one list whose steps run in parallel; segments that split to
    /// nothing add no list.
    /// </summary>
    void _createGuideSteps( string[] stepIndexList )
    {
        foreach ( var stepID in stepIndexList )
        {
            ushort[] stepIDlist;
            CTableHelper.SplitString( stepID, '-', out stepIDlist );

            // A segment whose split yields null is skipped, so the following stages move up one
            // place in the sequence.
            if ( stepIDlist == null )
                continue;

            if ( stepIDlist.Length > 0 )
            {
                CGuideStepList stepList = new CGuideStepList();

                foreach ( var parallelStepID in stepIDlist )
                {
                    stepList.AddStep( parallelStepID );
                }

                m_guideStepSequence.Add( stepList );
            }
        }
    }

    /// <summary>
    /// Each component gets its own single-step list, so prefab-based steps run strictly one after
    /// another.
    /// </summary>
    void _createGuideSteps( MbGuideStep[] mbGuideStepList )
    {
        foreach ( var guideStep in mbGuideStepList )
        {
            CGuideStepList stepList = new CGuideStepList();
            stepList.AddStep(guideStep);
            m_guideStepSequence.Add(stepList);
        }
    }

    /// <summary>
    /// An out-of-range index ends the group instead of starting steps. An empty list starts
    /// nothing, so the next Update sees nothing running and advances.
    /// </summary>
    void _startGuideStep()
    {
        if ( m_curGuideStepIndex >= m_guideStepSequence.Count || m_curGuideStepIndex < 0 )
        {
            _onGuideGroupFinish();
            return;
        }

        CDebugOut.Log("指引顺序开始： " + m_curGuideGroupIndex + ", index: " + m_curGuideStepIndex );
        var stepList = this.m_guideStepSequence[m_curGuideStepIndex];
        for ( int i = 0; i < stepList.StepList.Count; ++i )
        {
            var step = stepList.StepList[i];
            _startGuideStep( step );
        } 
    }

    /// <summary>
    /// The mask is hidden before advancing, because UI-hint steps turn it on and the next step
    /// decides for itself whether it needs it. Called from Update and _onClickNext.
    /// </summary>
    void _endGuideStep()
    {
        MbGuideManager.MInstance.SetMaskVisible(false);
        CDebugOut.Log("指引顺序结束：  " + m_curGuideGroupIndex + ", index: " + m_curGuideStepIndex );
        m_curGuideStepIndex++;
        _startGuideStep();
    }

    /// <summary>
    /// Prefab-based steps only have their highlight object resolved by path here. Table steps
    /// dispatch on their type. Any early return inside the switch abandons the remaining targets of
    /// that step.
    /// </summary>
    void _startGuideStep( CGuideStep step )
    {
        if ( step.GuideStepObj != null )
        {
            var guideStep = step.GuideStepObj;
            // GameObject.Find searches only active objects, so a highlight target that is inactive
            // at this moment stays unresolved.
            var clickObj = GameObject.Find( guideStep.HighLightPath );
            if ( clickObj != null )
            {
                guideStep.HighLightObj = clickObj;
                if ( clickObj.collider )
                {
                    addClickObj = clickObj;
                }
            }
            return;
        }

        if ( step.Template == null )
            return;

        CDebugOut.Log("指引步骤开始： " + m_curGuideGroupIndex + ", step: " + step.Template.StepTmpl.Index );

        // The numeric type from the table is cast to the enum; values with no case fall to default
        // and start nothing.
        switch ( (CGuideEnum.EGuideStepType)step.Template.StepTmpl.Type )
        {
            case CGuideEnum.EGuideStepType.E_CUTSCENE:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                // A cutscene uses only the first target's ID; any further targets are ignored.
                var targetID = step.Template.TargetTypeIDList[0].TargetID;
                step.PlayCutScene( targetID );
            }
            break;
        case CGuideEnum.EGuideStepType.E_ADDUIHINT:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                foreach ( var targetTypeID in step.Template.TargetTypeIDList )
                {
                    if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_PLAYER )
                    {
                        var player = CPlayerManager.Instance.MainPlayer;
                        if (player == null || player.gameObject == null )
                            return;
                        // Places the hint 0.7 units above the player along its up axis, projects
                        // that point to screen space, then maps it into the UI camera's world
                        // space; z is cleared so the UI camera maps the point at zero depth.
                        var worldPos = player.gameObject.transform.position + player.gameObject.transform.up * 0.7f;
                        var uihintPos = Camera.main.WorldToScreenPoint(worldPos);    
                        uihintPos.z = 0;
                        
                        var uihintPosInUIRoot = UICamera.mainCamera.ScreenToWorldPoint( uihintPos );
                        step.AddUIHintOnSceneObj( new List<GameObject>(){ player.gameObject }, uihintPosInUIRoot );
                    }
                    else if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_UI )
                    {
                        GameObject uiObj = null;
                        List<GameObject> uiObjList = new List<GameObject>();
                        // For UI targets, TargetID 0 searches under the active top panel and 1
                        // under the 2D UI root; any other ID leaves the list empty and the step
                        // returns.
                        if ( targetTypeID.TargetID == 0 )
                        {
                            var topUIPanel = MbUIManager.MInstance.FindActiveTopUIPanel();
                            if ( topUIPanel == null )
                            {
                                CDebugOut.LogError( string.Format( "<指引步骤{0}> 没找到当前激活窗口", step.Template.StepTmpl.Index ));
                                return;
                            }

                            var dataReady = topUIPanel.GetComponent<MbSystemDataReady>();
                            // When the panel reports its data not yet ready, the mask is shown and
                            // the step defers to WaitForUIHintStepStart. uiObjList stays empty, so
                            // the count check below returns without adding a hint.
                            if ( dataReady != null && !dataReady.DataReady )
                            {
                                MbGuideManager.MInstance.SetMaskVisible(true);
                                step.WaitForUIHintStepStart( topUIPanel );
                            }
                            else
                            {

                                string[] highLightPathList;
                                // HighLightPath may hold several ';'-separated paths, and all of
                                // them are highlighted together.
                                CTableHelper.SplitString( step.Template.StepTmpl.HighLightPath, ';', out highLightPathList );
                                foreach ( var highLightPath in highLightPathList )
                                {
                                    uiObj = CObjectHelper.FindChildObjByPath( topUIPanel, highLightPath );
                                    if ( uiObj == null )
                                    {
                                        CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到",step.Template.StepTmpl.Index, highLightPath ) );
                                        // A single missing path aborts the whole step, so none of
                                        // the paths are highlighted.
                                        return;
                                    }
                                    uiObjList.Add(uiObj);
                                }
                            }
                        }
                        else if ( targetTypeID.TargetID == 1 )
                        {
                            string[] highLightPathList;
                            CTableHelper.SplitString( step.Template.StepTmpl.HighLightPath, ';', out highLightPathList );
                            foreach ( var highLightPath in highLightPathList )
                            {
                                uiObj = CObjectHelper.FindChildObjByPath( MbUIManager.MInstance.UIRoot2D, highLightPath );
                                if ( uiObj == null )
                                {
                                    CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到",step.Template.StepTmpl.Index, highLightPath ) );
                                    return;
                                }
                                uiObjList.Add(uiObj);
                            }
                        }

                        if ( uiObjList.Count == 0 )
                            return;

                        MbGuideManager.MInstance.SetMaskVisible(true);
                        // Only an IsCompulsive value of 1 makes the hint compulsive; any other
                        // value passes false.
                        step.AddUIHint( uiObjList, true, step.Template.StepTmpl.IsCompulsive == 1 ? true : false );    

                    }
                    else if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_SCREEN )
                    {
                        // Screen hints hide the mask, yet they still need MaskPanel as the parent
                        // for the hint.
                        MbGuideManager.MInstance.SetMaskVisible(false);
                        if ( MbGuideManager.MInstance.MaskPanel == null )
                            return;

                        var positionList = new List<Vector3>();
                        // For screen hints, HighLightPath holds coordinates as "x-y;x-y". For
                        // example, "100-200;300-50" gives (100,200,0) and (300,50,0), and entries
                        // that do not split into exactly two parts are skipped.
                        var posList = step.Template.StepTmpl.HighLightPath;
                        string[] posStrList;
                        CTableHelper.SplitString( posList, ';', out posStrList );
                        foreach ( var posStr in posStrList )
                        {
                            string[] posxy;
                            CTableHelper.SplitString( posStr, '-', out posxy );
                            if ( posxy.Length != 2 )
                                continue;

                            // Convert.ToSingle parses with the current culture and throws
                            // FormatException on text that is not a number.
                            float xpos = Convert.ToSingle( posxy[0] );
                            float ypos = Convert.ToSingle( posxy[1] );

                            positionList.Add( new Vector3(xpos,ypos) );
                        }

                        if ( positionList.Count == 0 )
                            return;
                        step.AddUIHintOnScreen( MbGuideManager.MInstance.MaskPanel, positionList );
                    }
                }
            }
            break;
        case CGuideEnum.EGuideStepType.E_ADDHINT:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                foreach ( var targetTypeID in step.Template.TargetTypeIDList )
                {
                    if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_CREATURE )
                    {
                        var creatureObjList = MbSceneSystem.MInstance.FindCreatureGoByTmplID( targetTypeID.TargetID );
                        if ( creatureObjList.Count == 0 )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> TargetID = {1} 没有找到", step.Template.StepTmpl.Index, targetTypeID.TargetID ) );
                            return;
                        }

                        // For creatures, the step's EndCondition number is cast straight to the
                        // hint type; NPCs and scene objects below always use click hints.
                        step.AddHint( creatureObjList, (MbHintGuideTarget.EHintType)step.Template.StepTmpl.EndCondition );
                    }
                    else if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_NPC )
                    {
                        var npcObjList = MbSceneSystem.MInstance.FindNonplayerGoByTmplID( targetTypeID.TargetID );
                        if ( npcObjList.Count == 0 )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> TargetID = {1} 没有找到", step.Template.StepTmpl.Index, targetTypeID.TargetID ) );
                            return;
                        }

                        step.AddHint( npcObjList, MbHintGuideTarget.EHintType.E_ONCLICK );
                    }
                    else if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_SCENEOBJ )
                    {
                        // Scene objects are looked up by the HighLightPath under the scene object
                        // root, and a missing root silently skips the step.
                        var sceneObjRoot = MbSceneSystem.MInstance.ObjSceneObjRoot;
                        if(sceneObjRoot == null)
                            return;

                        var sceneObj = CObjectHelper.FindChildObjByPath( sceneObjRoot, step.Template.StepTmpl.HighLightPath );
                        if ( sceneObj == null )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到", step.Template.StepTmpl.Index, step.Template.StepTmpl.HighLightPath ) );
                            return;
                        }

                        step.AddHint( new List<GameObject>(){ sceneObj }, MbHintGuideTarget.EHintType.E_ONCLICK );
                    }
                    else if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_PLAYER_SIDE )
                    {
                    }
                }
            }
            break;
        // Same lookup as the scene-object hint above, but the hint completes on a trigger instead
        // of a click.
        case CGuideEnum.EGuideStepType.E_ADDHINT_TRIGGER:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                foreach ( var targetTypeID in step.Template.TargetTypeIDList )
                {
                    if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_SCENEOBJ )
                    {
                        var sceneObjRoot = MbSceneSystem.MInstance.ObjSceneObjRoot;
                        if(sceneObjRoot == null)
                            return;
                        
                        var sceneObj = CObjectHelper.FindChildObjByPath( sceneObjRoot, step.Template.StepTmpl.HighLightPath );
                        if ( sceneObj == null )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到", step.Template.StepTmpl.Index, step.Template.StepTmpl.HighLightPath ) );
                            return;
                        }
                        
                        step.AddHint( new List<GameObject>(){ sceneObj }, MbHintGuideTarget.EHintType.E_ONTRIGGER );
                    }
                }
            }
            break;
        case CGuideEnum.EGuideStepType.E_ADDUIDRAGHINT:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                foreach ( var targetTypeID in step.Template.TargetTypeIDList )
                {
                    // Only UI targets with ID 0 are handled. The first path is where the drag
                    // starts and the second is where it ends, so exactly two paths are required.
                    if ( targetTypeID.TargetType == CGuideEnum.EGuideStepTargetType.E_UI && targetTypeID.TargetID == 0 )
                    {
                        var topUIPanel = MbUIManager.MInstance.FindActiveTopUIPanel();
                        if ( topUIPanel == null )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> 没找到当前激活窗口", step.Template.StepTmpl.Index ));
                            return;
                        }

                        string[] highLightPathList;
                        CTableHelper.SplitString( step.Template.StepTmpl.HighLightPath, ';', out highLightPathList );
                        if ( highLightPathList.Length != 2 )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 数量不等于2",step.Template.StepTmpl.Index, step.Template.StepTmpl.HighLightPath ) );
                            return;
                        }
                        
                        var startObj = CObjectHelper.FindChildObjByPath( topUIPanel, highLightPathList[0] );
                        if ( startObj == null )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到",step.Template.StepTmpl.Index, step.Template.StepTmpl.HighLightPath ) );
                            return;
                        }
                        
                        var endObj = CObjectHelper.FindChildObjByPath( topUIPanel, highLightPathList[1] );
                        if ( endObj == null )
                        {
                            CDebugOut.LogError( string.Format( "<指引步骤{0}> HighLightPath = {1} 没有找到",step.Template.StepTmpl.Index, step.Template.StepTmpl.HighLightPath ) );
                            return;
                        }

                        MbGuideManager.MInstance.SetMaskVisible(true);
                        step.AddUIDragHint( startObj, endObj, true );
                    }
                }
            }
            break;
        case CGuideEnum.EGuideStepType.E_FINDSPAWNNPC:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                // Target i is paired with position i, and the loop stops at the first target that
                // has no position. Non-NPC targets are skipped but still use up their position
                // index.
                for ( int i = 0; i < step.Template.TargetTypeIDList.Count; ++ i )
                {
                    var targetID = step.Template.TargetTypeIDList[i];
                    if ( targetID.TargetType == CGuideEnum.EGuideStepTargetType.E_NPC )
                    {
                        if ( i >= step.Template.PositionList.Count )
                            break;
                        step.FindNCreateNpc( targetID.TargetID,step.Template.PositionList[i]);
                    }
                }
            }
            break;
        case CGuideEnum.EGuideStepType.E_SPAWNNPC:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                for ( int i = 0; i < step.Template.TargetTypeIDList.Count; ++ i )
                {
                    var targetID = step.Template.TargetTypeIDList[i];
                    if ( targetID.TargetType == CGuideEnum.EGuideStepTargetType.E_NPC )
                    {
                        if ( i >= step.Template.PositionList.Count )
                            break;
                        step.CreateNpc( targetID.TargetID, step.Template.PositionList[i] );
                    }
                }
            }
            break;
        case CGuideEnum.EGuideStepType.E_DIALOG:
            {
                if ( step.Template.TargetTypeIDList.Count <= 0 )
                    return;

                if ( step.Template.PositionList.Count <= 0 )
                    return;


                // Dialog steps use only the first target and the first position, and they open a
                // dialog only when that target is an NPC dialog.
                var targetID = step.Template.TargetTypeIDList[0];
                if ( targetID.TargetType == CGuideEnum.EGuideStepTargetType.E_NPCDIALOG )
                {
                    step.OpenNpcDialog( targetID.TargetID, step.Template.PositionList[0] );
                }
            }
            break;
        default:
            return;
        }

    }

    /// <summary>
    /// Advances to the next list at once, without checking whether steps in the current list are
    /// still running.
    /// </summary>
    void _onClickNext( GameObject go )
    {
        _endGuideStep();
    }
}
