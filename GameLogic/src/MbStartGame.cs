/*
 * Start-screen handler: Start routes the HUD's operate events to _onCallbackGameStart; the start
 * click calls _LoadGame, which starts a coroutine that waits one second and then loads the planet scene
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MbStartGame : MonoBehaviour
{
    public MbUIHud2D01 m_uiHud2D;
    private bool m_bStartLoadingGame = false;

    #region Animal Para

    public int animalTotal = 0;
    public int animalCounts = 4;   //fact number
    public int animalParts = 3;


    #endregion

    // Use this for initialization
	void Start () 
    {
        // Skipped when no HUD is assigned, so no clicks are handled.
        if (m_uiHud2D != null)
            m_uiHud2D.OperateHandler = _onCallbackGameStart;
	}

	
    private void _onCallbackGameStart(GameObject target, MbUIHud2D01.EOperate eOperate, Object param)
    {
        switch(eOperate)
        {
            case MbUIHud2D01.EOperate.EO_StartGame_Click:
                _LoadGame();
                break;
        }
    }

    private void _LoadGame()
    {
        // The flag is never cleared, so at most one load coroutine starts per component.
        if (m_bStartLoadingGame) return;
        m_bStartLoadingGame = true;

        StartCoroutine(_crLoadScene(CSceneName.SceneName_Planet));
    }

    private IEnumerator _crLoadScene(string sceneName)
    {
        yield return new WaitForSeconds(1.0f);
        Application.LoadLevelAsync(sceneName);
    }
}
