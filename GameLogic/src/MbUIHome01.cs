/*
 * Binds the assigned back button to start loading the planet scene through CLoadingScene, passing
 * empty strings for its other two arguments; with no button assigned nothing is bound.
 */
using UnityEngine;
using BrivaNex.Utility;

public class MbUIHome01 : MonoBehaviour
{
    public GameObject m_ObjBackToPlanet;

    // Use this for initialization
    void Start()
    {
        if (m_ObjBackToPlanet != null) 
        {
            UIEventListener.Get(m_ObjBackToPlanet).onClick = _onBtnBackToPlanet;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void _onBtnBackToPlanet(GameObject target)
    {
        BrivaNex.Utility.CLoadingScene.AsncyLoadScene(CSceneName.SceneName_Planet, "", "");
    }
}
