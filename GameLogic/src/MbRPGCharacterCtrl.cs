/*
 * Moves a character through a CharacterController each frame. Input, read only for the main
 * player, sets two move factors. These become a camera-relative direction and a smoothed speed;
 * gravity, the jump launch and the final Move follow in that order. The main player reads the left
 * joystick events, touch or right-mouse drags from the screen centre in screen-touch mode, and the
 * keyboard axes. Starting or stopping a move sets a flag, picks walk or run speed, sends animation
 * messages to the same object and fades the 2D UI out or back in. Jump, apex and landing are
 * reported by SendMessage.
 */
using UnityEngine;

/// <summary>
/// Unity adds a CharacterController if one is missing, so the GetComponent call in Awake finds one.
/// </summary>
[RequireComponent (typeof (CharacterController))]
public class MbRPGCharacterCtrl : MonoBehaviour
{
	public CharacterController characterController;

	/// <summary>
	/// Joystick and keyboard starts use walkSpeed; touch and right-mouse starts use runSpeed.
	/// </summary>
	public float walkSpeed = 10.0f;
	public float trotSpeed = 12.0f;
	public float runSpeed = 15.0f;

	/// <summary>
	/// Grows by deltaTime while grounded and resets to zero whenever moving starts or stops, or
	/// while jumping; it is read only through LockCameraTimer.
	/// </summary>
	float m_lockCameraTimer = 0.0f;			// 锁定相机变化，按键按住immediately changing camera suddenly is not very cool           

	/// <summary>
	/// Top speed for the current move, set by StartMove and scaled by input length in
	/// _updateDirection.
	/// </summary>
	float m_currentSpeed;
	/// <summary>
	/// Smoothed actual ground speed, lerped toward the target on each grounded frame and consumed
	/// by _startMotor.
	/// </summary>
	float m_moveSpeed;

	/// <summary>
	/// Every input axis is clamped to plus or minus this value, so with the default no axis asks
	/// for more than 0.3.
	/// </summary>
	public float moveClampValue = 0.3f;
	/// <summary>
	/// Radians per second passed to RotateTowards once speed reaches 90% of walkSpeed.
	/// </summary>
	public float turnSpeed = 2.5f;
	/// <summary>
	/// Lerp rate per second: each grounded frame closes speedSmoothing times deltaTime of the gap
	/// to the target speed.
	/// </summary>
	public float speedSmoothing = 10.0f;
	public float trotAfterSeconds = 3.0f;

	public bool canJump = true;
	/// <summary>
	/// Target apex height; CalculateJumpVerticalSpeed turns it into a launch speed.
	/// </summary>
	public float jumpHeight = 0.5f;

	bool m_bPlayerStartMove = false;		// 主角是否开始移动
	float m_fMoveXFactor = 0f;				// 角色左右移动的比例，比例范围是-1.0～1.0，-1为左移，1为右移，摇杆的当前摇动方向会影响此值
	float m_fMoveYFactor = 0f;				// 角色前后移动的比例，比例范围是-1.0～1.0，-1为后移，1为前移，摇杆的当前摇动方向会影响此值

	/// <summary>
	/// Unit facing on the ground plane, kept when input stops so the grounded rotation stays valid;
	/// seeded from the transform in Start.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Positive is upward: zeroed while grounded, reduced by gravity in the air and set to the
	/// launch speed by a jump.
	/// </summary>
	private float m_verticalSpeed = 0.0f;

	/// <summary>
	/// Set by Msg_DidJump and cleared on landing in _startMotor; the apex flag lets the apex
	/// message go out once per jump.
	/// </summary>
	private bool m_jumping = false;
	private bool m_jumpingReachedApex = false;
	
	private bool m_movingBack = false;
	private bool m_isMoving = false;
	private float m_walkTimeStart = 0.0f;
	
