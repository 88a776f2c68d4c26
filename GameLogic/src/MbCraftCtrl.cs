/*
 * Wires the trade and deal-monitor objects and their icons so that a click opens the trade booth
 * or deal monitor through MbTradeSystem, once the main player reaches level 3.
 */
using UnityEngine;
using GameLogic;
using System;

public class MbCraftCtrl : MonoBehaviour
{
    /// <summary>
    /// Awake sets this, so the last MbCraftCtrl to wake is the one MInstance returns.
    /// </summary>
    private static MbCraftCtrl m_instance;
    public static MbCraftCtrl MInstance
    {
        get { return m_instance; }
    }

    public GameObject objTradeCtrl;
    public GameObject objTradeIconCtrl;
    public GameObject objDealMonitorCtrl;
    public GameObject objDealMonitorIconCtrl;
    public GameObject[] objDeviceList;

    #region MonoBehavior

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Each control and its icon share one handler, and missing references are skipped.
        if (objTradeCtrl != null)
        {
            UIEventListener.Get(objTradeCtrl).onClick = _cbTradeCtrlClickHandler;
        }
        if (objTradeIconCtrl != null)
            UIEventListener.Get(objTradeIconCtrl).onClick = _cbTradeCtrlClickHandler;

        if (objDealMonitorCtrl != null)
        {
            UIEventListener.Get(objDealMonitorCtrl).onClick = _cbDealMonitorCtrlClickHandler;
        }

        if (objDealMonitorIconCtrl != null)
            UIEventListener.Get(objDealMonitorIconCtrl).onClick = _cbDealMonitorCtrlClickHandler;
    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion

    #region Callback
    void _cbTradeCtrlClickHandler(GameObject go)
    {
        // Below level 3 the click is ignored. After the booth opens, the icon is sent
        // Msg_OnTrigger; DontRequireReceiver stops SendMessage from logging an error when nothing
        // handles it.
        if (CPlayerManager.Instance.MainPlayer.Attribute.Level < 3)
        {
            return;
        }
        MbTradeSystem.MInstance.ShowBooth();

        if (objTradeIconCtrl != null)
        {
            objTradeIconCtrl.SendMessage("Msg_OnTrigger", SendMessageOptions.DontRequireReceiver);
        }
    }

    void _cbDealMonitorCtrlClickHandler(GameObject go)
    {
        if (CPlayerManager.Instance.MainPlayer.Attribute.Level < 3)
        {
            return;
        }

        MbTradeSystem.MInstance.ShowDealMonitor();

        if (objDealMonitorIconCtrl != null)
        {
            objDealMonitorIconCtrl.SendMessage("Msg_OnTrigger", SendMessageOptions.DontRequireReceiver);
        }
    }
    #endregion
}
