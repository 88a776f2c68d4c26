/*
 * Shows a countdown label that runs until an end point in server time. SetUIContent measures the
 * remaining span from CServerTime.Now, shows it, and starts a repeating one-second timer. Each
 * tick subtracts the actual server time elapsed since the previous tick, and once the span reaches
 * zero the timer hides the label and stops itself. OnDisable stops the timer and OnEnable restarts
 * it from the stored end time, so time spent disabled is accounted for.
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using GameLogic;
using U3DExtend.TileMap;

//
// 倒计时时间显示UI
public class MbUITimeCooldown : MonoBehaviour {

    //-------------------------------------------------------------
    // 参数
    public class CCBParam : UnityEngine.Object {

    }

    //-------------------------------------------------------------
    // 操作记录对象
    public class COPRecord {

    }

    //-------------------------------------------------------------
    // 操作枚举
    public enum EOperate {
        EO_INVALID = 0,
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
        public DateTime EndTime = DateTime.MinValue;
    }
    private CUIContent m_uiContent;

    //-------------------------------------------------------------
    // Cb参数记录
    private CCBParam m_cbParam = new CCBParam();

    //-------------------------------------------------------------
    // 操作记录
    private COPRecord m_opRecord = new COPRecord();

    public UILabel LblTime;

    /// <summary>
    /// Remaining time. Each tick reduces it by the measured elapsed time rather than a fixed
    /// second, so late ticks do not cause drift.
    /// </summary>
    private TimeSpan m_cooldownTimeSpan;
    private DateTime m_lastCooldownTime;

    void Awake() {
        if(LblTime == null) {
            LblTime = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelTime");
        }
    }

    void Start() {
    }

    void OnEnable() {
        if(m_uiContent != null) {
            // The timer is cancelled before SetUIContent starts a new one, so only one repeating
            // invoke runs after re-enabling.
            CancelInvoke("_invokeCoolDownTimer");
            SetUIContent(m_uiContent);
        }
    }

    void OnDisable() {
        CancelInvoke("_invokeCoolDownTimer");
    }

    public void SetUIContent(CUIContent uiContent) {
        if(uiContent == null) {
            return;
        }
        m_uiContent = uiContent;

        if(LblTime != null) {
            DateTime now = CServerTime.Now();
            // An end time already reached hides the label without starting the timer. With no
            // label assigned, only the content is stored.
            if(m_uiContent.EndTime <= now) {
                LblTime.gameObject.SetActive(false);
                return;
            }
            m_cooldownTimeSpan = m_uiContent.EndTime - now;
            m_lastCooldownTime = now;
            // Partial seconds round up, so 59.2 seconds left shows as 60 seconds, which formats as
            // 1 minute 0 seconds.
            LblTime.text = _getUITimeString(Mathf.CeilToInt((float)(m_cooldownTimeSpan.TotalSeconds)));
            InvokeRepeating("_invokeCoolDownTimer", 1.0f, 1.0f);
            LblTime.gameObject.SetActive(true);
        }
    }

    private void _invokeCoolDownTimer() {
        DateTime now = CServerTime.Now();
        TimeSpan deltaTime = now.Subtract(m_lastCooldownTime);
        m_lastCooldownTime = now;

        m_cooldownTimeSpan = m_cooldownTimeSpan.Subtract(deltaTime);

        LblTime.text = _getUITimeString(Mathf.CeilToInt((float)(m_cooldownTimeSpan.TotalSeconds)));

        // 取消cooldown计时器
        if(m_cooldownTimeSpan.TotalSeconds <= 0) {
            LblTime.gameObject.SetActive(false);
            CancelInvoke("_invokeCoolDownTimer");
        }
    }

    /// <summary>
    /// Shows only the two largest units: 3725 seconds gives 1 hour 2 minutes with the seconds
    /// dropped, and 90061 gives 1 day 1 hour. Under a minute, seconds are shown alone.
    /// </summary>
    private string _getUITimeString(int seconds) {

        TimeSpan ts = new TimeSpan(0, 0, seconds);
        string timeString = string.Empty;
        if(ts.Days > 0) {
            timeString = string.Format("{0}{1}{2}{3}", ts.Days, CLanguageManager.Get("loc_time_day"), ts.Hours, CLanguageManager.Get("loc_time_hou"));
        } else if(ts.Hours > 0) {
            timeString = string.Format("{0}{1}{2}{3}", ts.Hours, CLanguageManager.Get("loc_time_hou"), ts.Minutes, CLanguageManager.Get("loc_time_min"));
        } else if(ts.Minutes > 0) {
            timeString = string.Format("{0}{1}{2}{3}", ts.Minutes, CLanguageManager.Get("loc_time_min"), ts.Seconds, CLanguageManager.Get("loc_time_sec"));
        } else {
            timeString = string.Format("{0}{1}", ts.Seconds, CLanguageManager.Get("loc_time_sec"));
        }

        return timeString;
    }
}
