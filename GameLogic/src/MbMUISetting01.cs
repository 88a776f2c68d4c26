/*
 * Drives a settings panel with music and sound toggles and a close button. Awake fills any
 * inspector reference left empty by looking up fixed child paths, and loads the localized on and
 * off strings. Start attaches the click listeners, and SetUIContent copies the initial music and
 * sound states into the operation record and updates the labels. Each toggle click flips its state
 * in the record, relabels, and reports the new state to OperateHandler in a fresh CCBParam; close
 * reports EO_Close_Click.
 */
using UnityEngine;
using System;
using TalriTia.Utility;

public class MbMUISetting01 : MonoBehaviour {
    //-------------------------------------------------------------
    // 参数
    public class CCBParam : UnityEngine.Object {
        /// <summary>
        /// Carries the new on/off state for EO_MUSIC_CLICK and EO_SOUND_CLICK.
        /// </summary>
        public bool boolValue;
    }

    //-------------------------------------------------------------
    // 操作记录对象
    public class COPRecord {
        /// <summary>
        /// Current toggle states as the panel shows them; clicks change these, not the CUIContent
        /// that was passed in.
        /// </summary>
        public bool musicOn;
        public bool soundOn;
    }

    //-------------------------------------------------------------
    // 操作枚举
    public enum EOperate {
        EO_INVALID = 0,
        EO_Close_Click,
        EO_MUSIC_CLICK,
        EO_SOUND_CLICK,
    }
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);
    private CbOperateHandler m_cbOperateHandler;
    public CbOperateHandler OperateHandler {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }

    //-------------------------------------------------------------
    // 内容对象
    public class CUIContent {
        public bool musicOn = true;
        public bool soundOn = true;

        public CUIContent() {
        }
    }
    private CUIContent m_uiContent;

    //-------------------------------------------------------------
    // Cb参数记录
    private CCBParam m_cbParam = new CCBParam();

    //-------------------------------------------------------------
    // 操作记录
    private COPRecord m_opRecord = new COPRecord();

    public GameObject m_ObjBtnClose;
    public GameObject m_ObjMusicOn;
    public GameObject m_ObjSoundOn;
    public UILabel m_LblMusicOn;
    public UILabel m_LblSoundOn;
    /// <summary>
    /// Overwritten in Awake from the localized strings, replacing any inspector value.
    /// </summary>
    public string m_StrTurnOn = string.Empty;
    public string m_StrTurnOff = string.Empty;

    void Awake() {
        if(m_ObjBtnClose == null) {
            // Only references still null after inspector assignment are looked up, by path
            // relative to this object.
            m_ObjBtnClose = CObjectHelper.FindChildObjByPath(this.gameObject, "SpriteClose");
        }

        if(m_ObjMusicOn == null) {
            m_ObjMusicOn = CObjectHelper.FindChildObjByPath(this.gameObject, "SpriteMusic");
        }

        if(m_LblMusicOn == null) {
            m_LblMusicOn = CObjectHelper.FindChildComponentByPath<UILabel>(this.gameObject, "SpriteMusic/LabelMusic");
        }

        if(m_ObjSoundOn == null) {
            m_ObjSoundOn = CObjectHelper.FindChildObjByPath(this.gameObject, "SpriteSound");
        }

        if(m_LblSoundOn == null) {
            m_LblSoundOn = CObjectHelper.FindChildComponentByPath<UILabel>(this.gameObject, "SpriteSound/LabelSound");
        }

        m_StrTurnOn = CLanguageManager.Get("loc_turnon");
        m_StrTurnOff = CLanguageManager.Get("loc_turnoff");
    }

    void Start () {
        if(m_ObjBtnClose != null) {
            UIEventListener.Get(m_ObjBtnClose).onClick = _CbBtnCloseClickHandler;
        }

        if(m_ObjMusicOn != null) {
            UIEventListener.Get(m_ObjMusicOn).onClick = _CbBtnMusicOnClickHandler;
        }

        if(m_ObjSoundOn != null) {
            UIEventListener.Get(m_ObjSoundOn).onClick = _CbBtnSoundOnClickHandler;
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetUIContent(CUIContent uiContent) {
        if (uiContent == null) {
            return;
        }
        m_uiContent = uiContent;

        m_opRecord.musicOn = m_uiContent.musicOn;
        m_opRecord.soundOn = m_uiContent.soundOn;
        
        if(m_LblMusicOn != null) {
            // The label shows the action the button will perform, not the current state: with
            // music on it reads the turn-off text, and with music off it reads the turn-on text.
            m_LblMusicOn.text = m_opRecord.musicOn ? m_StrTurnOff : m_StrTurnOn;
        }

        if(m_LblSoundOn != null) {
            m_LblSoundOn.text = m_opRecord.soundOn ? m_StrTurnOff : m_StrTurnOn;
        }
    }

    private void _CbBtnCloseClickHandler(GameObject target) {
        if(m_cbOperateHandler != null) {
            m_cbOperateHandler(target, EOperate.EO_Close_Click, m_cbParam);
        }
    }

    private void _CbBtnMusicOnClickHandler(GameObject target) {
        // The state flips even with no handler assigned, so the label and the record stay in step
        // with what the player sees.
        m_opRecord.musicOn = !m_opRecord.musicOn;
        if(m_LblMusicOn != null) {
            m_LblMusicOn.text = m_opRecord.musicOn ? m_StrTurnOff : m_StrTurnOn;
        }
        
        // callback
        if (m_cbOperateHandler != null) {
            // A new CCBParam is created for each click, so a param held by an earlier callback
            // keeps the value it was sent with.
            m_cbParam = new CCBParam();
            m_cbParam.boolValue = m_opRecord.musicOn;
            m_cbOperateHandler(target, EOperate.EO_MUSIC_CLICK, m_cbParam);
        }
    }

    private void _CbBtnSoundOnClickHandler(GameObject target) {
        m_opRecord.soundOn = !m_opRecord.soundOn;
        if(m_LblSoundOn != null) {
            m_LblSoundOn.text = m_opRecord.soundOn ? m_StrTurnOff : m_StrTurnOn;
        }

        // callback
        if (m_cbOperateHandler != null) {
            // Same steps as the music toggle, applied to the sound state.
            m_cbParam = new CCBParam();
            m_cbParam.boolValue = m_opRecord.soundOn;
            m_cbOperateHandler(target, EOperate.EO_SOUND_CLICK, m_cbParam);
        }
    }
}
