/*
 * Each LateUpdate points every registered HeadLookController's target at this object's position.
 * Adding a controller twice has no effect, and removing one that is not registered does nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MbHeadLookAt : MonoBehaviour {
    
    private List<HeadLookController> m_listHeadLookController = new List<HeadLookController>();

    public void AddHeadLookAt(HeadLookController ctrl)
    {
        if (m_listHeadLookController.Contains(ctrl))
        {
            return;
        }
        m_listHeadLookController.Add(ctrl);
    }

    public void RemoveHeadLookAt(HeadLookController ctrl)
    {
        m_listHeadLookController.Remove(ctrl);
    }

    void LateUpdate()
    {
        foreach (HeadLookController ctrl in m_listHeadLookController)
        {
            ctrl.target = this.transform.position;
        }
    }
}
