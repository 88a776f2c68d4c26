/*
 * Moves a character over a sphere centred on the world origin, steering relative to the main
 * camera. Input only sets the X/Y factors: joystick events are subscribed for the main player, and
 * _getInput reads screen touch or the right mouse button. Each Update, _updateDirection turns
 * those factors into a direction tangent to the sphere and eases the speed toward its target.
 * FixedUpdate then moves the rigidbody. StartMove must come before UpdateMove, because UpdateMove
 * ignores input while not moving. StartMove and StopMove also send animation and foot-effect
 * messages and fade the main UI.
 */
using UnityEngine;
using TalriTia.Utility;
 
public class MbGravityCharacterCtrl : MonoBehaviour {

    public float walkSpeed = 1.0f;
	public float runSpeed = 3.0f; 

	public float speedSmoothing = 10.0f;

    private bool m_bPlayerStartMove = false;
	private Vector3 moveDirection = Vector3.zero;

    private float m_currentSpeed;
    private float m_moveSpeed = 0.0f;
    private float m_angleDeg = 0.0f;

    private float m_fMoveXFactor = 0.0f;
    private float m_fMoveYFactor = 0.0f;

    private MbPlanetTerrainAttr m_planetTerrainAttr;

    // 是否为主控MbPlayer
    private bool m_bMainPlayer = false;
    public bool IsMainPlayer
    {
        get { return m_bMainPlayer; }
        set { 
            // Unsubscribing under the old flag and resubscribing under the new one keeps at most
            // one joystick subscription, even if the flag is set to true twice.
            OnDisable();
            m_bMainPlayer = value;

            OnEnable();
        }
    }

    private Vector3 m_targetMovePosition = Vector3.zero;

	void Awake () {
		
	}
	
	void Start () {
        // Seeding moveDirection with the facing means the first rotation in Update never gets a
        // zero look vector.
        moveDirection = transform.forward;
	}
	
	void Update () 
	{
		// 摇杆接管输入
		if( m_bMainPlayer &&
            CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER) &&
            !CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
		{
            _getInput();
        }
		
		// 移动方向偏移 
		_updateDirection();
		
		// Rotation is applied only while the smoothed speed is positive, so a standing character
		// keeps its facing.
		if( m_moveSpeed > 0.0f )
		{
			// Using transform.up as the up hint keeps the character's current up axis while it
			// turns.
			transform.rotation = Quaternion.LookRotation(moveDirection, transform.up);
		}
    } 

    void OnEnable()
    {
        if (m_bMainPlayer)
        {
            EasyJoystick.On_JoystickMoveStart += OnJoystickMoveStart;
            EasyJoystick.On_JoystickMove += OnJoystickMove;
            EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;

            // In any mode other than joystick, the lobby's joystick flags are reset.
            if (CSingleton<CSystemSettings>.Instance.MoveCtrlType != CSystemSettings.EMoveControlType.E_JOYSTICK)
            {
                MbLobbySystem.MInstance.ResetJoyStickFlags();
            }
        }
    }

    void OnDisable()
    {
        if (m_bMainPlayer)
        {
            EasyJoystick.On_JoystickMoveStart -= OnJoystickMoveStart;
            EasyJoystick.On_JoystickMove -= OnJoystickMove;
            EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
        }
    }
	
	void OnGUI()
	{
		if( m_bMainPlayer && MbLobbyConfig.MInstance.m_ShowCoordinate)
        {			
           GUI.Label(new Rect(20, 20, 200, 20), string.Format("位置: X:{0:N2} Y:{1:N2} Z:{2:N2}", transform.position.x, transform.position.y, transform.position.z));
        }  
	}

    void FixedUpdate () 
	{ 		
		// 开始移动
		_startRigidBodyMotor();
    }   

    public void Msg_StopMove()
    {
        StopMove();
    }

    private void OnJoystickMoveStart(MovingJoystick move)
    {
        // Only the left joystick drives movement; other joysticks are ignored in all three
        // handlers.
        if (move.joystickName != CGlobalConfig.leftJoystickNameString)
        {
            return;
        }
        // Starting requires the control flag, but OnJoystickMoveEnd stops without checking it, so
        // release always ends movement.
        if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
        {
            StartMove();
        }
    }

