/*
 * Crafting-device component. Awake fills in unset child references by path and hides the time
 * label and the light. Start gives every collider child a click handler, and a click opens the
 * produce UI for this template and messages Dummy01. Callers then drive the icon, light, effect
 * and cooldown methods, which depend on what SetIcon and Awake set up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MbDevice : MonoBehaviour
{
    public byte DeviceTemplateID;
    public GameObject DeviceIconParent;
    public GameObject DeviceLight;
    public GameObject Device3DLabel;
    public GameObject Obj3DUIScale;
    public UILabel LblTime;
    public GameObject DeviceDummy01;

    /// <summary>
    /// Icon scale applied when SetIcon places an icon and again when floating stops.
    /// </summary>
    public static readonly Vector3 m_initIconScale = new Vector3(1.5f, 1.5f, 1.5f);
    private Transform m_deviceIcon;

    /// <summary>
    /// Effect currently shown on the icon; 0 means none, and a request for the same ID is ignored
    /// while that ID is recorded.
    /// </summary>
    private ushort m_curPlayedEffectID = 0;

    //冷却效果
    private TimeSpan m_cooldownTimeSpan;
    /// <summary>
    /// Server time of the last countdown step; each tick subtracts the real elapsed time since then
    /// from m_cooldownTimeSpan rather than assuming exactly one second.
    /// </summary>
    private DateTime m_lastCooldownTime;

    /// <summary>
    /// 根据设备模板ID获取设备Object在老厂房中的唯一ID
    /// </summary>
    /// <param name="tmplID"></param>
    /// <param name="index">设备组的索引</param>
    /// <returns></returns>
    public static UInt16 S_GetDeviceID(byte tmplID, byte index)
    {
        // Template ID goes in the high byte and index in the low byte: template 5 with index 1
        // gives 5*256+1 = 1281, so each pair maps to a distinct ID.
        UInt16 deviceID = (UInt16)((tmplID << 8) + index);
        return deviceID;
    }

	// Use this for initialization
	void Awake () 
    {
        if (DeviceIconParent == null)
            DeviceIconParent = CObjectHelper.FindChildObjByPath(gameObject, "DeviceIcon");

        if (DeviceLight == null)
            DeviceLight = CObjectHelper.FindChildObjByPath(gameObject, "shengchantai_light");

        if (Device3DLabel == null)
            Device3DLabel = CObjectHelper.FindChildObjByPath(gameObject, "3DTimeLabel");
        if (Device3DLabel != null)
        {
            if (Obj3DUIScale == null)
                Obj3DUIScale = CObjectHelper.FindChildObjByPath(Device3DLabel, "3DUI/Scale");
            if (LblTime == null)
                LblTime = CObjectHelper.FindChildComponentByPath<UILabel>(Device3DLabel, "3DUI/Scale/Label");
            Device3DLabel.SetActive(false);
        }

        if (DeviceDummy01 == null)
        {
            DeviceDummy01 = CObjectHelper.FindChildObjByPath(gameObject, "Dummy01");
        }

        EnableLight(false);
	}

    // Use this for initialization
    void Start()
    {
        // Only children present now get handlers; icons added later by SetIcon register themselves
        // there.
        for (int i = 0; i < this.transform.childCount; ++i)
        {
            Transform child = this.transform.GetChild(i);
            _registerChildClick(child);
        }

        if (Obj3DUIScale != null)
            Obj3DUIScale.transform.localScale = MbUIManager.MInstance.UIRoot2D.transform.localScale;
    }

    private void _registerChildClick(Transform child)
    {
        // An object without a collider cannot receive clicks, so it gets no handler.
        if (child.collider == null)
            return;
        MbChildClick childClick = NGUITools.AddMissingComponent<MbChildClick>(child.gameObject);
        childClick.OnClickDele = OnClick;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (DeviceTemplateID != 0)
        {
            // Index 1 is always used, so every device with the same template opens the same UI ID.
            ushort deviceID = S_GetDeviceID(DeviceTemplateID, 1);
            MbProduceSystem.MInstance.ShowUI(deviceID);
        }
        if (DeviceDummy01 != null)
            DeviceDummy01.SendMessage("Msg_OnTrigger", SendMessageOptions.DontRequireReceiver);
    }

    public void EnableLight(bool enable)
    {
        if (DeviceLight != null)
        {
            // Cancelling the blink first keeps the repeating toggle from overriding the state set
            // next.
            this.FlashLight(false);
            DeviceLight.SetActive(enable);
        }
    }

    public void FlashLight(bool enable)
    {
        if (DeviceLight == null)
            return;
        if (enable)
        {
            if (this.IsInvoking("_doFlashLight"))
                return;
            // The first toggle comes after 1 s and then one every 2 s, so the light stays on for 2
            // s and off for 2 s.
            InvokeRepeating("_doFlashLight", 1f, 2f);
        }
        else
        {
            CancelInvoke("_doFlashLight");
        }
    }

    void _doFlashLight()
    {
        if (DeviceLight == null)
            return;
        DeviceLight.SetActive(!DeviceLight.activeInHierarchy);
    }

    public void SetIcon(string iconPath)
    {
        if (DeviceIconParent == null)
            return;

        // Only the first child is removed; SetIcon keeps one icon under the parent.
        if (DeviceIconParent.transform.childCount > 0)
        {
            MbResourceManager.Instance.DestroyModel(DeviceIconParent.transform.GetChild(0), 0.0f);
        }

        Transform icon = MbResourceManager.Instance.InstantiateModel(iconPath, false, 1);
        if(icon == null)
            return;
        icon.parent = DeviceIconParent.transform;
        icon.localPosition = Vector3.zero;
        icon.localRotation = Quaternion.identity;
        icon.localScale = m_initIconScale;
        m_deviceIcon = icon;
        // The new icon needs its own click handler because Start only covered children present at
        // that time.
        _registerChildClick(icon);
    }

    public void ActiveIconObject(bool active)
    {
        if (m_deviceIcon == null)
            return;
        MbObjectFloating objectFloating = m_deviceIcon.GetComponent<MbObjectFloating>();
        if (active)
        {
            if (objectFloating == null)
                objectFloating = m_deviceIcon.gameObject.AddComponent<MbObjectFloating>();
            objectFloating.height = 0.15f;
            objectFloating.enabled = true;
        }
        else
        {
            if (objectFloating != null)
                objectFloating.enabled = false;
            m_deviceIcon.localPosition = Vector3.zero;
            m_deviceIcon.localRotation = Quaternion.identity;
            m_deviceIcon.localScale = m_initIconScale;
        }
    }

    public void EnableCompleteEffect(ushort effectID, bool enable)
    {
        if (m_deviceIcon == null)
            return;
        if (enable)
        {
            if (m_curPlayedEffectID == effectID)
                return;
            MbEffectSystem effSystem = MbEffectSystem.MInstance;
            List<Transform> parent = new List<Transform>();
            parent.Add(m_deviceIcon);
            // The ID is recorded only if PlayEffect reports success, so a failed start can be
            // retried.
            if (effSystem.PlayEffect(parent, effectID, false))
                m_curPlayedEffectID = effectID;
        }
        else
        {
            MbEffectSystem effSystem = MbEffectSystem.MInstance;
            List<Transform> parent = new List<Transform>();
            parent.Add(m_deviceIcon);
            // Stops the given ID, not necessarily m_curPlayedEffectID, and clears the stored ID
            // either way.
            effSystem.StopEffect(parent, effectID);
            m_curPlayedEffectID = 0;
        }
    }
    
    //冷却相关

    public void SetCoolTimeEndTime(System.DateTime endTime)
    {
        if (Device3DLabel == null || LblTime == null)
            return;

        System.DateTime now = CServerTime.Now();
        // An end time that has already passed starts nothing and leaves the label as it was.
        if (endTime <= now)
        {
            return;
        }
        m_cooldownTimeSpan = endTime - now;
        m_lastCooldownTime = now;
        // Rounds up, so 59.2 s remaining becomes 60 and is shown as 01:00.
        LblTime.text = _getUITimeStringClock(Mathf.CeilToInt((float)m_cooldownTimeSpan.TotalSeconds));
        // The first tick comes after one second, then one every second until the span reaches
        // zero.
        InvokeRepeating("_invokeCoolDownTimer", 1f, 1f);
        Device3DLabel.SetActive(true);
    }

    void _invokeCoolDownTimer()
    {
        //计算时间差
        DateTime now = CServerTime.Now();
        TimeSpan timeSpan = now.Subtract(m_lastCooldownTime);
        m_lastCooldownTime = now;
        m_cooldownTimeSpan = m_cooldownTimeSpan.Subtract(timeSpan);

        LblTime.text = _getUITimeStringClock(Mathf.CeilToInt((float)m_cooldownTimeSpan.TotalSeconds));
        if (m_cooldownTimeSpan.TotalSeconds <= 0)
        {
            Device3DLabel.SetActive(false);
            CancelInvoke("_invokeCoolDownTimer");
        }
    }

    //获得dd:hh:mm:ss格式的ui上显示的到期日期文本
    string _getUITimeStringClock(int seconds)
    {
        TimeSpan ts = new TimeSpan(0, 0, seconds);
        string str = string.Empty;
        // Leading zero fields are dropped: 3725 s is 1 h 2 min 5 s, shown as 01:02:05; 65 s shows
        // 01:05; 7 s shows 07.
        if (ts.Days > 0)
        {
            str = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        else if (ts.Hours > 0)
        {
            str = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
        }
        else if (ts.Minutes > 0)
        {
            str = string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
        }
        else
        {
            str = string.Format("{0:D2}", ts.Seconds);
        }
        return str;
    }
}
