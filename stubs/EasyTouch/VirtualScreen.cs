// Stand-in for EasyTouch's VirtualScreen: the ratio of the real screen to the virtual one the controls
// were laid out for (virtualWidth x virtualHeight); 1 until a VirtualScreen computes it.
using UnityEngine;

public class VirtualScreen : MonoBehaviour
{
	public static float xRatio = 1f;
	public static float yRatio = 1f;

	public float virtualWidth = 1024f;
	public float virtualHeight = 768f;

	void Awake() { ComputeVirtualScreen(); }

	public void ComputeVirtualScreen()
	{
		xRatio = Screen.width / virtualWidth;
		yRatio = Screen.height / virtualHeight;
	}
}
