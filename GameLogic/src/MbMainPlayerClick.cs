/*
 * Turns a click on the main player's object into a choice menu for planting, equipping from the
 * bag, or taking off the current equipment. OnClick first checks the global handle flags, the
 * scene position and the harvest-crop guide, then builds the menu and wires its icon clicks to
 * _CbSpring01OperateHandler. That handler opens the backpack in the matching mode or unequips the
 * player. The player controller is read once in Start from the same object and shared by both
 * paths.
 */
using UnityEngine;
using GameLogic;
using TalriTia.Utility;

public class MbMainPlayerClick : MonoBehaviour
{
    private MbPlayer mainPlayerCtrl;

	// Use this for initialization
	void Start () 
    {	
        // OnClick and the menu callback both use this cached controller, and both skip their
        // player-specific work when the object carries no MbPlayer.
        mainPlayerCtrl = this.gameObject.GetComponent<MbPlayer>();
	}
	
	// Update is called once per frame
	void Update () 
    {	
	}

    void OnClick()
    {        
        // Each guard below returns early: player control must be enabled, no construction may be
        // running, the scene must be on a planet, and the harvest-crop guide must be finished.
        if (!CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
        {
            return;
        }

        if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
        {
            return;
        }

        CSceneSystem.EPosition positionType = CSingleton<CSceneSystem>.Instance.Position;
        if (positionType != CSceneSystem.EPosition.E_PLANET)
        {
            return;
        }

        if (!MbGuideManager.MInstance.IsGuideComplete(CGuideConst.HarvestCropGuideID))
        {
            return;
        }

        if (mainPlayerCtrl != null)
        {
            GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CUI01Prefab.MUI_LobbySpringIcon);
            MbMUILobbySpring clickOption = go.GetComponent<MbMUILobbySpring>();
            if (clickOption != null)
            {
                clickOption.OperateHandler = _CbSpring01OperateHandler;
                MbMUILobbySpring.CUIContent content = new MbMUILobbySpring.CUIContent();
                content.AddChoice(CChoiceTag.PLANT_TREE,
                      MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_PLANTING),
                      string.Empty);
                content.AddChoice(CChoiceTag.EQUIP_FROM_CONTENT,
                     MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_BUILDING),
                     string.Empty);

                // The put-down choice is added only while something is equipped, so the menu holds
                // two or three entries.
                if (mainPlayerCtrl.IsEquiped())
                {
                    content.AddChoice(CChoiceTag.MAINPLAYER_PUTDOWN,
                        MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_UNEQUIP),
                        string.Empty);
                }
                
                clickOption.SetUIContent(content);
            }

            MbUIManager.MInstance.ActiveUIPanel(go, true);

            // Announces that a window of the player open type was opened, for listeners such as
            // the guide system.
            UserUIEvent.CUIWindowOpen guideEvent = new UserUIEvent.CUIWindowOpen();
            guideEvent.openType = CGuideEnum.EWindowOpenType.EWOT_PLAYER;
            CSessionEventManager.Instance.SendEvent(guideEvent);

        }

        // This runs whenever all guards pass, even with no controller. Any receiver on this object
        // is asked to stop moving, and the option lets the call go through when none exists.
        this.SendMessage("Msg_StopMove", SendMessageOptions.DontRequireReceiver);
    }
    
    private void _CbSpring01OperateHandler(GameObject target, MbMUILobbySpring.EOperate eOperate, UnityEngine.Object param)
    {
        // Only icon clicks that carry a choice are handled; other operate types fall through the
        // switch and do nothing.
        MbMUILobbySpring.CCBParam choice = (MbMUILobbySpring.CCBParam)param;
        if (object.ReferenceEquals(choice, null))
        {
            return;
        }
        switch (eOperate)
        {
            case MbMUILobbySpring.EOperate.EO_ICON_CLICK:
                {
                    if (choice.ChoiceTag == CChoiceTag.PLANT_TREE)
                    {
                        MbItemSystem.MInstance.ShowBackPackWindow(true, MbItemSystem.EUIOp.E_PLACEMENT);                       
                    }
                    else if (choice.ChoiceTag == CChoiceTag.EQUIP_FROM_CONTENT)
                    {
                        MbItemSystem.MInstance.ShowBackPackWindow(true, MbItemSystem.EUIOp.E_EQUIP);
                    }
                    else if (choice.ChoiceTag == CChoiceTag.MAINPLAYER_PUTDOWN)
                    {
                        if (mainPlayerCtrl != null)
                        {
                            mainPlayerCtrl.PutOffEquip();
                        }
                    }


                    break;
                }
        }
    }
}
