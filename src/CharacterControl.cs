/*
 * Runs the player's runner character each frame: it reads keyboard, tilt and swipe input, moves a
 * CharacterController forward along the current road direction, and applies jump, glide, stumble
 * and boost changes. It also times power-ups such as protection, magnet, slow-down and rocket.
 * Road, corner and obstacle objects call its public methods to change direction, kill the player
 * or grant items. Dead hands control to GameManager.ShowSaveMe, after which SaveMe and then Relive
 * restore the run. Most tuning values and timers live in GameManager.PlayerVarManager and are
 * shared with other components, while the monster chaser, camera follow and gun are steered
 * through fields set here.
 */
using UnityEngine;
using System.Collections;

public class CharacterControl : MonoBehaviour
{
	/// <summary>
	/// Movement mode that selects the input rules, gravity handling and animation; a new jump is
	/// refused only while Jumping, and a glide can start only from Running.
	/// </summary>
	private enum CharacterState
	{
		Running = 1,
		Jumping,
		Gliding
	}
	
	private enum RunningState
	{
		NormalRun = 0,
		GunRun,
	}

	/// <summary>
	/// None is 0, so m_CurrentSwipeDirection starts as None with no initializer; MoveUp and
	/// MoveDown set Up or Down, and PlayerInput consumes them.
	/// </summary>
	public enum SwipeDirection
	{
		Right = 1,
		Left,
		Up,
		Down,
		None = 0
	}
    //////////////////////////////////////////////////
    public static bool sc2to1 = false;
    public static int countBox = 0;
    public static CharacterControl self;
    public UILabel l1;
    //////////////////////////////////////////////////
	private Vector3 m_MoveDirection = Vector3.zero;
	private CharacterController m_Controller;
	private SwipeDirection m_CurrentSwipeDirection;
	//存储CharacterController.Move的返回值，表示角色移动时的碰撞情况
	private CollisionFlags m_CollisionFlags;
	private Road m_RoadManager;
	/// <summary>
	/// False from Dead until Relive; while false, Update skips input, movement, mileage and
	/// power-up timing.
	/// </summary>
	private bool m_IsAlive = true;
	private Vector3 m_HorizontalDirection = Vector3.zero;
	/// <summary>
	/// Pause bookkeeping for GetPauseTime; with both at -50 the paused span works out to 0.
	/// </summary>
	private float m_LastPauseTime = -50f;
	private float m_LastContinueTime = -50f;
	private float m_OldMoveSpeed = 1.0f;
	/// <summary>
	/// Stored by RoadEnter and used by SaveMe as the respawn point.
	/// </summary>
	private Vector3 m_RelivePostion = Vector3.zero;
	
	//记录玩家获得的金币数、分数、路程米数
	[HideInInspector]
	public int CurrentCoins;
	[HideInInspector]
	public float CurrentScores;
	[HideInInspector]
	public float CurrentMeters;
    //////////////////////////////////////////////////
    public bool isCreatBox = false;
    public float countCreat = 0;
	[HideInInspector]
	public int CurrentAttacks;
	
	private GameManager m_GameManager;
	
	//玩家角色的特效及变换
	public PlayerEffect PlayerEffectVar;
	public CharacterTypes CharacterType;
	//保存摄像机跟踪相机的变量
	private SmoothFollow m_CameraFollow;
	private PropType m_CurrentPropType = PropType.None;
	private int m_CurrentMeterRate;
	//当心转弯时禁止玩家移动的标记
	[HideInInspector]
	public bool IsEnterTurnCorner;

	private AnimationClip m_CurrentRunAni;
    CharacterState m_CharacterState = CharacterState.Running;
	
	//记录怪兽追踪玩家的时间，体现怪兽与玩家距离远时逐渐消失的效果		
	private float m_MonsterFollowTime;
	/// <summary>
	/// Time of the last stumble; -50 keeps the 3-second slowdown window closed at start.
	/// </summary>
	private float m_LastStumblingTime = -50f;
	private float m_StumblingTimeOut = 3f;
	private float m_StumblingSpeed;
	private Transform m_ShotTargetTransform;
	private RunningState m_CurrentRunningState = RunningState.NormalRun;
	public Transform Parent_LongGunOn;
	public Transform Parent_ShortGunOn;
	public Transform Parent_LongGunOff;
	public Transform Parent_ShortGunOff;
	
	//枪械既可以长枪也可以短枪，判断的标记
	private GameObject m_MyGunObj;
	[HideInInspector]
	public bool IsLongGun;
	LayerMask m_ShotMask = -1;
	LayerMask m_HallMask = -1;
	
	/// <summary>
	/// Last obstacle passed to HitHall, HitEdge or HitBarrier, so repeated calls for the same
	/// object count only once; RoadEnter clears it.
	/// </summary>
	private GameObject m_TheHitGameObject;
	
	[HideInInspector]
	public float ReloadBulletTime;
	
	public ParticleSystem BigCoinEffect;
	public ParticleSystem SmallCoinEffect;
	public ParticleSystem MagnetEffect;
	private float m_CoinEffectTime;
	private float m_EatCoinAudioTime = 0.5f;
	private float m_EatCoinAudioPitch = 1.0f;
	private float m_MagnetTime;
	/// <summary>
	/// Seconds of protection left; any value above 0 blocks death from halls, edges, barriers and
	/// zombies.
	/// </summary>
	public float m_ProtectedTime = -10f;
	[HideInInspector]
	public int CollectBoxNum;
	private bool m_IgnoreZombieCollider;
	[HideInInspector]
	public Vector3 MagnetPositon;
	
	//记录怪兽的位置，用于磁性效果
	[HideInInspector]
	public float BossMeter;
	[HideInInspector]
	public MonsterFollow TheMonsterFollow;
	/// <summary>
	/// Last mileage value shown, so each milestone is announced once even though the integer
	/// distance stays the same for several frames.
	/// </summary>
	private int m_ShowMileageMeters;
	