	private float m_lastJumpStartHeight = 0.0f;
	/// <summary>
	/// At -10, no jump fires at startup, because Time.time is never below -9.85.
	/// </summary>
	private float m_lastJumpButtonTime = -10.0f;
	private float m_lastJumpTime = -1.0f;
	/// <summary>
	/// Minimum seconds between two launches.
	/// </summary>
	private float m_jumpRepeatTime = 0.05f;
	/// <summary>
	/// A jump press stays buffered this long, so pressing up to 0.15 s before landing still jumps.
	/// </summary>
	private float m_jumpTimeout = 0.15f;
	private float m_lastGroundedTime = 0.0f;

	/// <summary>
	/// Downward acceleration in units per second squared; it also feeds the jump speed formula.
	/// </summary>
	public float gravity = 20f;
	public float inAirControlAcceleration = 3.0f;

	/// <summary>
	/// Air-steering velocity added to every move; it accumulates while airborne and is cleared on
	/// touching ground.
	/// </summary>
	private Vector3 m_inAirVelocity = Vector3.zero;
	
	/// <summary>
	/// Result of the last Move; IsGrounded reads its below flag, so grounded state reflects the
	/// previous frame's move.
	/// </summary>
	private CollisionFlags m_collisionFlags;

	#region Protected & Private Methods

	protected void Awake ()
	{
		characterController = GetComponent<CharacterController>();
		// Runs only when the collider property is exactly a CapsuleCollider, then sizes the
		// controller to match it.
		if (collider != null && collider.GetType () == typeof(CapsuleCollider))
		{
			characterController.center = (collider as CapsuleCollider).center;
			characterController.radius = (collider as CapsuleCollider).radius;
			characterController.height = (collider as CapsuleCollider).height;
		}
	}
	
	protected void Start ()
	{
		// Gives a standing character a valid facing before any input; speed starts at walkSpeed.
		moveDirection = transform.TransformDirection(Vector3.forward);
		m_currentSpeed = walkSpeed;
	}
	
	protected void Update ()
	{
        // Direction is computed relative to Camera.main, so with no main camera the whole frame,
        // gravity included, is skipped.
        if (Camera.main == null)
        {
            return;
        }

		if (IsMainPlayer)
		{
			_getInput ();
		}

		// Jump runs after gravity so that the grounded reset of vertical speed cannot zero a fresh
		// launch.
		_updateDirection ();
		_applyGravity ();
		_applyJumping ();
		_startMotor ();
	}

	/// <summary>
	/// The setter unsubscribes with the old value and resubscribes with the new one, so the
	/// joystick handlers are attached only for the main player, and setting the same value twice
	/// adds no second subscription.
	/// </summary>
	public bool IsMainPlayer { get { return m_bMainPlayer; }
									set 
									{ 
										OnDisable();
										m_bMainPlayer = value;
										OnEnable();
									}
	}
	
	/// <summary>
	/// Subscribes to the static EasyJoystick events only for the main player; OnDisable mirrors
	/// this so a disabled controller stops receiving them.
	/// </summary>
	protected void OnEnable()
	{
		if (m_bMainPlayer)
		{
			EasyJoystick.On_JoystickMoveStart += OnJoystickMoveStart;
			EasyJoystick.On_JoystickMove += OnJoystickMove;
			EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;
		}
	}

	protected void OnDisable()
	{
		if (m_bMainPlayer)
		{
			EasyJoystick.On_JoystickMoveStart -= OnJoystickMoveStart;
			EasyJoystick.On_JoystickMove -= OnJoystickMove;
			EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
		}
	}

	#endregion	// Protected & Private Methods

	#region Event Methods

	/// <summary>
	/// Receives the message sent by _applyJumping on this object. It records the start time and
	/// height and clears the buffered press, so one press gives one jump.
	/// </summary>
	public void Msg_DidJump ()
	{
		m_jumping = true;
		m_jumpingReachedApex = false;
		m_lastJumpTime = Time.time;
		m_lastJumpStartHeight = transform.position.y;
		m_lastJumpButtonTime = -10.0f;
	}

	// 停止移动
	public void Msg_StopMove()
	{
		StopMove ();		
	}

	/// <summary>
	/// Passes the controller hit on to the struck object, with this controller as the argument; the
	/// receiver is optional.
	/// </summary>
	private void OnControllerColliderHit (ControllerColliderHit hit)
	{
		hit.collider.SendMessage("OnControllerColliderHit", this, SendMessageOptions.DontRequireReceiver);
	}

