// Stand-in for the HeadLookController script: turns a character's head towards a world point.
// Nothing is animated here; it holds the point and its enabled state.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
}