	private FlickerManager m_FlickerManager;

	void Awake ()
	{
        self = this;
        countBox = 0;
        sc2to1 = false;
		// Layer masks built by bit shifting: shot targets use layer 16, and the line-of-sight wall
		// test uses layer 15.
		m_ShotMask = (1 << 16);
		m_HallMask = (1 << 15);
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();

		/////////////////////////////////////////
		TheMonsterFollow = m_GameManager.MonsterObj.GetComponent<MonsterFollow>();
		// The monster chaser targets this transform, starts running and is made active;
		// m_MonsterFollowTime gives it 10 seconds before Update sends it away.
		TheMonsterFollow.target = transform;
		TheMonsterFollow.SetMonsterState(MonsterState.Run);
		TheMonsterFollow.SetFollowDistance(3.5f,TheMonsterFollow.distance, delegate {
			
		});
		m_MonsterFollowTime = 10f;
		m_GameManager.MonsterObj.SetActiveRecursively(true);		
		
		// Keeps the normal body material so that ApplyProtection and BlinkProtectEffect can
		// restore it after swapping in the protection material.
		PlayerEffectVar.OldMaterial = PlayerEffectVar.MainRender.material;
		m_GameManager.GameAudioManager.PlayMonsterSound();
		// Glide duration equals the glide clip length, so the Gliding state lasts one play of that
		// animation.
		m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout = animation[m_GameManager.PlayerVarManager.GlideAnimation.name].length;
	}
	
