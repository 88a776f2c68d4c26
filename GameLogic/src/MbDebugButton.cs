/*
 * When isDebug is set, enables the EasyButton and subscribes to the static On_ButtonUp event. Any
 * button release then opens the produce UI for device template DeviceTmplID. Otherwise the button
 * is disabled.
 */
using UnityEngine;
using BrivaNex;

public class MbDebugButton : MonoBehaviour
{

    public bool isDebug;

    public EasyButton button;
	public int DeviceTmplID = 1;

    // Use this for initialization
    void Start()
    {
        if (button == null)
        {
            button = transform.GetComponent<EasyButton>();
        }

        if(isDebug)
        {
            button.enable = true;
            // The event is static and the handler ignores buttonName, so a release of any
            // EasyButton opens the UI.
            EasyButton.On_ButtonUp += _onButtonClick;
        }
        else
        {
            button.enable = false;
        }

	}

    void OnDestroy()
    {
        // Runs even when isDebug was false; removing a handler that was never added does nothing.
        EasyButton.On_ButtonUp -= _onButtonClick;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void _onButtonClick(string buttonName)
    {
		// The template ID goes into the high byte: DeviceTmplID 1 gives 1 << 8 = 256. Values above
		// 255 lose bits in the ushort cast.
		ushort nDeviceInstID = (ushort)(DeviceTmplID<< 8);
		
		MbProduceSystem.MInstance.ShowUI(nDeviceInstID);
    }
}