    private void OnJoystickMove(MovingJoystick move)
    {
        if (move.joystickName != CGlobalConfig.leftJoystickNameString)
        {
            return;
        }

        if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
        {
            // Only the axis values are kept by UpdateMove; the angle does not affect movement.
            UpdateMove(move.joystickAxis.x, move.joystickAxis.y, move.Axis2Angle(true));
        }
    }


    private void OnJoystickMoveEnd(MovingJoystick move)
    {
        if (move.joystickName != CGlobalConfig.leftJoystickNameString)
        {
            return;
        }
        StopMove();
    }

    public bool IsMoving()
    {
        return m_bPlayerStartMove;
    }

    public void StartMove(bool useWalk = false)
	{
        // m_currentSpeed becomes the speed cap that _updateDirection scales by stick magnitude.
        // Run is the default.
        m_bPlayerStartMove = true;

        // 按下走，默认也开跑
        if (useWalk)
        {
            m_currentSpeed = walkSpeed;    
            // DontRequireReceiver means no error is raised when no component handles the message.
            SendMessage("Msg_PlayAnimWalk", walkSpeed, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            m_currentSpeed = runSpeed;    
            SendMessage("Msg_PlayAnimRun", runSpeed, SendMessageOptions.DontRequireReceiver);
        }

        // 脚底star粒子效果
        if (IsMainPlayer)
        {
            SendMessage("Msg_StartFootEffect", SendMessageOptions.DontRequireReceiver);

            // 隐藏主界面按钮
            if (MbUIManager.MInstance.UIRoot2D)
            {
                MbUIFadeHelper helper = MbUIManager.MInstance.UIRoot2D.GetComponent<MbUIFadeHelper>();
                if (helper)
                {
                    // The UI fades out over 0.5 s when moving starts and fades back in over 0.1 s
                    // in StopMove.
                    helper.FadeOutUI(0.5f);
                }
            }
        }
	}
  
    public void UpdateMove(float deltaX, float deltaY, float angleDeg)
    {
        if (!m_bPlayerStartMove)
        {
            return;
        }

        // A zero offset keeps the previous factors, so a centred stick or touch does not reset the
        // direction.
        if (deltaX != 0 || deltaY != 0)
        {
            m_fMoveXFactor = deltaX;
            m_fMoveYFactor = deltaY;
        }

        if (m_angleDeg != angleDeg)
        {
        }
    }


    public void StopMove()
	{
        // The guard makes repeated stops harmless, so the wait animation, effect stop and UI
        // fade-in fire once per stop.
        if (!m_bPlayerStartMove)
        {
            return;
        }

        m_bPlayerStartMove = false;

        // Zeroed factors give a zero target speed, so _updateDirection eases the character to a
        // halt rather than cutting speed instantly.
        m_fMoveXFactor = 0;
        m_fMoveYFactor = 0;
		
		// 通知动画控制器播放
		SendMessage("Msg_PlayAnimWait", SendMessageOptions.DontRequireReceiver);

        if (IsMainPlayer)
        {
            SendMessage("Msg_StopFootEffect", SendMessageOptions.DontRequireReceiver);

            // 显示主界面按钮
            if (MbUIManager.MInstance.UIRoot2D)
            {
                MbUIFadeHelper helper = MbUIManager.MInstance.UIRoot2D.GetComponent<MbUIFadeHelper>();
                if (helper)
                {
                    helper.FadeInUI(0.1f);
                }
            }
        }
    }

    public void MoveToPosition(Vector3 targetPosition)
    {
        // 转向
        Vector3 dir = targetPosition - transform.position;
        // The character turns to face the target immediately.
        transform.forward = dir.normalized;

        // 线段移动
        m_targetMovePosition = targetPosition;
    }

    public void RotateTo(Quaternion rot)
    {
        transform.rotation = rot;
	    // Resyncing moveDirection stops the next Update from rotating back to the old heading.
	    moveDirection = transform.forward;
    }


    private void _getInput()
    {
        // 如果摸了则不触发其他操作
        if (CGlobalConfig.IsHoverUI() || CGlobalConfig.IsClickFunctionObject(CSingleton<CSceneSystem>.Instance.Position == CSceneSystem.EPosition.E_HOME))
        {
            // While the pointer is over UI or a function object, input is ignored, and movement
            // stops only once no touches remain.
            if (Input.touchCount == 0 && m_bPlayerStartMove)
            {
                StopMove();
            }
            return;
        }

        // Only screen-touch mode is polled here; joystick mode is driven by the event handlers.
        if (CSingleton<CSystemSettings>.Instance.MoveCtrlType == CSystemSettings.EMoveControlType.E_SCREENTOUCH)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    StartMove();
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    StopMove();
                }
                else
                {
                    // Offsets are measured from the screen centre. On a 1920×1080 screen, a finger
                    // at (1160, 540) gives deltaX 200 and deltaY 0.
                    Vector3 centerPoint = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                    Vector3 fingerPoint = Input.GetTouch(0).position;
                    float deltaX = fingerPoint.x - centerPoint.x;
                    float deltaY = fingerPoint.y - centerPoint.y;
                    // Atan2(x, y) measures clockwise from screen-up. With the example above,
                    // Atan2(200, 0) gives 90°.
                    float angleDeg = Mathf.Atan2(deltaX, deltaY) * Mathf.Rad2Deg;

                    UpdateMove(deltaX, deltaY, angleDeg);
                }
            }
            else
            {
                // With no touches, holding the right mouse button emulates a finger using the same
                // centre-offset math.
                if (Input.GetMouseButtonDown(1))
                {
                    StartMove();
                }
                else if (Input.GetMouseButtonUp(1))
                {
                    StopMove();
                }
                else if (Input.GetMouseButton(1))
                {
                    Vector3 centerPoint = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                    Vector3 fingerPoint = Input.mousePosition;
                    float deltaX = fingerPoint.x - centerPoint.x;
                    float deltaY = fingerPoint.y - centerPoint.y;
                    float angleDeg = Mathf.Atan2(deltaX, deltaY) * Mathf.Rad2Deg;

                    UpdateMove(deltaX, deltaY, angleDeg);
                }
                else
                {
                    // If the button is not held but the character is still moving, movement stops.
                    if (m_bPlayerStartMove)
                    {
                        StopMove();
                    }
                }
            }             
        } 
    }
    
    // 根据偏移方向更新 moveDirection
    private void _updateDirection()
    {
        if (Camera.main == null)
            return;
        
        bool newMove = true;
        Transform camTrans = Camera.main.transform;
        // This vector points from the character toward the world origin. Crossing it with the
        // camera-to-character vector gives a right axis, and crossing back gives the camera's
        // forward projected onto the tangent plane.
        Vector3 up = -transform.position.normalized;
        Vector3 forward = (transform.position - camTrans.position).normalized;
        Vector3 right = Vector3.Cross(forward, up).normalized;
        Vector3 forwardNormalized = Vector3.Cross(up, right).normalized;

        float dY = m_fMoveYFactor;
        float dX = m_fMoveXFactor;

        Vector3 dirction = dX * right + dY * forwardNormalized;
        Debug.DrawLine(transform.position, transform.position + forwardNormalized * 5.0f, Color.blue);
        Debug.DrawLine(transform.position, transform.position + right * 5.0f, Color.red);

        // A zero direction keeps the last moveDirection, so the facing persists while slowing
        // down.
        if (newMove && dirction != Vector3.zero)
        {
            moveDirection = dirction.normalized; 
        }

        // Smooth the speed based on the current target direction
        float smoothFactor = speedSmoothing * Time.deltaTime;
         
        // Choose target speed 
        float fMinSpeed = Mathf.Min(dirction.magnitude, 1.0f);
        // Magnitude is capped at 1, so large pixel offsets from touch still give full speed. A
        // stick at (0.3, 0.4) gives 0.5 × 3 = 1.5 at run speed. With speedSmoothing 10 and a 0.016
        // s frame, m_moveSpeed closes 16% of the gap each frame.
        fMinSpeed *= m_currentSpeed;

        // Lerp 移动速度
        m_moveSpeed = Mathf.Lerp(m_moveSpeed, fMinSpeed, smoothFactor); 
    } 

    // 开始移动
    private void _startRigidBodyMotor()
    {
        // Motion is skipped without a rigidbody, or when its constraints are exactly
        // FreezeRotation combined with FreezePosition.
        if( rigidbody == null || rigidbody.constraints == (RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezePosition))
        { 
			return;
		}

        // Calculate actual motion
        Vector3 movement = moveDirection * m_moveSpeed * Time.deltaTime;
        // MovePosition is called only for non-zero motion. Inside FixedUpdate, Time.deltaTime
        // yields the fixed step.
        if (movement != Vector3.zero )
        {
            Vector3 targetPosition = rigidbody.position + movement;
            rigidbody.MovePosition(targetPosition);
        }  
	} 
    
}
