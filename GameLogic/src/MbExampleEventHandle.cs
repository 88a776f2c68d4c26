/*
 * Listens to session events from Start until OnDestroy and logs the value of
 * ESESSION_EVENT_EXAMPLE1 events; other types are ignored.
 */
using UnityEngine;
using GameLogic;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Utility;

public class MbExampleEventHandle : MonoBehaviour {
	// Use this for initialization
	void Start () {
        CSessionEventManager.Instance.RegisterEventHandler(ProcessEvent);
	}
	
	void OnDestroy () {
        // This works with a fresh method-group delegate because delegate equality compares target
        // and method, so the handler list finds the registered one.
        CSessionEventManager.Instance.UnregisterEventHandler(ProcessEvent);
	}

    public void ProcessEvent(CSessionEvent e)
    {
        ESessionEventType eventType = (ESessionEventType)e.GetEventType();
        switch (eventType)
        {
            case ESessionEventType.ESESSION_EVENT_EXAMPLE1:
                {
                    CEventExample1 e1 = e as CEventExample1;
                    CDebugOut.Log("This is test Event Example 1, value = " + e1.m_intValue.ToString());
                }
                break;
        }
    }
}
