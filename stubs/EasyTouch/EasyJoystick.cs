// Stand-in for EasyTouch's EasyJoystick: an on-screen stick, known by joystickName, that raises the
// static joystick events while it is enabled (enable) and its object active. No touches are read: the
// host and tests move a stick with EasyJoystick.SimulateMove(name, axis) and let it go with SimulateMoveEnd(name).
using System.Collections.Generic;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveStartHandler(MovingJoystick move);
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);

	public static event JoystickMoveStartHandler On_JoystickMoveStart;
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;

	static readonly List<EasyJoystick> s_list = new List<EasyJoystick>();

	public bool enable = true;
	public string joystickName = "New joystick";
	public Vector2 speed = Vector2.one;

	bool m_moving;

	void OnEnable() { if (!s_list.Contains(this)) s_list.Add(this); }
	void OnDisable() { s_list.Remove(this); }

	static EasyJoystick _find(string name)
	{
		foreach (EasyJoystick j in s_list)
			if (j != null && j.joystickName == name && j.enable && j.isActiveAndEnabled) return j;
		return null;
	}

	MovingJoystick _event(Vector2 axis)
	{
		MovingJoystick move = new MovingJoystick();
		move.joystickName = joystickName;
		move.joystickAxis = axis;
		move.joystickValue = new Vector2(axis.x * speed.x, axis.y * speed.y);
		return move;
	}

	// Pushes the named stick to axis (clamped to the unit circle): On_JoystickMoveStart the first time,
	// then On_JoystickMove. False when no usable joystick has that name.
	public static bool SimulateMove(string name, Vector2 axis)
	{
		EasyJoystick j = _find(name);
		if (j == null) return false;
		if (axis.magnitude > 1f) axis = axis.normalized;
		if (!j.m_moving)
		{
			j.m_moving = true;
			if (On_JoystickMoveStart != null) On_JoystickMoveStart(j._event(axis));
		}
		if (On_JoystickMove != null) On_JoystickMove(j._event(axis));
		return true;
	}

	// Lets the named stick go: On_JoystickMoveEnd with a zero axis. False when it was not moving.
	public static bool SimulateMoveEnd(string name)
	{
		EasyJoystick j = _find(name);
		if (j == null || !j.m_moving) return false;
		j.m_moving = false;
		if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(j._event(Vector2.zero));
		return true;
	}
}