	public float LockCameraTimer { get { return m_lockCameraTimer; } }
	#endregion // Event Methods

	#region UI Event

	/// <summary>
	/// Only the left joystick moves the character, and only while ES_CONTROLPLAYER is set; the move
	/// starts at walk speed.
	/// </summary>
	private void OnJoystickMoveStart(MovingJoystick move)
	{
		if (move.joystickName != CGlobalConfig.leftJoystickNameString)
			return;

		if (CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
		{
			StartMove(true);
		}
	}
	
	private void OnJoystickMove(MovingJoystick move)
	{
		if (move.joystickName != CGlobalConfig.leftJoystickNameString)
			return;

		if (CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
		{
			// A full push of 1.0 becomes 0.3 at the default clamp. When both axes are zero the
			// call is skipped, so the last factors remain.
			float deltaX = Mathf.Clamp(move.joystickAxis.x, -moveClampValue, moveClampValue);
			float deltaY = Mathf.Clamp(move.joystickAxis.y, -moveClampValue, moveClampValue);

			Debug.Log("deltaX = " + deltaX + ", deltaY = " + deltaY);
			if (deltaX != 0.0f || deltaY != 0.0f)
			{
				UpdateMove(deltaX, deltaY, move.Axis2Angle(true));
			}
		}
	}
	
	/// <summary>
	/// Stops without checking the control flag, so releasing the stick always halts movement.
	/// </summary>
	private void OnJoystickMoveEnd(MovingJoystick move)
	{
		if (move.joystickName != CGlobalConfig.leftJoystickNameString)
			return;

		StopMove();
	}

	/// <summary>
	/// Reports the start/stop flag, not the actual speed.
	/// </summary>
	public bool IsMoving()
	{
		return m_bPlayerStartMove;
	}

	#endregion // UI Event

	/// <summary>
	/// Ignored while already moving, so the first start decides walk or run until StopMove. The
	/// animation message carries the chosen speed.
	/// </summary>
	public void StartMove(bool useWalk = false)
	{
		if (m_bPlayerStartMove)
			return;

		m_bPlayerStartMove = true;
		if (useWalk)
		{
			m_currentSpeed = walkSpeed;
			SendMessage("Msg_PlayAnimWalk", walkSpeed, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			m_currentSpeed = runSpeed;
			SendMessage("Msg_PlayAnimRun", runSpeed, SendMessageOptions.DontRequireReceiver);
		}

		if (IsMainPlayer && MbUIManager.MInstance.UIRoot2D)
        {
            var uiFadeHelper = MbUIManager.MInstance.UIRoot2D.GetComponent<MbUIFadeHelper>();
			if (uiFadeHelper)
				uiFadeHelper.FadeOutUI(0.5f);
		}
	}

	/// <summary>
	/// Has no effect until StartMove; _updateDirection reads the stored factors.
	/// </summary>
	public void UpdateMove(float deltaX, float deltaY, float angleDeg)
	{
		if (!m_bPlayerStartMove)
			return;

		m_fMoveXFactor = deltaX;
		m_fMoveYFactor = deltaY;
	}

	// 停止移动
	public void StopMove()
	{
		if (!m_bPlayerStartMove)
			return;

		m_bPlayerStartMove = false;
		m_fMoveXFactor = 0f;
		m_fMoveYFactor = 0f;
		SendMessage("Msg_PlayAnimWait", SendMessageOptions.DontRequireReceiver);

		if (IsMainPlayer && MbUIManager.MInstance.UIRoot2D)
        {
            var uiFadeHelper = MbUIManager.MInstance.UIRoot2D.GetComponent<MbUIFadeHelper>();
			if (uiFadeHelper)
				uiFadeHelper.FadeInUI(0.1f);
		}
	}

	public void MoveToPosition(Vector3 targetPosition)
	{
	}
	
	// StartJump 开始跳
	public void StartJump()
	{
		m_lastJumpButtonTime = Time.time;
	}

	// RotateTo 旋转
	public void RotateTo(Quaternion rot)
	{
		transform.rotation = rot;
		moveDirection = transform.forward;
	}

	// IsGrounded 测试是否在地面
	public bool IsGrounded()
	{
		return (m_collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	
	
	// CalculateJumpVerticalSpeed 计算跳跃所需的垂直速度
	public float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		return Mathf.Sqrt (2 * targetJumpHeight * gravity);
	}
	
	/// <summary>
	/// Defaults to false, so no input is read and no joystick events are subscribed until
	/// IsMainPlayer is set.
	/// </summary>
	private bool m_bMainPlayer = false;

	private void _getInput()
	{
        // At home the Player tag is ignored, so a press on the player does not block movement
        // there.
        if (CGlobalConfig.IsHoverUI() || CGlobalConfig.IsClickFunctionObject(CSceneSystem.Instance.Position == CSceneSystem.EPosition.E_HOME))
        {
            // 闲置且触控，点击到界面外finish move
            if (Input.touchCount == 0 && m_bPlayerStartMove)
            {
                StopMove();
            }

            return;
        }

		// First use mouse or keyboard ctrl, and then default joystick ctrl.
    	if (CSystemSettings.Instance.MoveCtrlType == CSystemSettings.EMoveControlType.E_SCREENTOUCH)
		{
	    	if (Input.touchCount > 0)
	    	{
    			// Click this down
    			if (Input.GetTouch(0).phase == TouchPhase.Began)
    			{
		        	StartMove();
				}
    			// Finish click
    			else if (Input.GetTouch(0).phase == TouchPhase.Ended)
    			{
		        	StopMove();
	    		}
	    		else
	    		{
		        	// The drag is measured from the screen centre, scaled to the virtual screen,
		        	// normalised and set to length 0.25. A touch straight right of centre gives
		        	// (0.25, 0); a touch exactly at the centre normalises to zero.
		        	Vector2 screenCenterVec = new Vector2(Screen.width / 2f, Screen.height / 2f);
		        	Vector3 screenPos = (Vector3)Input.GetTouch(0).position;
	        		Vector2 v2Delta = new Vector2(screenPos.x, screenPos.y) - screenCenterVec;
	        		v2Delta = new Vector2(v2Delta.x / VirtualScreen.xRatio, v2Delta.y / VirtualScreen.yRatio);
		        	v2Delta.Normalize();
		        	v2Delta = v2Delta * 0.25f;
		        	float moveXFactor = Mathf.Clamp(v2Delta.x, -moveClampValue, moveClampValue);
		        	float moveYFactor = Mathf.Clamp(v2Delta.y, -moveClampValue, moveClampValue);

		        	float angleDeg = Mathf.Atan2(moveXFactor, moveYFactor) * Mathf.Rad2Deg; //x,y,z in counter-clock wise.

		        	UpdateMove(moveXFactor, moveYFactor, angleDeg);
		        }
	    	}
	    	else if (Input.GetMouseButtonDown(1))
	    	{
	        	StartMove();
	    	}
	    	else if (Input.GetMouseButtonUp (1))
	    	{
	        	StopMove();
	    	}
			else if (Input.GetMouseButton(1))
	    	{
	        	// Same centre-relative scaling as the touch branch, using the mouse position while
	        	// the right button is held.
	        	Vector2 screenCenterVec = new Vector2(Screen.width / 2f, Screen.height / 2f);
	        	Vector3 screenPos = Input.mousePosition;
	        	Vector2 v2Delta = new Vector2(screenPos.x, screenPos.y) - screenCenterVec;
	        	v2Delta = new Vector2(v2Delta.x / VirtualScreen.xRatio, v2Delta.y / VirtualScreen.yRatio);
	        	v2Delta.Normalize();
	        	v2Delta = v2Delta * 0.25f;
	        	float moveXFactor = Mathf.Clamp(v2Delta.x, -moveClampValue, moveClampValue);
	        	float moveYFactor = Mathf.Clamp(v2Delta.y, -moveClampValue, moveClampValue);

	        	float angleDeg = Mathf.Atan2(v2Delta.x, v2Delta.y) * Mathf.Rad2Deg; //x,y,z in counter-clock wise.

		        UpdateMove(moveXFactor, moveYFactor, angleDeg);
	    	}
	    	else if (m_bPlayerStartMove)
	    	{
	        	// With no touch or right-mouse activity, any started move is stopped.
	        	StopMove();
	    	}
    	}

		// Get the input vector from keyboard or analog joystick
		float h = Mathf.Clamp(Input.GetAxisRaw ("Horizontal"), -moveClampValue, moveClampValue);
		float v = Mathf.Clamp(Input.GetAxisRaw ("Vertical"), -moveClampValue, moveClampValue);
		// A press starts walking, a release stops, and holding updates the factors with angle 0.
		if ((Input.GetButtonDown("Horizontal") == true) ||
			(Input.GetButtonDown("Vertical") == true))
		{
        	StartMove(true);
		}
		else if ((Input.GetButtonUp("Horizontal") == true) ||
				 (Input.GetButtonUp("Vertical") == true))
		{
        	StopMove();
		}
		else if ((h != 0.0f) || (v != 0.0f))
		{
			UpdateMove(h, v, 0.0f);
		}


		if (Input.GetButtonDown ("Jump"))
		{
			// Only buffers the press; the launch happens in _applyJumping.
			StartJump();
		}
	}

	private void _updateDirection()
	{
		Transform tfCamera = Camera.main.transform;
		bool grounded = IsGrounded();

		// forwardVector有forward方向的分量和down方向上的分量，表达的是世界坐标系下摄像机forward这个方向转x度下去
		// 见性能优化文章Precalculations二章2小节Relative Vectors
		Vector3 forwardVector = tfCamera.TransformDirection(Vector3.forward);
		// Flattening and normalising keeps speed independent of camera pitch; a camera looking
		// straight down flattens to zero and gives no direction.
		forwardVector.y = 0f;
		forwardVector = forwardVector.normalized;
		// (z, 0, -x) turns the flat forward 90 degrees clockwise as seen from above, giving camera
		// right: forward (0,0,1) gives (1,0,0).
		Vector3 rightVector = new Vector3(forwardVector.z, 0, -forwardVector.x);

		float moveREFactor;
		float moveZRFactor;
		
		moveREFactor = m_fMoveXFactor;
		moveZRFactor = m_fMoveYFactor;
		
		if (moveZRFactor < -0.2f)
		{
			m_movingBack = true;
		}
		else
		{
			m_movingBack = false;
		}
		
		bool wasMoving = m_isMoving;
		// 角色左右移动比例大于0.1，或者角色前后移动比例大于0.1，才认为角色移动起来了
		m_isMoving = Mathf.Abs (moveREFactor) > 0.1f || Mathf.Abs (moveZRFactor) > 0.1f;
		
		// Target direction relative to the camera
		//  算出角色的移动方向（在摄像机所指方向之前、侧边的哪个方向上）
		// 角色往左移动，就是rightVector的 -moveREFactor 分量 ，往右移动，就是rightVector的moveREFactor分量
		//  角色往后移动，就是forwardVector的 -moveZRFactor 分量 ，往前移动，就是forwardVector的 moveZRFactor分量
		Vector3 targetDirection = moveREFactor * rightVector + moveZRFactor * forwardVector;
		
		// Grounded controls
		if (grounded)
		{
			// Counts grounded time and restarts whenever moving starts or stops.
			m_lockCameraTimer += Time.deltaTime;
			if (m_isMoving != wasMoving)
			{
				m_lockCameraTimer = 0.0f;
			}
			
			// We store speed and direction seperately,
			// so that when the character stands still we still have a valid forward direction
			// moveDirection is always normalized, and we only update it if there is user input.
			if (targetDirection != Vector3.zero)
			{
				// 角色移动速度小于步行速度的0.9时，奔跑行走方向设置为移动的方向
				if (m_moveSpeed < walkSpeed * 0.9f && grounded)
				{
					// At low speed the facing jumps straight to the input direction.
					moveDirection = targetDirection.normalized;
				}
				else
				{
					// 当关闭自动朝向时，坐标转起来很不正常，很不流畅
					moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, turnSpeed * Time.deltaTime, 1000);
					
					// RotateTowards can also change the length, so renormalising keeps
					// moveDirection a unit vector.
					moveDirection = moveDirection.normalized;
				}
			}
			
			// Smooth the speed based on the current target direction
			// 角色当前速度应该是下一帧想要有的速度乘以Time.deltaTime值
			float curSmooth = speedSmoothing * Time.deltaTime;
			
			// Choose target speed
			//* We want to support analog input but make sure you cant walk faster diagonally than just forward or sideways
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
			
			// Factors (0.3, 0.3) give a length of about 0.42, so walking at 10 targets about 4.2;
			// a single 0.3 axis targets 3.
			targetSpeed *= m_currentSpeed;
			
			// 角色当前速度由上一帧移动到下一帧要达到的速度 targetSpeed 的过程中，用线性插值
			m_moveSpeed = Mathf.Lerp(m_moveSpeed, targetSpeed, curSmooth);
			
	      	if (m_moveSpeed < walkSpeed * 0.3f)
	      	{
	        	m_walkTimeStart = Time.time;
	      	}
		}
		else        // In air controls
		{
			// In the air, speed and facing stay frozen; input only adds to m_inAirVelocity.
			if (m_jumping)
			{
				m_lockCameraTimer = 0.0f;
			}
			
			if (m_isMoving)
			{
				// Normalised, so each frame adds inAirControlAcceleration times deltaTime whatever
				// the stick size, accumulating until landing.
				m_inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
			}
		}
	}

	
	// 处理跳跃
	private void _applyJumping ()
	{
		// Prevent jumping too fast after each other
		if (m_lastJumpTime + m_jumpRepeatTime > Time.time)
		{
			return;
		}
		
		// A launch needs ground, canJump and a press within m_jumpTimeout; the message reaches
		// Msg_DidJump here, which clears the press.
		if (IsGrounded() && canJump && Time.time < m_lastJumpButtonTime + m_jumpTimeout)
		{
			m_verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
			SendMessage("Msg_DidJump", SendMessageOptions.DontRequireReceiver);

		}

	}

	// 处理重力
	private void _applyGravity ()
	{
		// When we reach the apex of the jump we send out a message（到达跳跃高度顶峰时发消息）
		if (m_jumping && !m_jumpingReachedApex && m_verticalSpeed <= 0.0f)
		{
			m_jumpingReachedApex = true;
			SendMessage("Msg_DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
		}
		
		// The reset each grounded frame keeps gravity from building up while standing.
		if (IsGrounded())
		{
			m_verticalSpeed = 0.0f;
		}
		else
		{
			m_verticalSpeed -= gravity * Time.deltaTime;
		}
	}

	
	void _startMotor ()
	{
        if (characterController == null)
            return;

		// Calculate actual motion using moveDirection from updateDirection and current moveSpeed from updateDirection
		// vert movement is only regulated by the ground and gravity
		Vector3 movement = moveDirection * m_moveSpeed +
							new Vector3 (0.0f, m_verticalSpeed, 0.0f) + m_inAirVelocity;

		movement *= Time.deltaTime;

		// Move the controller
		m_collisionFlags = characterController.Move(movement);
		
		// Set rotation to the move direction
		if (IsGrounded())
		{
			// On the ground the character faces moveDirection, which keeps its last value when
			// input stops.
			transform.rotation = Quaternion.LookRotation(moveDirection);
		}
	    else
	    {
	      	// In the air it faces its horizontal travel; tiny moves are skipped so LookRotation
	      	// never gets a near-zero vector.
	      	Vector3 xzMove = movement;
	      	xzMove.y = 0f;
	      	if (xzMove.sqrMagnitude > 0.001f)
	      	{
	        	transform.rotation = Quaternion.LookRotation(xzMove);
	      	}
    	}
		
		// We are in jump mode but just became grounded
		if (IsGrounded())
		{
			m_lastGroundedTime = Time.time;
			m_inAirVelocity = Vector3.zero;
			if (m_jumping)
			{
				m_jumping = false;
				SendMessage("Msg_DidLand", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
