/*
 * Drives an NPC's idle, wander and talk behaviour with a three-state machine. setFSMStates builds
 * idle, walk and talk states that can each move to the other two, then starts in idle, and update
 * forwards each frame's delta to the manager. All three state processes share one
 * CFSMStateProcessParam, so whatever is written through FSMStateProcessParam or by StartTalk is
 * what they read. Idle and walk alternate on random timers and enable head-look while the main
 * player is within 3 units. StartTalk picks a dialog whose condition fits and switches to talk,
 * which turns both characters to face each other and leaves once the dialog finishes.
 */
using System;
using UnityEngine;
using System.Linq;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Framework;
using GameLogic;
using TalriTia.Utility;

public class CAINpcBase
{
    /// <summary>
    /// Shared by reference among all three processes; moveable false keeps the NPC from leaving
    /// idle on its timer and sends it back to idle after every talk.
    /// </summary>
    public class CFSMStateProcessParam
    {
        public MbGravityCharacterCtrl characterCtrl;
        public HeadLookController headLookCtrl;
        public CNpcdialogTmpl npcDialog;
        public string npcName = "Lizzy";
        public bool moveable = true;
    }

    /// <summary>
    /// Used only while the static fields below initialise; initializers run in textual order, so
    /// IDLE gets 1, WALK 2, TALK 3, and the counter ends at 4.
    /// </summary>
    private static byte m_fsmStateShift = 1;

    public static byte FSM_STATE_IDLE = m_fsmStateShift++;
    public static byte FSM_STATE_WALK = m_fsmStateShift++;
    public static byte FSM_STATE_TALK = m_fsmStateShift++;

    /// <summary>
    /// Inputs passed to stateTransition; the nested process classes can read these private fields
    /// because they are nested in this class.
    /// </summary>
    private static byte FSM_INPUT_IDLE = 1;
    private static byte FSM_INPUT_WALK = 2;
    private static byte FSM_INPUT_TALK = 3;

    protected CFSMManager m_fsmManager = new CFSMManager();

    private CFSMStateProcessParam m_fsmStateProcessParam = new CFSMStateProcessParam();
    public CFSMStateProcessParam FSMStateProcessParam
    {
        get
        {
            return m_fsmStateProcessParam;
        }
    }

    /// <summary>
    /// Set this before setFSMStates, because each process copies Owner when it is created and does
    /// not see later changes.
    /// </summary>
    public GameObject Owner
    {
        get;
        set;
    }

    public void update(float fDeltaTime)
    {
        if (m_fsmManager != null)
        {
            m_fsmManager.update(fDeltaTime);
        }
    }

    /// <summary>
    /// Call once, after Owner and the shared parameters are ready. Each state maps the inputs of
    /// the other two states to those states, so any state reaches any other directly.
    /// </summary>
    public void setFSMStates()
    {
        CFSMState fsmState = null;
        fsmState = new CFSMState(FSM_STATE_IDLE, 2);
        fsmState.addTransition(FSM_INPUT_WALK, FSM_STATE_WALK);
        fsmState.addTransition(FSM_INPUT_TALK, FSM_STATE_TALK);
        CFSMStateProcessIdle processIdle = new CFSMStateProcessIdle(m_fsmManager, FSMStateProcessParam);
        processIdle.Owner = this.Owner;
        fsmState.addStateProcess(processIdle);
        m_fsmManager.addState(fsmState);

        fsmState = new CFSMState(FSM_STATE_WALK, 2);
        fsmState.addTransition(FSM_INPUT_IDLE, FSM_STATE_IDLE);
        fsmState.addTransition(FSM_INPUT_TALK, FSM_STATE_TALK);
        CFSMStateProcessWalk processWalk = new CFSMStateProcessWalk(m_fsmManager, FSMStateProcessParam);
        processWalk.Owner = this.Owner;
        fsmState.addStateProcess(processWalk);
        m_fsmManager.addState(fsmState);

        fsmState = new CFSMState(FSM_STATE_TALK, 2);
        fsmState.addTransition(FSM_INPUT_IDLE, FSM_STATE_IDLE);
        fsmState.addTransition(FSM_INPUT_WALK, FSM_STATE_WALK);
        CFSMStateProcessTalk processTalk = new CFSMStateProcessTalk(m_fsmManager, FSMStateProcessParam);
        processTalk.Owner = this.Owner;
        fsmState.addStateProcess(processTalk);
        m_fsmManager.addState(fsmState);

        m_fsmManager.setCurrentStateID(FSM_STATE_IDLE);
    }

    /// <summary>
    /// Talks only when the owner has an MbNpcBase with a non-empty dialog string, the main player
    /// is within 3 units, and some entry's condition fits; any failed check returns without
    /// changing state.
    /// </summary>
    public void StartTalk()
    {
        if (m_fsmManager == null)
        {
            return;
        }

        MbNpcBase outer = Owner.GetComponent<MbNpcBase>();
        if (outer == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(outer.Nonplayer.Template.NpcDialog))
        {
            return;
        }

        if (outer.DistanceToMainPlayer() > 3.0f)
        {
            return;
        }

        ushort dialogID = _checkDialog(outer.Nonplayer.Template.NpcDialog);
        if (dialogID == 0)
        {
            return;
        }

        StartTalk(CNpcdialogTable.Instance.GetTmpl(dialogID));
    }

