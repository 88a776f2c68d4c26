/*
 * Orbits the lobby camera around the world origin. Touch, mouse and joystick input change a
 * yaw/pitch target and a target distance, and LateUpdate eases toward them, places the camera and
 * points it at the origin. Input and movement run only while the ES_CONTROLCAMERA flag is set, and
 * Update also stops while the pointer is over UI. After placement, each LateUpdate asks
 * CSphereArea for the area index under the camera and sends a CCameraAreaChange event when it
 * differs from the last one. _Init, run from Start and OnEnable, takes the starting distance from
 * the scene sphere.
 */
using TalriTia.Utility;
using GameLogic;
using UnityEngine;

public class MbLobbyCameraCtrl : MonoBehaviour 
{
	public Transform m_ObjSphereTrans;
	public Transform m_ObjPlayerTrans;

	private Quaternion m_rotation;
	private Vector3 m_position;
	private Vector3 m_desiredPosition;

	private float m_xDelta;
	private float m_yDelta;
	private float m_xDeltaSmooth;
	private float m_yDeltaSmooth;
	private Vector3 m_oldMousePos;
	//geometry distance
	public float m_DistanceToTarget = 5.0f;     // The distance from target
	public float m_HeightAboveTarget = 5.0f;

	//Damping values
	public float m_PositionDamping = 10.0f;     // The amount of damping while tracking player position              
	private float m_iniDistance = 30f;    //lobby camera distance include future distance 
	/// <summary>
	/// Overwritten by _Init before it is used.
	/// </summary>
	private float m_dstDistance = 2;
	private float m_minDistance = 30f;
	private float m_maxDistance = 50f;
	private Vector2 m_OldTouch0Pos = new Vector2();
	private Vector2 m_OldTouch1Pos = new Vector2();
	private float m_zoomDampening = 5.0f;

	/// <summary>
	/// Both area indexes are reset to -1 in OnDisable, so after re-enabling, the first area found
	/// triggers an event again unless it is also -1.
	/// </summary>
	private sbyte m_currentAreaID = -1;    //当前处在的区域下标
	private sbyte m_lastAreaID = -1;         //前面一次所处区域的下标

	private void Awake()
	{
		// Falls back to the scene object named SceneObjects when no transform is assigned.
		if (m_ObjSphereTrans == null)
		{
			GameObject obj = GameObject.Find("SceneObjects");

			if (obj != null)
			{
				m_ObjSphereTrans = obj.transform;
			}
		}
	}

	private void Start ()
	{
		_Init();
	}

	private void OnEnable()
	{
		_Init();

		// Handlers are added in OnEnable and removed in OnDisable, so they stay balanced when the
		// component is toggled.
		EasyJoystick.On_JoystickMoveStart += OnJoystickMoveStart;
		EasyJoystick.On_JoystickMove += OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;
	}

	private void OnDisable()
	{
		m_currentAreaID = -1;
		m_lastAreaID = -1;

		EasyJoystick.On_JoystickMoveStart -= OnJoystickMoveStart;
		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
	}

