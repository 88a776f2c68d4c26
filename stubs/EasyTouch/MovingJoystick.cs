// Stand-in for EasyTouch's MovingJoystick: what a joystick event carries.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;      // the stick position, -1..1 on each axis
	public Vector2 joystickValue;     // the axis scaled by the joystick's speed

	// The direction of the stick, measured clockwise from up (radians, or degrees when inDegree).
	public float Axis2Angle(bool inDegree)
	{
		float angle = Mathf.Atan2(joystickAxis.x, joystickAxis.y);
		return inDegree ? angle * Mathf.Rad2Deg : angle;
	}
}