    /// <summary>
    /// Stores the dialog in the shared parameters before the transition so the talk process finds
    /// it on entry; this overload does no distance or condition check.
    /// </summary>
    public void StartTalk(CNpcdialogTmpl npcDialog)
    {
        m_fsmStateProcessParam.npcDialog = npcDialog;
        m_fsmManager.stateTransition(FSM_INPUT_TALK);
    }

    /// <summary>
    /// Entries are separated by ';', each a condition ID and a dialog ID joined by '-', and the
    /// first fitting entry wins. For "5-12;0-7", returns 12 if condition 5 fits, else 7 if
    /// condition 0 fits, else 0.
    /// </summary>
    private ushort _checkDialog(string npcDialog)
    {
        string[] dialogs;
        CTableHelper.SplitString(npcDialog, ';', out dialogs);
        foreach (string d in dialogs)
        {
            ushort[] dialog;
            CTableHelper.SplitString(d, '-', out dialog);
            // Entries with fewer than two numbers are logged with the whole string and skipped;
            // numbers after the second are ignored.
            if (dialog.Length < 2)
            {
                CDebugOut.LogError(string.Format("NpcDialog {0} format error", npcDialog));
                continue;
            }

            if (CNpcDialogCondition.IsConditionFit(dialog[0]))
            {
                return dialog[1];
            }
        }
        return 0;
    }

    public class CFSMStateProcessIdle : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;

        private float m_fDelayTime;
        private float m_fIdleTime;
        private MbHeadLookAt m_headLookAt;

