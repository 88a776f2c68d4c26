/*
 * Handles a register/login form: SetUIContent prefills the account and password inputs, and Start
 * wires the register and login buttons so clicks reach SpriteClickHandler. Register reports
 * ES_BTN_REGISTER with no parameter, while login reads both inputs into a new CClickParam and
 * reports ES_BTN_LOGIN. Each time the object is enabled, the register button's UIButton component
 * is disabled.
 */
using System;
using UnityEngine;

public class MbUIPanelRegisterLogin : MonoBehaviour {
    //-------------------------------------------------------------
    // 参数
    public class CClickParam : UnityEngine.Object {
        /// <summary>
        /// Account and password as typed when login was clicked, read from the input fields rather
        /// than from the stored content.
        /// </summary>
        public string m_accountName;
        public string m_passwordName;
    }

    //-------------------------------------------------------------
    // 操作枚举
    public enum ESprite {
        ES_BTN_REGISTER = 0,
        ES_BTN_LOGIN,
    }
    public delegate void CbSpriteClickHandler(GameObject target, ESprite eSprite, UnityEngine.Object param);
    private CbSpriteClickHandler m_cbSpriteClickHandler;
    public CbSpriteClickHandler SpriteClickHandler {
        get { return m_cbSpriteClickHandler; }
        set { m_cbSpriteClickHandler = value; }
    }

    //-------------------------------------------------------------
    // 内容对象
    public class CUIContent {
        public string m_accountName;
        public string m_passwordName;

        public CUIContent(string accoutName, string password) {
            m_accountName = accoutName;
            m_passwordName = password;
        }
    }
    private CUIContent m_uiContent;

    public UIInput m_ObjInputAccount;
    public UIInput m_ObjInputPassword;
    public GameObject m_ObjButtonRegister;
    public GameObject m_ObjButtonLogin;

    // Use this for initialization
    void Start () {
        if(m_ObjButtonRegister != null) {
            UIEventListener.Get(m_ObjButtonRegister).onClick = _ButtonRegisterOnClickHandler;
        }

        if(m_ObjButtonLogin != null) {
            UIEventListener.Get(m_ObjButtonLogin).onClick = _ButtonLoginOnClickHandler;
        }

    }
	
	// Update is called once per frame
    void Update() {
    }

    void OnEnable() {
        if(m_ObjButtonRegister != null) {
            // This runs on every enable, so the register button's UIButton is disabled again each
            // time the form reappears.
            UIButton btn = m_ObjButtonRegister.GetComponent<UIButton>();
            if(btn != null) {
                btn.enabled = false;
            }
        }
    }

    public void SetUIContent(CUIContent uiContent) {
        m_uiContent = uiContent;

        // uiContent must not be null. A null account or password leaves that input's current text
        // untouched.
        if ( m_ObjInputAccount != null && uiContent.m_accountName != null) {
            m_ObjInputAccount.value = uiContent.m_accountName;
        }

        if ( m_ObjInputPassword != null && uiContent.m_passwordName != null) {
            m_ObjInputPassword.value = uiContent.m_passwordName;
        }
    }

    private void _ButtonRegisterOnClickHandler(GameObject target) {
        if (m_cbSpriteClickHandler != null) {
            m_cbSpriteClickHandler(target, ESprite.ES_BTN_REGISTER, null);
        }
    }

    private void _ButtonLoginOnClickHandler(GameObject target) {
        if (m_cbSpriteClickHandler == null) {
            return;
        }

        CClickParam param = new CClickParam();
        // Both input fields must be assigned, because they are read without a check once a handler
        // exists.
        param.m_accountName = m_ObjInputAccount.value;
        param.m_passwordName = m_ObjInputPassword.value;
        m_cbSpriteClickHandler(target, ESprite.ES_BTN_LOGIN, param);
    }
}
