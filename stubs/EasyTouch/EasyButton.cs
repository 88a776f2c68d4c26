// Stand-in for EasyTouch's EasyButton: an on-screen button, known by buttonName, that raises the static
// On_ButtonUp event when released while enabled (enable) and its object active. No touches are read:
// the host and tests press one with EasyButton.SimulatePress(name).
using System.Collections.Generic;
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonUpHandler(string buttonName);

	public static event ButtonUpHandler On_ButtonUp;

	static readonly List<EasyButton> s_list = new List<EasyButton>();

	public bool enable = true;
	public string buttonName = "New button";

	void OnEnable() { if (!s_list.Contains(this)) s_list.Add(this); }
	void OnDisable() { s_list.Remove(this); }

	// Presses and releases the named button; false when no usable button has that name.
	public static bool SimulatePress(string name)
	{
		foreach (EasyButton b in s_list.ToArray())
		{
			if (b == null || b.buttonName != name || !b.enable || !b.isActiveAndEnabled) continue;
			if (On_ButtonUp != null) On_ButtonUp(b.buttonName);
			return true;
		}
		return false;
	}
}