        public CFSMStateProcessIdle(CFSMManager fsmManager, CFSMStateProcessParam param) :
            base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;
            // Float Random.Range, so the wait is 3 to 6 seconds and is picked again on every
            // entry.
            m_fIdleTime = UnityEngine.Random.Range(3.0f, 6.0f);
            m_headLookAt = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.GetComponent<MbHeadLookAt>();
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            // A non-moveable NPC never leaves idle here and keeps running the head-look branch
            // each frame.
            if (m_fDelayTime >= m_fIdleTime && m_param.moveable)
            {
                if (m_param.moveable)
                {
                    stateTransition(FSM_INPUT_WALK);
                }
            }
            else
            {
                // headLookCtrl.enabled doubles as the registration flag, so AddHeadLookAt and
                // RemoveHeadLookAt run only when the player crosses the 3-unit distance, not every
                // frame.
                if (Owner != null && m_param.headLookCtrl != null && m_headLookAt != null)
                {
                    MbNpcBase outer = Owner.GetComponent<MbNpcBase>();
                    if (outer.DistanceToMainPlayer() <= 3.0f)
                    {
                        if (!m_param.headLookCtrl.enabled)
                        {
                            m_param.headLookCtrl.enabled = true;
                            m_headLookAt.AddHeadLookAt(m_param.headLookCtrl);
                        }
                    }
                    else
                    {
                        if (m_param.headLookCtrl.enabled)
                        {
                            m_param.headLookCtrl.enabled = false;
                            m_headLookAt.RemoveHeadLookAt(m_param.headLookCtrl);
                        }
                    }
                }
            }
        }

        public override void processOut()
        {
            // Unregisters whatever the flag says, so leaving idle never leaves the controller
            // registered with the player's MbHeadLookAt.
            if (m_headLookAt != null && m_param.headLookCtrl != null)
            {
                m_param.headLookCtrl.enabled = false;
                m_headLookAt.RemoveHeadLookAt(m_param.headLookCtrl);
            }
        }
    }

    public class CFSMStateProcessWalk : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;

        private float m_fDelayTime;
        private float m_fWalkTime;
        private float m_fWalkAngle;
        private float m_fWalkAngleX;
        private float m_fWalkAngleY;
        private MbHeadLookAt m_headLookAt;

        public CFSMStateProcessWalk(CFSMManager fsmManager, CFSMStateProcessParam param) :
            base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;
            // Duration 5 to 8 seconds, heading 0 to 360 degrees, and two offsets within ±10; all
            // stay fixed for this walk and are passed to UpdateMove every frame.
            m_fWalkTime = UnityEngine.Random.Range(5.0f, 8.0f);
            m_fWalkAngle = UnityEngine.Random.Range(0.0f, 360.0f);
            m_fWalkAngleX = UnityEngine.Random.Range(-10.0f, 10.0f);
            m_fWalkAngleY = UnityEngine.Random.Range(-10.0f, 10.0f);
            m_headLookAt = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.GetComponent<MbHeadLookAt>();
            if (m_param.characterCtrl != null)
            {
                m_param.characterCtrl.walkSpeed = 0.5f;
                m_param.characterCtrl.StartMove(true);
            }
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime >= m_fWalkTime)
            {
                stateTransition(FSM_INPUT_IDLE);
            }
            else
            {
                if (m_param.characterCtrl != null)
                {
                    m_param.characterCtrl.UpdateMove(m_fWalkAngleX, m_fWalkAngleY, m_fWalkAngle);
                }

                if (Owner != null && m_param.headLookCtrl != null && m_headLookAt != null)
                {
                    MbNpcBase outer = Owner.GetComponent<MbNpcBase>();
                    if (outer.DistanceToMainPlayer() <= 3.0f)
                    {
                        if (!m_param.headLookCtrl.enabled)
                        {
                            m_param.headLookCtrl.enabled = true;
                            m_headLookAt.AddHeadLookAt(m_param.headLookCtrl);
                        }
                    }
                    else
                    {
                        if (m_param.headLookCtrl.enabled)
                        {
                            m_param.headLookCtrl.enabled = false;
                            m_headLookAt.RemoveHeadLookAt(m_param.headLookCtrl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops movement before the next state runs, so idle and talk begin with the character
        /// standing still.
        /// </summary>
        public override void processOut()
        {
            if (m_param.characterCtrl != null)
            {
                m_param.characterCtrl.StopMove();
            }

            if (m_headLookAt != null && m_param.headLookCtrl != null)
            {
                m_param.headLookCtrl.enabled = false;
                m_headLookAt.RemoveHeadLookAt(m_param.headLookCtrl);
            }
        }
    }

    public class CFSMStateProcessTalk : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;

        private float m_fDelayTime;

        private GameObject m_mainPlayerObject;
        private Quaternion m_ownerTargetRotation;
        private Quaternion m_playerTargetRotation;

        public CFSMStateProcessTalk(CFSMManager fsmManager, CFSMStateProcessParam param) :
            base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;

            m_mainPlayerObject = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject;

            if (m_param.characterCtrl != null)
            {
                m_param.characterCtrl.StopMove();
            }

            // Direction from NPC to player; the NPC's target looks along it and the player's along
            // its negation, each keeping its own up vector.
            Vector3 normal = Vector3.Normalize(m_mainPlayerObject.transform.position - Owner.transform.position);
            m_ownerTargetRotation = Quaternion.LookRotation(normal.normalized, Owner.transform.up);
            m_playerTargetRotation = Quaternion.LookRotation(-normal.normalized, m_mainPlayerObject.transform.up);

            // A dialog is started only when StartTalk supplied one; the exit test below reads
            // CNpcDialog's finished flag either way.
            if (m_param.npcDialog != null)
            {
                CSingleton<CNpcDialog>.Instance.StartDialog(m_param.npcDialog, m_param.npcName, Owner, null);
            }
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;

            // During the first second each character is slerped fDeltaTime*10 of the way to its
            // target per frame, about one sixth of the remaining angle at 60 fps. Rotation is
            // applied through the Msg_RotateCharacter message; DontRequireReceiver avoids an error
            // when nothing handles it.
            if (m_fDelayTime < 1.0f)
            {
                Quaternion lerp = Quaternion.Slerp(Owner.transform.rotation, m_ownerTargetRotation,
                    fDeltaTime * 10.0f);
                Owner.SendMessage("Msg_RotateCharacter", lerp, SendMessageOptions.DontRequireReceiver);

                lerp = Quaternion.Slerp(m_mainPlayerObject.transform.rotation, m_playerTargetRotation,
                    fDeltaTime * 10.0f);
                m_mainPlayerObject.SendMessage("Msg_RotateCharacter", lerp, SendMessageOptions.DontRequireReceiver);
            }

            // Checked every frame, even while turning, so a dialog that finishes within the first
            // second cuts the turn short.
            if (CSingleton<CNpcDialog>.Instance.IsDialogFinished)
            {
                if (m_param.moveable)
                {
                    // Integer Random.Range excludes its upper bound, giving 0 to 4; only 4 passes,
                    // so a moveable NPC walks after one talk in five and idles otherwise.
                    int idleOrWalk = UnityEngine.Random.Range(0, 5);
                    if (idleOrWalk > 3)
                    {
                        stateTransition(FSM_INPUT_WALK);
                    }
                    else
                    {
                        stateTransition(FSM_INPUT_IDLE);
                    }
                }
                else
                {
                    stateTransition(FSM_INPUT_IDLE);
                }
            }
        }

        /// <summary>
        /// Reports the dialog's Index to the owner's MbNpcBase first, then as a CNpcTalkFinished
        /// session event.
        /// </summary>
        public override void processOut()
        {
            Owner.GetComponent<MbNpcBase>().OnTalkFinished(m_param.npcDialog.Index);
            UserEvent.CNpcTalkFinished talkFinished = new UserEvent.CNpcTalkFinished();
            talkFinished.dialogID = m_param.npcDialog.Index;
            CSingleton<GameLogic.CSessionEventManager>.Instance.SendEvent(talkFinished);
        }
    }
}