	private void Update()
	{
		if(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA))
		{
			if (CGlobalConfig.IsHoverUI())
			{
				return;
			}
			// Two touches pinch-zoom; any other positive count uses the first touch to rotate,
			// with the delta scaled by 0.1 on iPhone.
			if (0<Input.touchCount)
			{
				if (2 == Input.touchCount)
				{
					_UpdateDesiredDistanceByTouch();
				}
				else if (Input.touchCount != 2)
				{
					Vector3 halfScreen = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
					//Angle of the transform above the horizon
					if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						_updateDeltaSmooth(-Input.GetTouch(0).deltaPosition.x * 0.1f, -Input.GetTouch(0).deltaPosition.y * 0.1f, 0.12f);
					}
					else
					{
						_updateDeltaSmooth(-Input.GetTouch(0).deltaPosition.x, -Input.GetTouch(0).deltaPosition.y, 0.12f);
					}
				}
			}
			else
			{
				// Scrolling up shrinks the target distance: a scroll of 1 becomes −5, and then 0.1
				// × −5 = −0.5 units.
				_UpdateDesiredDistance(-Input.mouseScrollDelta.y * 5);
				// The press frame only records the position, so the first drag frame gives no
				// jump.
				if (Input.GetMouseButtonDown(0))
				{
					m_oldMousePos = Input.mousePosition;
				}
				else if (Input.GetMouseButton(0))
				{
					Vector3 halfScreen = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
					//Angle of the transform above the horizon
					_updateDeltaSmooth(m_oldMousePos.x - Input.mousePosition.x, m_oldMousePos.y - Input.mousePosition.y, 0.12f);
					m_oldMousePos = Input.mousePosition;
				}
				else
				{
					// With no input, the targets are snapped to the current smoothed angles, so
					// easing stops where it is.
					m_xDelta = m_xDeltaSmooth;
					m_yDelta = m_yDeltaSmooth;
				} 
			}
		}
	}

	private void OnJoystickMoveStart(MovingJoystick move)
	{
		if(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA) == false)
		{
			return;
		}
	}

	private void OnJoystickMove(MovingJoystick move)
	{
		if(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA) == false)
		{
			return;
		}
		// The left stick's x changes the distance; the right stick's axes rotate, with a shorter
		// smooth time than touch.
		if (move.joystickName == CGlobalConfig.leftJoystickNameString)
		{
			_UpdateDesiredDistance(move.joystickValue.x);
		}
		else if (move.joystickName == CGlobalConfig.rightJoystickNameString)
		{
			_updateDeltaSmooth(move.joystickAxis.x, move.joystickAxis.y, 0.08f);
		}
	}

	private void OnJoystickMoveEnd(MovingJoystick move)
	{
		if(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA) == false)
		{
			return;
		}
	}

	private void _updateDeltaSmooth(float fNomalizedX, float fNomalizedY, float speed)
	{
		// m_xDelta is yaw and m_yDelta is pitch, because _getDesiredPosition passes them to
		// _getCameraPosition in swapped order.
		m_xDelta -= fNomalizedX;
		m_yDelta += fNomalizedY;
		// LOSS挜柶揤
		m_yDelta = _clampAngle(m_yDelta, -89.5f, 89.5f);
		// Velocities start at 0 on each call, so each call moves the smoothed angle only part of
		// the way toward its target.
		float velocityX = 0;
		float velocityY = 0;
		m_xDeltaSmooth = Mathf.SmoothDamp(m_xDeltaSmooth, m_xDelta, ref velocityX, speed);
		m_yDeltaSmooth = Mathf.SmoothDamp(m_yDeltaSmooth, m_yDelta, ref velocityY, speed);
	}

	private void _UpdateDesiredDistance(float deltaX)
	{
		// Increases are capped at m_maxDistance and decreases are floored at m_minDistance; a
		// distance already outside the range is pulled back only when it moves toward that side.
		if (deltaX > 0)
		{
			m_dstDistance += 0.1f * deltaX;

			if (m_dstDistance > m_maxDistance)
			{
				m_dstDistance = m_maxDistance;
			}
		}
		else if (deltaX < 0)
		{
			m_dstDistance += 0.1f * deltaX;

			if (m_dstDistance < m_minDistance)
			{
				m_dstDistance = m_minDistance;
			}
		}
	}

	private void _UpdateDesiredDistanceByTouch()
	{
		if (2 != Input.touchCount)
		{
			return;
		}
		// Only frames where a finger moved count; when IsEnlarge returns true for the stored and
		// current positions, the target distance shrinks by 2.2, otherwise it grows by 2.2.
		if ((Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(1).phase == TouchPhase.Moved))
		{
			Vector3 mMouse0 = Input.GetTouch(0).position;
			Vector3 mMouse1 = Input.GetTouch(1).position;
			if (BrivaNex.Math.CVector2.IsEnlarge(m_OldTouch0Pos,m_OldTouch1Pos,mMouse0,mMouse1))
			{
				m_dstDistance -= 2.2f;

				if (m_dstDistance < m_minDistance)
				{
					m_dstDistance = m_minDistance;
				}
			}
			else
			{
				m_dstDistance += 2.2f;

				if (m_dstDistance > m_maxDistance)
				{
					m_dstDistance = m_maxDistance;
				}
			}
			// Touch positions are stored only on frames where a finger moved.
			m_OldTouch0Pos = mMouse0;
			m_OldTouch1Pos = mMouse1;
		}
	}

	private void _Init()
	{
		m_position = transform.position;
		m_rotation = transform.rotation;

		if(m_ObjSphereTrans != null)
		{
			// The starting distance is the camera's distance to the sphere object, or 20 when
			// there is none; it also becomes the target distance.
			m_iniDistance = Vector3.Distance(transform.position, m_ObjSphereTrans.position);
		}
		else
		{
			m_iniDistance = 20f;
		}

		m_dstDistance = m_iniDistance;
	}

	private void LateUpdate()
	{
		if(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA))
		{
			_getDesiredPosition();
			_positionUpdate();
		}

		// The area lookup runs even while camera control is off.
		m_currentAreaID = CSphereArea.Instance.GetTriangleIndex(transform.position);

		if (m_currentAreaID != m_lastAreaID)
		{
			UserEvent.CCameraAreaChange camareaChange = new UserEvent.CCameraAreaChange();
			camareaChange.m_currentAreaID = m_currentAreaID;
			CSessionEventManager.Instance.SendEvent(camareaChange);

			m_lastAreaID = m_currentAreaID;
		}
	}

	private void _UpdateCamera()
	{
		float distance = Vector3.Distance(transform.position, MbLobbyConfig.MInstance.m_ObjSphereRef.transform.position);

		if (distance != m_dstDistance)
		{
			distance = Mathf.Lerp(distance, m_dstDistance, Time.deltaTime * m_zoomDampening);
			transform.position = transform.position.normalized * distance;
		}
	}

	/// <summary>
	/// Eases the current distance from the origin toward m_dstDistance, using deltaTime × 5 as the
	/// smooth time and a zero starting velocity, then builds the position from the smoothed angles.
	/// </summary>
	private void _getDesiredPosition()
	{
		float distance = Vector3.Distance(transform.position, Vector3.zero);

		if (distance != m_dstDistance)
		{
			float velocity = 0;
			distance = Mathf.SmoothDamp(distance, m_dstDistance, ref velocity, Time.deltaTime * m_zoomDampening);
		}
		m_desiredPosition = _getCameraPosition(m_yDeltaSmooth, m_xDeltaSmooth, distance); 
	}

	private void _positionUpdate()
	{
		transform.position = m_desiredPosition;
		// LookAt is skipped when the target distance is near zero.
		if (m_dstDistance > 0.05)
		{
			transform.LookAt(Vector3.zero);
		}
	}

	private float _clampAngle(float angle, float min, float max)
	{
		// Wraps the angle into [-360, 360] before clamping.
		while (angle < -360 || angle > 360)
		{
			if (angle < -360)
			{
				angle += 360;
			}
			if (angle > 360)
			{
				angle -= 360;
			}
		}
		return Mathf.Clamp(angle, min, max);
	}

	/// <summary>
	/// Rotates a point lying the given distance behind the origin; xAxis is pitch and yAxis is yaw.
	/// Example: pitch 0, yaw 0 and distance 30 give (0, 0, -30); pitch 45 lifts it to about (0,
	/// 21.2, -21.2).
	/// </summary>
	private Vector3 _getCameraPosition(float xAxis, float yAxis, float distance)
	{
		Vector3 displacement = new Vector3(0, 0, -distance);
		Quaternion rotation = Quaternion.Euler(xAxis, yAxis, 0);
		return Vector3.zero + rotation * displacement;
	} 
}