	// Use this for initialization
	void Start ()
	{
        isCreatBox = false;
        countCreat = 0;
		m_MoveDirection = transform.TransformDirection(Vector3.forward);
		m_Controller = GetComponent<CharacterController>();
		m_CameraFollow = Camera.mainCamera.GetComponent<SmoothFollow>();
		m_OldMoveSpeed = m_GameManager.PlayerVarManager.MoveSpeed;
		
		// The equipped gun comes from GameManager and starts holstered on the long or short
		// off-mount; CheckShotTarget later moves it between the on and off mounts.
		m_MyGunObj = GameManager.Instance.CurrentInstanceWeapon;
		IsLongGun = m_MyGunObj.GetComponent<Gun>().IsLongGun;
		if(IsLongGun)
		{
			EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOff);
		}
		else
		{
			EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOff);
		}
		
		if(CharacterType == CharacterTypes.Girl)
		{
			m_CurrentRunAni = m_GameManager.PlayerVarManager.GirlRunAnimation;
		}
		else
		{
			m_CurrentRunAni = m_GameManager.PlayerVarManager.BoyRunAnimation;
		}
		
		// Requires a scene object named FlickerManager that carries that component.
		m_FlickerManager = GameObject.Find("FlickerManager").GetComponent<FlickerManager>();
	}
	
	void OnEnable()
	{
		// Swipe handlers are added here and removed in OnDisable, so a disabled character stops
		// reacting; both use the m_GameManager that Awake set, and Unity runs Awake before
		// OnEnable.
		m_GameManager.GameFingerAction.FingerMoveUp += MoveUp;
		m_GameManager.GameFingerAction.FingerMoveDown += MoveDown;
	}
	
	void OnDisable()
	{
		m_GameManager.GameFingerAction.FingerMoveUp -= MoveUp;
		m_GameManager.GameFingerAction.FingerMoveDown -= MoveDown;
	}
	
	void MoveUp()
	{
        Debug.Log("UUUUUUP");
		// Only records the swipe; PlayerInput performs the jump on its next call.
		if(m_CharacterState != CharacterState.Jumping)
		{
			m_CurrentSwipeDirection = SwipeDirection.Up;
		}
	}
	void MoveDown()
	{
        Debug.Log("DDDDDDDDDW");
		if(m_CharacterState == CharacterState.Running)
		{
			m_CurrentSwipeDirection = SwipeDirection.Down;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//暂停界面弹出时停止所有运动
		if(m_GameManager.IsPaused == true)
		{
			return;
		}

		if(m_IsAlive == true)
		{
            // The static sc2to1 flag is cleared on every frame the character is alive.
            if (sc2to1)
            {
                sc2to1 = false;
            }

            // Player control starts only after the first 50 meters, so swipes recorded earlier
            // stay pending until then.
            if (CurrentMeters > 50)
            {
                PlayerInput();
            }
			// Distance grows by speed times frame time: speed 10 over a 0.02 s frame adds 0.2 m.
			// GameManager.counts accumulates the same amount.
			CurrentMeters += m_GameManager.PlayerVarManager.MoveSpeed * Time.deltaTime;
            GameManager.counts += m_GameManager.PlayerVarManager.MoveSpeed * Time.deltaTime;

			//奔跑的路程数显示相关代码
			if(CurrentMeters < 1000)
            {
				// Under 1000 m only the 500 m mark is announced; the m_ShowMileageMeters check
				// stops repeats across the frames whose integer distance is 500.
				if((int)CurrentMeters == 500 && m_ShowMileageMeters != 500)
				{
					m_ShowMileageMeters = 500;
					StartCoroutine(GameManager.Instance.GamePlayingShowGUI.ShowMileageMeters(m_ShowMileageMeters));
				}
            }
            else
            {
				// From 1000 m on, each whole thousand is announced once. After 3000 m each mark
				// also raises MoveSpeed by 1 until it reaches 17: at 4000 m speed 16 becomes 17,
				// and at 5000 m it stays at 17.
				if((int)CurrentMeters % 1000 == 0 && m_ShowMileageMeters != (int)CurrentMeters)
				{
					m_ShowMileageMeters = (int)CurrentMeters;
					
					if(m_ShowMileageMeters > 3000 && m_GameManager.PlayerVarManager.MoveSpeed < 17)
					{
						m_GameManager.PlayerVarManager.MoveSpeed ++;
					}
			        StartCoroutine(GameManager.Instance.GamePlayingShowGUI.ShowMileageMeters(m_ShowMileageMeters));
				}
            }
			
			//显示分数
			m_GameManager.GUIManager.ShowGameScore((int)CurrentScores);

			// Order matters: ApplyProtection turns the flicker cubes off when unprotected,
			// ApplyAccelerSpeed turns them back on during most of a rocket boost, and
			// ApplySlowSpeed sets Time.timeScale last.
			ApplyProtection();
			ApplyCoinEffect();
			ApplyMagnet();
			ApplyAccelerSpeed();
			ApplySlowSpeed();

			transform.rotation = Quaternion.LookRotation(m_MoveDirection);

			//计算加速、闪电效果带来的实际移动速度
			Vector3 moveDirection = m_MoveDirection * (m_GameManager.PlayerVarManager.MoveSpeed - m_StumblingSpeed) * m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate + new Vector3(0, m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed, 0);
			moveDirection *= Time.deltaTime;
			
			//实际移动角色
			m_CollisionFlags = m_Controller.Move(moveDirection);
			
			//计算下落时的移动量
			ApplyGravity();

			if(IsGrounded() == true)
			{
				//落地时切换动作
				if(m_CharacterState == CharacterState.Jumping)
				{
					// Landing from a jump clears the apex flag and vertical speed, and tells the
					// camera and monster that the jump is over.
					m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = false;
					m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = 0;
					m_CharacterState = CharacterState.Running;
					m_CameraFollow.isJump = false;
					TheMonsterFollow.IsJump = false;
					m_GameManager.GameAudioManager.PlayJumpToGroundSound();
				}

				//计算滑翔限时
				if(GetTime() < m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime + m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout)
				{
					m_CharacterState = CharacterState.Gliding;
				}
				else //落地时，玩家状态变为奔跑
				{
					m_CharacterState = CharacterState.Running;
				}
			}

			//根据角色的状态播放不同的动作
			CharacterAnimationControl();
		}
		else //角色死亡时时间的控制，并将镜头拉开
		{
			// After death, any slow-down is cancelled once and the camera rotation is reset.
			if(Time.timeScale != 1f)
			{
				Time.timeScale = 1f;
				m_CameraFollow.rotateRight = 0f;
			}
		}

		// This runs whether the player is alive or not: for 3 seconds after a stumble, 3 is
		// subtracted from forward speed.
		if(IsInTime(m_LastStumblingTime, m_StumblingTimeOut))
		{
			m_StumblingSpeed = 3f;
		}
		else
		{
			m_StumblingSpeed = 0f;
		}
		
		if(m_IsAlive == true)
		{
			//怪兽与玩家之间距离的计算
			if(m_MonsterFollowTime > 0f)
			{
				// When the chase timer crosses 0, the monster is sent back and deactivated by the
				// callback; later frames skip this because the timer stays at or below 0.
				m_MonsterFollowTime -= Time.deltaTime;
				if(m_MonsterFollowTime <= 0f)
				{
					TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance ,3.5f, ()=>
					{
						m_GameManager.MonsterObj.SetActiveRecursively(false);
					});
				}
			}
	
			if(m_CharacterState == CharacterState.Running)
			{
				// Aiming only happens while running, so during jumps and glides the gun keeps its
				// previous mount and target.
				CheckShotTarget();
			}
		}
		
		if(ReloadBulletTime > 0f)
		{
			ReloadBulletTime -= Time.deltaTime;
		}
		
		// Small-coin pitch resets to 1.0 once 0.5 s pass without a small coin.
		if(m_EatCoinAudioTime > 0f)
		{
			m_EatCoinAudioTime -= Time.deltaTime;
		}
		else
		{
			m_EatCoinAudioPitch = 1.0f;
		}
	}
	
	/// <summary>
	/// Reads keys, tilt and pending swipes; keys and swipes follow the same jump and glide rules.
	/// </summary>
	void PlayerInput()
	{
		//利用键盘实现控制角色跳、滑行、向左转、向右转是为方便测试而增加。
		if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
		{
			if(m_CharacterState != CharacterState.Jumping)
			{
				m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = false;
				m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = -50f;
				// Launch speed sqrt(2·h·g) reaches height h under gravity g: JumpHeight 2 and
				// Gravity 20 give sqrt(80), about 8.94. LastGlideTime of -50 closes any glide
				// window, so landing does not fall back into Gliding.
				m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = Mathf.Sqrt(2f * m_GameManager.PlayerVarManager.JumpGlideVar.JumpHeight * m_GameManager.PlayerVarManager.JumpGlideVar.Gravity);
				m_CharacterState = CharacterState.Jumping; //角色状态变成跳
				m_GameManager.GameAudioManager.PlayJumpSound();
				m_CameraFollow.isJump = true;
				m_CameraFollow.jumpBeforeY = transform.position.y;
				TheMonsterFollow.IsJump = true;						
				TheMonsterFollow.JumpY = transform.position.y;
			}
		}
		else if(Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
		{
			if(m_CharacterState == CharacterState.Running)
			{
				// Recording the start time is what keeps Update in the Gliding state until
				// GlideTimeout passes.
				m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = Time.time;					
				m_CharacterState = CharacterState.Gliding; //角色状态变成滑翔
				m_GameManager.GameAudioManager.PlayGlideSound(m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout);
			}
		}
		else if(Input.GetKeyDown(KeyCode.K))
		{
			// Turning needs the ready-turn flag and a current road; the key only sets the
			// requested turn state and does not rotate the player here.
			if(m_GameManager.PlayerVarManager.TurnVar.IsEnterReadyTurn == true && m_RoadManager != null)
			{
				if(m_RoadManager.CanTurnDirection == AllowTurnDirection.Left || m_RoadManager.CanTurnDirection == AllowTurnDirection.Both)
				{
					m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Left; //向左转
				}
			}
		}
		else if(Input.GetKeyDown(KeyCode.L))
		{
			if(m_GameManager.PlayerVarManager.TurnVar.IsEnterReadyTurn == true && m_RoadManager != null)
			{
				if(m_RoadManager.CanTurnDirection == AllowTurnDirection.Right || m_RoadManager.CanTurnDirection == AllowTurnDirection.Both)
				{
					m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Right; //向右转
				}
			}
		}
		
		//a为重力加速度，角色平面运行时受重力影响大小为m_Controller.Move(a * 15 * Time.deltaTime)，与15（10米/秒的平方）等同
		m_Controller.Move(Vector3.right * Input.acceleration.x * 15 * Time.deltaTime);
		m_Controller.Move(Vector3.right * Input.GetAxis("Horizontal") * 10 * Time.deltaTime);
			
		if(IsEnterTurnCorner == true || m_RoadManager == null)
		{
			m_HorizontalDirection = Vector3.zero;
		}
		if(m_HorizontalDirection.magnitude > 1f)
		{
			m_HorizontalDirection.Normalize();
		}
		
		//触屏滑动状态判断
		if(m_CurrentSwipeDirection == SwipeDirection.Up)
		{
			// The pending swipe is cleared even when the jump is refused, so it cannot fire later.
			m_CurrentSwipeDirection = SwipeDirection.None;
			if(m_CharacterState != CharacterState.Jumping)
			{
				m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = false;
				m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = -50f;
				m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = Mathf.Sqrt(2f * m_GameManager.PlayerVarManager.JumpGlideVar.JumpHeight * m_GameManager.PlayerVarManager.JumpGlideVar.Gravity);
				m_CharacterState = CharacterState.Jumping; //角色状态变成跳
				m_GameManager.GameAudioManager.PlayJumpSound();
				m_CameraFollow.isJump = true;
				m_CameraFollow.jumpBeforeY = transform.position.y;
				TheMonsterFollow.IsJump = true;						
				TheMonsterFollow.JumpY = transform.position.y;
			}
		}
		else if(m_CurrentSwipeDirection == SwipeDirection.Down)
		{
			m_CurrentSwipeDirection = SwipeDirection.None;
			if(m_CharacterState == CharacterState.Running)
			{
				m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = Time.time;					
				m_CharacterState = CharacterState.Gliding; //角色状态变成滑翔
				m_GameManager.GameAudioManager.PlayGlideSound(m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout);
			}
		}
		
		// Builds a tilt vector perpendicular to the run direction in the XZ plane. Running along
		// +Z with tilt y 0.5 and sensitivity 2 gives x = -1. The vector is zeroed inside a turn
		// corner or when there is no road, and capped at length 1.
		m_HorizontalDirection.x = -Input.acceleration.y * m_MoveDirection.z * GlobalVariables.SensitivityValue;
		m_HorizontalDirection.z = Input.acceleration.y * m_MoveDirection.x * GlobalVariables.SensitivityValue;
		if(IsEnterTurnCorner == true || m_RoadManager == null)
		{
			m_HorizontalDirection = Vector3.zero;
		}
		if(m_HorizontalDirection.magnitude > 1f)
		{
			m_HorizontalDirection.Normalize();
		}
	}
	
	/// <summary>
	/// 吸金币效果定时
	/// </summary>
	void ApplyCoinEffect()
	{
		// Both coin emitters stop 1 second after the last EatCoin, since each coin resets this
		// timer to 1.
		if(m_CoinEffectTime > 0f)
		{
			m_CoinEffectTime -= Time.deltaTime;
			if(m_CoinEffectTime <= 0f)
			{
				if(BigCoinEffect.enableEmission == true)
				{
					BigCoinEffect.enableEmission = false;
				}
				
				if(SmallCoinEffect.enableEmission == true)
				{
					SmallCoinEffect.enableEmission = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 玩家加速的道具时间量设置
	/// </summary>
	void ApplyAccelerSpeed()
	{
		// The boost is active while CurrentMeters is at most LastAccelerMeters + AccelerMeters: a
		// rocket taken at 1200 m with 300 m lasts until 1500 m.
		if(IsInMeters(m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters, m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters))
		{
			m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate = m_GameManager.PlayerVarManager.AccelerVar.AccelerRate;
			// During a boost, turns are taken automatically: Left when only left is allowed, and
			// Right for Right or Both.
			if(m_GameManager.PlayerVarManager.TurnVar.IsEnterTurn == true && m_RoadManager != null)
			{
				if(m_RoadManager.CanTurnDirection == AllowTurnDirection.Left)
				{
					m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Left;
				}
				else if(m_RoadManager.CanTurnDirection == AllowTurnDirection.Right || m_RoadManager.CanTurnDirection == AllowTurnDirection.Both)
				{
					m_GameManager.PlayerVarManager.TurnVar.CurrentTrunState = PlayerTurnState.Right;
				}
			}
			
			//在加速时间（米数）还剩50米时开始闪烁提示加速时间即将结束
			if(IsInMeters(m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters, m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters - 50))
			{
				m_FlickerManager.SetCubesEnable(true);
			}
		}
		else
		{
			// Outside a boost the rate is 1, the cubes go off unless the protect-meters window is
			// open, and the rocket prop is reported as ended once.
			m_GameManager.PlayerVarManager.AccelerVar.CurrentAccelerRate = 1f;
			if(IsInMeters(m_GameManager.PlayerVarManager.ProtectVar.LastProtectMeters, m_GameManager.PlayerVarManager.ProtectVar.ProtectMeters) == false)
			{
				m_FlickerManager.SetCubesEnable(false);
			}

			if(m_CurrentPropType == PropType.火箭)
			{
				m_CurrentPropType = PropType.None;
				m_GameManager.SetCurrentPropType(PropType.火箭, false);
			}
		}
	}
	
	IEnumerator BlinkSpeedEffect()
	{
		yield return new WaitForSeconds(0.3f);
	}
	
	void ApplySlowSpeed()
	{
		// Sets Time.timeScale on every alive frame: SlowRate inside the slow window and 1 outside
		// it.
		if(IsInTime(m_GameManager.PlayerVarManager.SlowVar.LastSlowTime, m_GameManager.PlayerVarManager.SlowVar.SlowTimeOut))
		{
			Time.timeScale = m_GameManager.PlayerVarManager.SlowVar.SlowRate;
		}
		else
		{
			Time.timeScale = 1f;

			if(m_CurrentPropType == PropType.沙漏)
			{
				m_CurrentPropType = PropType.None;
				m_GameManager.SetCurrentPropType(PropType.沙漏, false);
			}
		}
	}
	
	void ApplyProtection ()
	{			
		// Protection runs in phases tracked in WutiBlinkState. Above 2.5 s the protection material
		// shows steadily (state 1). At 2.5 s or less, BlinkProtectEffect alternates materials
		// (state 2). At 0 or below, the normal materials return (state 0). EatProtection(5)
		// therefore gives 2.5 s solid and 2.5 s blinking.
		if(m_ProtectedTime > 0f)
		{
			if(m_ProtectedTime > 2.5f)
			{
				if(PlayerEffectVar.WutiBlinkState == 0)
				{
					PlayerEffectVar.MainRender.material = m_GameManager.WudiMaterial;
					if(PlayerEffectVar.HairMesh != null)
					{
						PlayerEffectVar.HairMesh.material = m_GameManager.WudiMaterial;
					}
					m_FlickerManager.SetCubesEnable(true);
				}
				PlayerEffectVar.WutiBlinkState = 1;				
			}
			else
			{						
				if(PlayerEffectVar.WutiBlinkState != 2)
				{
					PlayerEffectVar.WutiBlinkState = 2;
					m_FlickerManager.SetCubesBlink(true);
					StartCoroutine(BlinkProtectEffect());
				}
			}

			m_ProtectedTime -= Time.deltaTime;
		}
		else
		{
			if(PlayerEffectVar.WutiBlinkState != 0)
			{
				PlayerEffectVar.WutiBlinkState = 0;
				PlayerEffectVar.MainRender.material = PlayerEffectVar.OldMaterial;
				
				if(PlayerEffectVar.HairMesh != null)
				{
					PlayerEffectVar.HairMesh.material = PlayerEffectVar.HairMaterial;
				}
			}
			
			m_FlickerManager.SetCubesEnable(false);
			
			//保护道具的暂时消失和僵尸碰撞忽略的结合！！！
			if(m_IgnoreZombieCollider == true)
			{
				Physics.IgnoreLayerCollision(14, 16, false);
				m_IgnoreZombieCollider = false;
			}
		}
	}
	
	IEnumerator BlinkProtectEffect()
	{
		bool blinkState = false;
		// Swaps materials every 0.3 s of scaled time, starting with the normal one, until the
		// state leaves 2 or the player dies.
		while(PlayerEffectVar.WutiBlinkState == 2 && m_IsAlive == true)
		{
			if(blinkState == false)
			{
				blinkState = true;

				PlayerEffectVar.MainRender.material = PlayerEffectVar.OldMaterial;
				if(PlayerEffectVar.HairMesh != null)
				{
					PlayerEffectVar.HairMesh.material = PlayerEffectVar.HairMaterial;
				}
			}
			else
			{
				blinkState = false;
				PlayerEffectVar.MainRender.material = m_GameManager.WudiMaterial;
				if(PlayerEffectVar.HairMesh != null)
				{
					PlayerEffectVar.HairMesh.material = m_GameManager.WudiMaterial;
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	void ApplyMagnet ()
	{
		// The magnet lasts 5 seconds from EatMagnet; IsInMagnetTime reads the same counter.
		if(m_MagnetTime > 0f)
		{
			m_MagnetTime -= Time.deltaTime;
			//磁性效果时间到后，磁性改变为false
			if(m_MagnetTime <= 0f)
			{
				MagnetEffect.enableEmission = false;
			}
		}
	}
	
	IEnumerator BlinkMagnetEffect()
	{
		yield return new WaitForSeconds(0.3f);
	}
	
	void CheckShotTarget()
	{
		// Two sphere casts along forward use the layer-16 mask. A wide one (radius 3, 60 units)
		// decides whether the gun is held out, and a narrower one (radius 1.5, 50 units) picks the
		// gun's target.
		Vector3 childCenter = transform.position + m_Controller.center;
		RaycastHit shotHit;
		if(Physics.SphereCast(childCenter, 3f, transform.forward, out shotHit, 60f, m_ShotMask.value))
		{
			// A childCount of 0 means the gun is not already on that mount. With nothing ahead,
			// the gun is holstered only when no reload is pending, so reloading keeps the gun-run
			// pose.
			m_CurrentRunningState = RunningState.GunRun;

			if(IsLongGun == true && Parent_LongGunOn.childCount == 0)
			{
				EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOn);
			}
			else if(IsLongGun == false && Parent_ShortGunOn.childCount == 0)
			{
				EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOn);
			}
		}
		else if(ReloadBulletTime <= 0f)
		{
			m_CurrentRunningState = RunningState.NormalRun;

			if(IsLongGun == true && Parent_LongGunOff.childCount == 0)
			{
				EquipAndOffWeapon(m_MyGunObj, Parent_LongGunOff);
			}
			else if(IsLongGun == false && Parent_ShortGunOff.childCount == 0)
			{
				EquipAndOffWeapon(m_MyGunObj, Parent_ShortGunOff);
			}
		}
		
		RaycastHit[] shotHits = Physics.SphereCastAll(childCenter, 1.5f, transform.forward, 50f, m_ShotMask.value);
		if(shotHits.Length > 0)
		{
			// The old target is kept, with an early return that leaves the gun's fields untouched,
			// only when it matches the first hit. Otherwise each iteration overwrites the target,
			// so with hits A then B and old target B, the target becomes A and then B.
			foreach(RaycastHit tmpHit in shotHits)
			{
				if(m_ShotTargetTransform != null)
				{
					if(m_ShotTargetTransform.gameObject.Equals(tmpHit.transform.gameObject))
					{
						return;
					}
				}
				
				m_ShotTargetTransform = tmpHit.transform;
			}
			
			// A layer-15 wall between the player and the target clears the target, so the gun gets
			// none this frame.
			if(Physics.Linecast(childCenter, m_ShotTargetTransform.position, m_HallMask.value))
			{
				m_ShotTargetTransform = null;
			}
			
			m_MyGunObj.GetComponent<Gun>().ShotTarget = m_ShotTargetTransform;
			m_MyGunObj.GetComponent<Gun>().PlayerControl = this;
		}
		else
		{
			m_ShotTargetTransform = null;
			m_MyGunObj.GetComponent<Gun>().ShotTarget = null;
		}
	}
	
	void EquipAndOffWeapon(GameObject gun, Transform parentTrans)
	{
		// Reparents the gun and resets its local position, rotation and scale, so the mount alone
		// decides its placement.
		gun.transform.parent = parentTrans;
		gun.transform.localPosition = Vector3.zero;
		gun.transform.localScale = Vector3.one;
		gun.transform.localEulerAngles = Vector3.zero;
	}
	
	void ApplyGravity()
	{
		//若玩家跳至最高处下方在滑行，视作Apex已到达
		if(m_CharacterState == CharacterState.Jumping && m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex == false && m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed <= 0.0)
		{
			m_GameManager.PlayerVarManager.JumpGlideVar.JumpingReachedApex = true;
		}
			
		// Gravity only accumulates while airborne: Gravity 20 over a 0.02 s frame removes 0.4 from
		// the vertical speed.
		if(IsGrounded() == false)
		{
			//x/2*t*t与(x/4*4)/4*t*t实际上等值
			m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed -= m_GameManager.PlayerVarManager.JumpGlideVar.Gravity * Time.deltaTime;			
		}
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
	}
	
	public void RoadEnter(Road road)
	{
		// On entering a road piece, it becomes the current road, the obstacle guard is reset, and
		// the respawn point is stored. When at least two start points exist, the run direction is
		// taken from the first point to the second.
		m_RoadManager = road;
		m_TheHitGameObject = null; //撞到的对象，如栅栏等
		
		//玩家在起始路段获得复活时调用，road的RelivePointTransform既是上一个圆弧区域又是下一个圆弧区域的起点，也是僵尸路段和直线路段分界线
		m_RelivePostion = road.RelivePointTransform.position;
		if(m_RoadManager.StartRoadPoints.Length >= 2)
		{
			Vector3 movementDirection = m_RoadManager.StartRoadPoints[1].position - m_RoadManager.StartRoadPoints[0].position;
			m_MoveDirection = movementDirection.normalized;
			
			Debug.Log("进入新的道路区域啦！！！name:" + road.gameObject.name);
		}
	}
	
	/// <summary>
	/// 当角色踏进每一个可以转弯的区域前重置以下变量，起点没有CornerEnter是因为初始化游戏场景时角色都出于初始路线区域；之后角色都处于直线路线区域，RoadEnter先执行（CornerEnter后执行）将IsEnterCorner置假，直到走到有CornerEnter的转弯区域IsEnterCorner才置为真
	/// </summary>
	public void CornerEnter()
	{
		m_GameManager.PlayerVarManager.CornerVariable.IsEnterCorner = true;
		m_GameManager.PlayerVarManager.CornerVariable.IsEndCorner = false;
		m_GameManager.PlayerVarManager.CornerVariable.CornerIndex = 0;
	}
	
	/// <summary>
	/// 当角色跨出每一个可以转弯区域前重置以下变量，置IsEnterCorner为假主要是因为跨出可以转弯区域时实际所处位置为直线路线区域，RoadEnter只进行路线区域的变换，并没有对IsEnterCorner置真、假的处理
	/// </summary>
	public void CornerEnd()
	{
		m_GameManager.PlayerVarManager.CornerVariable.IsEnterCorner = false;
		m_GameManager.PlayerVarManager.CornerVariable.IsEndCorner = true;
		m_GameManager.PlayerVarManager.CornerVariable.CornerIndex = 0;
	}
	
	public void DeapFall()
	{
		// Plays the fall clip and dies without the monster closing in, since Dead skips that step
		// for DeapFall.
		animation.Play(m_GameManager.PlayerVarManager.FallDeadAnimation.name);
		Dead(DeadType.DeapFall);
	}
	
	public void HitHall(GameObject hallObj)
	{
		// Hits after death and repeated hits on the same object are ignored; a protected player
		// survives, but the object is still recorded.
		if(m_IsAlive == false)
		{
			return;
		}
		
		if(m_TheHitGameObject != null && m_TheHitGameObject.Equals(hallObj))
		{
			return;
		}
		
		m_TheHitGameObject = hallObj;
		
		if(m_ProtectedTime <= 0f)
		{
			animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
			Dead(DeadType.HitHall);
		}
	}
	
	/// <summary>
	///撞到路基
	/// </summary>
	public void HitEdge(GameObject edgeObj)
	{
		if(m_IsAlive == false)
		{
			return;
		}
		
		if(m_TheHitGameObject != null && m_TheHitGameObject.Equals(edgeObj))
		{
			return;
		}
		
		m_TheHitGameObject = edgeObj;
		
		if(m_ProtectedTime <= 0f)
		{
			// An edge only causes a stumble, and the stumble itself can be fatal.
			Stumbling();
		}
	}
	
	public bool HitZombie()
	{
		// Unlike the other hit methods, there is no alive or repeat check here; returns true when
		// the hit kills.
		if(m_ProtectedTime > 0f)
		{
			return false;
		}
		else
		{
			animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
			Dead(DeadType.HitZombie);
			return true;
		}
	}
	
	public void Stumbling()
	{
		// A stumble slows the player for 3 s and, if the chase timer has gone below 0, brings the
		// monster back for another 10 s. If the timer is still at 0 or above, including the first
		// 10 s of a run, the stumble is fatal instead.
		m_LastStumblingTime = Time.time;
		m_GameManager.GameAudioManager.PlayMonsterSound();
		Camera.main.GetComponent<CameraShake>().Shake();
		if(m_MonsterFollowTime < 0)
		{
			m_GameManager.GameAudioManager.PlaySplatSound();
			m_MonsterFollowTime = 10f;
			m_GameManager.MonsterObj.SetActiveRecursively(true);
			TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance ,TheMonsterFollow.distance, ()=>
			{
			});
		}
		else
		{
			animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
			Dead(DeadType.BarrierHit);
		}
	}
	
	public void HitBarrier(GameObject barrier)
	{
		if(m_IsAlive == false)
		{
			return;
		}
		
		if(m_TheHitGameObject != null && m_TheHitGameObject.Equals(barrier))
		{
			return;
		}
		
		m_TheHitGameObject = barrier;
		
		if(m_ProtectedTime <= 0f)
		{
			animation.Play(m_GameManager.PlayerVarManager.StandDeadAnimation.name);
			Dead(DeadType.BarrierHit);
		}
	}
	
	void Dead(DeadType type)
	{
		// Stops the run: disables the controller, cancels the magnet and detaches the camera.
		// Except for falls, the monster is brought to 0.5 and switches to eating when it arrives.
		m_IsAlive = false;
		MagnetPositon = Vector3.zero;
		m_MagnetTime = -10f;
		gameObject.GetComponent<CharacterController>().enabled = false;
		
		if(type != DeadType.DeapFall)
		{
			m_GameManager.MonsterObj.SetActiveRecursively(true);
			TheMonsterFollow.SetFollowDistance(TheMonsterFollow.currentDistance ,0.5f, ()=> 
			{
				TheMonsterFollow.SetMonsterState(MonsterState.Eat);
			});
		}
		
		Camera.main.GetComponent<SmoothFollow>().target = null;
		
		m_GameManager.GameAudioManager.PlayDeathSound(type);
		
		// ShowSaveMe gets the score, meters, coins, box count and the stand-dead clip length plus
		// 0.3 s; that clip length is passed for falls too.
		StartCoroutine(m_GameManager.ShowSaveMe((int)CurrentScores, (int)CurrentMeters, CurrentCoins, animation[m_GameManager.PlayerVarManager.StandDeadAnimation.name].length + 0.3f, CollectBoxNum));
		
		Handheld.Vibrate();
	}
	
	public void SaveMe()
	{
		// Resets timers and turn flags, sends the monster away and clears the road's objects. The
		// player is moved to the stored respawn point, facing the road direction, with 5 s of
		// protection and layer 14/16 collisions off. Requires a road from RoadEnter. m_IsAlive
		// stays false, so Relive must follow to resume Update.
		m_GameManager.PlayerVarManager.TurnVar.IsEnterTurn = false;
		m_GameManager.PlayerVarManager.TurnVar.IsEnterReadyTurn = false;
		
		m_GameManager.PlayerVarManager.MagnetVar.LastMagnetTime = -50f;
		// Moving the boost start to -1000 m makes IsInMeters fail once CurrentMeters exceeds
		// AccelerMeters - 1000.
		m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters = -1000f;
		m_ProtectedTime =  -10f;
		m_GameManager.PlayerVarManager.SlowVar.LastSlowTime = -50f;
		
		m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime = -50f;
		
		m_CameraFollow.isJump = false;
		TheMonsterFollow.IsJump = false;
		
		m_LastStumblingTime = -50f;
		
		m_GameManager.MonsterObj.SetActiveRecursively(false);
		TheMonsterFollow.currentDistance = 3.5f;
		TheMonsterFollow.IsFollow = false;
		TheMonsterFollow.SetMonsterState(MonsterState.Run);
		m_MonsterFollowTime = -10f;
		m_RoadManager.DestroyObjects();

		gameObject.GetComponent<CharacterController>().enabled = true;
		transform.position = m_RelivePostion;
		Camera.main.GetComponent<SmoothFollow>().target = transform;
		
		m_ProtectedTime = 5f;
		Physics.IgnoreLayerCollision(14, 16, true);
		m_IgnoreZombieCollider = true;
		
		animation.Play(m_CurrentRunAni.name);
		if(m_RoadManager.StartRoadPoints.Length >= 2)
		{
			Vector3 movementDirection = m_RoadManager.StartRoadPoints[1].position - m_RoadManager.StartRoadPoints[0].position;
			m_MoveDirection = movementDirection.normalized;
			transform.rotation = Quaternion.LookRotation(m_MoveDirection);
		}
		m_CharacterState = CharacterState.Running;
	}
	
	public void Relive()
	{
		m_IsAlive = true;
	}
	
	public void EatProtection(float protectTime)
	{
		// Replaces any remaining protection time instead of adding to it.
		m_ProtectedTime = protectTime;
		
		m_GameManager.SetCurrentPropType(PropType.保护罩, true);

		m_CurrentPropType = PropType.保护罩;

		m_GameManager.GameAudioManager.PlayHitPropSound();
	}
	
	/// <summary>
	/// 吃到时间漏斗将玩家跑步速度减缓
	/// </summary>
	public void EatTimeFunnel()
	{
		// The slow window length from GetPropTime is read in seconds by ApplySlowSpeed.
		m_GameManager.PlayerVarManager.SlowVar.LastSlowTime = Time.time;
		m_GameManager.PlayerVarManager.SlowVar.SlowTimeOut = m_GameManager.GetPropTime(PropType.沙漏);
		
		m_GameManager.SetCurrentPropType(PropType.沙漏, true);
		m_CurrentPropType = PropType.沙漏; //吃到沙漏道具后沙漏道具的类型为PropType.沙漏
		
		m_GameManager.GameAudioManager.PlayHitPropSound();
	}
	
	/// <summary>
	/// 吃到磁铁后金币吸附到身边
	/// </summary>
	public void EatMagnet()
	{
		m_MagnetTime = 5f;
		MagnetEffect.enableEmission = true;

		m_GameManager.GameAudioManager.PlayHitPropSound();
	}
	
	public void EatRocket()
	{
		// LastProtectMeters of -1000 closes the protect-meters window, so the cubes go off when
		// the boost ends. GetPropTime's value is used here as a distance in meters from the
		// current distance.
		m_GameManager.PlayerVarManager.ProtectVar.LastProtectMeters = -1000f;
		m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters = CurrentMeters;
		m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters = m_GameManager.GetPropTime(PropType.火箭);
		
		m_GameManager.SetCurrentPropType(PropType.火箭, true);
		m_CurrentPropType = PropType.火箭; //吃到火箭道具后火箭道具的类型为PropType.火箭
		
		m_GameManager.GameAudioManager.PlayHitPropSound();
	}
	
	public void EatCoin(int coinValue, bool isbigCoin)
	{
		CurrentCoins += coinValue;

		m_GameManager.GUIManager.ShowGameGold(CurrentCoins);
		
		if(isbigCoin == true)
		{
			BigCoinEffect.enableEmission = true;

			m_GameManager.GameAudioManager.PlayHitPropSound();
		}
		else
		{
			SmallCoinEffect.enableEmission = true;

			m_GameManager.GameAudioManager.PlayEatCoinSound(m_EatCoinAudioPitch);
			m_EatCoinAudioTime = 0.5f;
			// Small coins chain a rising pitch: three coins, each within 0.5 s of the last, play
			// at 1.0, 1.15 and 1.30.
			m_EatCoinAudioPitch += 0.15f;
		}
		m_CoinEffectTime = 1f;
	}
	
	public bool IsGrounded()
	{
		// True when this frame's Move reported a collision below.
		return (m_CollisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	
	void CharacterAnimationControl()
	{
		if(m_CharacterState == CharacterState.Running)
		{
			if(m_CurrentRunningState == RunningState.NormalRun)
			{					
                // Run animation speed is MoveSpeed / 14 clamped to 1..13.5: speed 10 plays at 1,
                // and speed 17 at about 1.21.
                animation[m_CurrentRunAni.name].speed = Mathf.Clamp(m_GameManager.PlayerVarManager.MoveSpeed / 14.0f, 1f, 13.5f);
				animation[m_CurrentRunAni.name].wrapMode = WrapMode.Loop;
				animation.CrossFade(m_CurrentRunAni.name);
			}
			else
			{
				string aniName = string.Empty;
				
				if(IsLongGun == true)
				{
					aniName = m_GameManager.PlayerVarManager.LongGunRunAnimation.name;
				}
				else
				{
					aniName = m_GameManager.PlayerVarManager.ShortGunRunAnimation.name;
				}
				
				animation[aniName].speed = Mathf.Clamp(m_GameManager.PlayerVarManager.MoveSpeed / 14.0f, 1f, 13.5f);
				animation[aniName].wrapMode = WrapMode.Loop;
				animation.CrossFade(aniName);
			}
		}
		else if(m_CharacterState == CharacterState.Jumping)
		{
			animation[m_GameManager.PlayerVarManager.JumpPoseAnimation.name].speed = 0.7f;
			animation[m_GameManager.PlayerVarManager.JumpPoseAnimation.name].wrapMode = WrapMode.Default;
			animation.CrossFade(m_GameManager.PlayerVarManager.JumpPoseAnimation.name);
		}
		else if(m_CharacterState == CharacterState.Gliding)
		{
			// ClampForever holds the last glide frame for the rest of the glide window.
			animation[m_GameManager.PlayerVarManager.GlideAnimation.name].wrapMode = WrapMode.ClampForever;
			animation.CrossFade(m_GameManager.PlayerVarManager.GlideAnimation.name);
		}
	}
	
	float GetTime()
	{
		return Time.time - GetPauseTime();
	}
	
	float GetPauseTime()
	{
		float curTime = 0f;
		
		// While paused (pause later than continue), the span grows with Time.time; after resuming,
		// it is continue minus pause. With both at -50, the span is 0.
		if(m_LastContinueTime >= m_LastPauseTime)
		{
			curTime = m_LastContinueTime;
		}
		else
		{
			curTime = Time.time;
		}

		return curTime - m_LastPauseTime;
	}
	
	bool IsInTime(float lastTime, float timeOut)
	{
		// Inclusive boundary: lastTime 10 and timeOut 3 stay true through time 13.
		if(lastTime + timeOut >= GetTime())
		{
			return true;
		}
		return false;
	}
	
	bool IsInMeters(float lastMeters, float metersOut)
	{
		// Same rule in meters: a start of 1200 with length 300 stays true through 1500 m.
		if(lastMeters + metersOut >= CurrentMeters)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsRunningState()
	{
		return m_CharacterState == CharacterState.Running;
	}
	
	public bool IsInMagnetTime()
	{
		return m_MagnetTime > 0f;
	}
	
	public bool IsGlide()
	{
		return IsInTime(m_GameManager.PlayerVarManager.JumpGlideVar.LastGlideTime, m_GameManager.PlayerVarManager.JumpGlideVar.GlideTimeout);
	}

	public bool IsAlive()
	{
		return m_IsAlive;
	}

	void OnGUI ()
	{
	}
}
