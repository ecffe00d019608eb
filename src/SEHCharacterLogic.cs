/*
 * Drives one runner character, one physics step at a time. FixedUpdate probes the ground with
 * raycasts, then takes one of three branches: the fly-sky sequence, death, or normal running. It
 * ends by pushing the per-step velocity through mCharacter.pController, tilted by the ground
 * pitch. The Call* methods take input: they are gated by ReturnClick and only set flags, lane
 * indices and vertical velocity, which LRLogic, BehaviorLogic, MoveLogic, AddSpeedLogic and
 * FaintLogic consume on later steps. mBehaviorStatus is the shared state that picks animations
 * through SetBehaviorStatus and defines death through IsPlayerDie. SetCharacter must be called
 * first, since nearly every method dereferences mCharacter.
 */
using UnityEngine;

/// <summary>
/// 角色逻辑类
/// </summary>
public class SEHCharacterLogic
{
	#region 私有变量
	/// <summary>
	/// 射线检测地面距离
	/// </summary>
	public const float RAY_CHECK_GROUND_DIS = 0.5f;
	
	/// <summary>
	/// 角色类
	/// </summary>
	protected SEHCharacter mCharacter;

	/// <summary>
	/// 角色行为状态
	/// </summary>
	protected ESEHCharacterMotion mBehaviorStatus;

	/// <summary>
	/// 角色死亡类型
	/// </summary>
	private EDieType mDieType;

	/// <summary>
	/// 角色飞天状态
	/// </summary>
	private EFlySkyStatue mFlySkyStatus;

	/// <summary>
	/// 标识角色死亡
	/// </summary>
	private bool m_bIsDie;

	/// <summary>
	/// 地面倾斜角度
	/// </summary>
	private float m_fGroundAngle;

	/// <summary>
	/// 确认可以站立地面
	/// </summary>
	private bool m_bIsGround;

	/// <summary>
	/// 重置旋转状态
	/// </summary>
	private bool m_bIsResetRot;

	/// <summary>
	/// 确认是否跳起
	/// </summary>
	private bool m_bIsJump;

	/// <summary>
	/// 确认是否降落
	/// </summary>
	protected bool m_bIsFall;

	/// <summary>
	/// 确认向左移动
	/// </summary>
	protected bool m_bIsLMove;

	/// <summary>
	/// 确认向右移动
	/// </summary>
	protected bool m_bIsRMove;

	/// <summary>
	/// 标识跳起次数
	/// </summary>
	private int m_iJumpCount;

	/// <summary>
	/// 动作是否返回播放状态
	/// </summary>
	private bool m_bIsReturnAnimPlay;

	/// <summary>
	/// 获取地面高度
	/// </summary>
	private float m_fGroundHeight;

	/// <summary>
	/// 确认是否在隧道内部
	/// </summary>
	private bool m_bIsInTunnel;

	/// <summary>
	/// 确认是否被吹飞
	/// </summary>
	private bool m_bIsBlowFly;

	/// <summary>
	/// 吹飞状态
	/// </summary>
	private EBlowFlyStatue mEBlowFlyStatue;

	/// <summary>
	/// 当前吹飞状态时间
	/// </summary>
	private float m_fCurBlowFlyTime;

	/// <summary>
	/// 确认角色是否在翻转中
	/// </summary>
	protected bool m_bIsRoll;
	
	/// <summary>
	/// 确认是否在翻转中跳起来了
	/// </summary>
	private bool m_bIsJumpingInRoll;

	/// <summary>
	/// 当前允许滚动时间
	/// </summary>
	private float m_fCurRollTime;

	/// <summary>
	/// 确认头部颠簸回到跑步
	/// </summary>
	protected bool m_bIsHeadBack;

	/// <summary>
	/// 当前头部颠簸回跑时间
	/// </summary>
	private float m_fCurHeadBackTime;

	/// <summary>
	/// 玩家加速索引
	/// </summary>
	private int m_iAddSpeedDisID;

	/// <summary>
	/// 玩家加速组索引
	/// </summary>
	private int m_iAddSpeedID;

	/// <summary>
	/// 当前跑动距离计算
	/// </summary>
	protected float m_fCurDis;

    /// <summary>
    /// 直接返回更新
    /// </summary>
    protected bool m_bIsReturnUpdate;

    /// <summary>
    /// 直接返回点击
    /// </summary>
    private bool m_bIsReturnClick;

	/// <summary>
	/// 死亡载体基础
	/// </summary>
	private SEHRoadBase m_DieRoadBase;

	/// <summary>
	/// 晕倒动作
	/// </summary>
	private bool m_bIsFaint;

	/// <summary>
	/// 晕倒动作计时器
	/// </summary>
	private float m_fFaintCurTime;

	/// <summary>
	/// 飞天总距离
	/// </summary>
	private float m_fFlySkyTotalDis;

	/// <summary>
	/// 眩晕效果
	/// </summary>
	private GameObject m_gFaintEffect;

	/// <summary>
	/// 盾效果
	/// </summary>
	private GameObject m_gShieldEffect;

	/// <summary>
	/// 金币翻倍特效
	/// </summary>
	private GameObject m_gDoubleCoinEffect;

	/// <summary>
	/// 当前角色速度
	/// </summary>
	protected Vector3 mCurVelocity = Vector3.zero;
	#endregion

	#region 公开变量
	/// <summary>
	/// 获取当前速度
	/// </summary>
	public Vector3 pCurVelocity { get { return mCurVelocity; } }

    /// <summary>
    /// 是否死亡
    /// </summary>
    /// <value><c>true</c> if this instance is die; otherwise, <c>false</c>.</value>
    public bool pIsDie { get { return m_bIsDie; } }

    /// <summary>
    /// 是否在跳起状态
    /// </summary>
    /// <value><c>true</c> if this instance is jump; otherwise, <c>false</c>.</value>
    public bool pIsJump { get { return m_bIsJump; } }

	/// <summary>
	/// 获取地面高度
	/// </summary>
	public float pGroundHeight { get { return m_fGroundHeight; } }

	/// <summary>
	/// 确认是否被吹飞
	/// </summary>
	public bool pIsBlowFly { get { return m_bIsBlowFly; } }
	#endregion
	
	#region 头部颠簸到跑步、左右移动判断
	/// <summary>
	/// 存储当前可以移动的三个位置
	/// </summary>
	private float[] m_fThreeRoadPos = new float[] {-2.5f, 0f, 2.5f};

	/// <summary>
	/// 存储当前可以移动的五个位置
	/// </summary>
	private float[] m_fFiveRoadPos = new float[] {};

	/// <summary>
	/// 当前站立位置ID
	/// </summary>
	protected int m_iCurRoadPosID = 1;

	/// <summary>
	/// 头部颠簸时间
	/// </summary>
	private float m_fHeadBackTime = 3f;
	#endregion

	#region 公开方法
	/// <summary>
	/// 设置角色类
	/// </summary>
	public void SetCharacter(SEHCharacter _character)
	{
		mCharacter = _character;
	}
	#endregion

	#region 虚方法
	public virtual void Start() {}
	/// <summary>
	/// Turns the head-back timer on and puts the speed tier back to the first coefficient.
	/// </summary>
	public virtual void Init()
	{
		//初始为头部颠簸状态
		m_bIsHeadBack = true;
		//初始加速ID
		m_iAddSpeedID = 0;
	}
	#endregion

	#region 辅助方法
	/// <summary>
	/// 射线检测角色所在位置是否可以站立地面
	/// </summary>
	private bool RayCheckGround(Vector3 _offset)
	{
		// Casts down RAY_CHECK_GROUND_DIS (0.5) from the character position plus _offset.
		// FixedUpdate lifts the origin by 0.25, so road up to 0.25 below the feet counts as
		// ground.
		RaycastHit[] raycastHits = Physics.RaycastAll(mCharacter.transform.position + _offset, Vector3.down, RAY_CHECK_GROUND_DIS);
		foreach(RaycastHit raycastHit in raycastHits)
		{
			//路面
			if(raycastHit.transform.gameObject.layer == (int)LayerType.Road || raycastHit.transform.gameObject.layer == (int)LayerType.RoadTop)
			{
				// The first Road or RoadTop hit wins: its y becomes the ground height and its
				// pitch becomes the slope that tilts movement.
				m_fGroundHeight = raycastHit.point.y;
				m_fGroundAngle = raycastHit.transform.eulerAngles.x;
				// eulerAngles reports a negative pitch as 360 minus the angle, so -10° reads as
				// 350. Anything over 180 is treated as flat ground instead of a slope.
				if(m_fGroundAngle > 180f) m_fGroundAngle = 0f;
				// This only ever sets the flag. FixedUpdate clears it before probing, so two
				// misses leave it false.
				m_bIsGround = true;
				
				return true;
			}
		}
		return false;
	}
	#endregion
	
	#region Update
	/// <summary>
	/// Runs every rendered frame, separate from the physics-step logic. The H key goes through
	/// CallBlowFly, so that method's gates still apply.
	/// </summary>
	public virtual void Update()
	{
		//在主角角色预处理中直接按 H 模拟被吹飞
		if (Input.GetKeyDown(KeyCode.H))
		{			
			CallBlowFly();
		}
	}
	#endregion

	#region FixedUpdate
	public virtual void FixedUpdate()
	{
        // When set through IsReturnUpdate, the whole step is skipped, including the final
        // controller Move, so the character neither moves nor rechecks the ground.
        if (m_bIsReturnUpdate) return;

		//重置角色动作返回播放条件
		m_bIsReturnAnimPlay = false;
		//重置角色是否在地面
		m_bIsGround = false;
		// Two probes, one at the feet and one 0.2 ahead, so either one finding road marks the
		// character as grounded. A hit on the second probe overwrites the height and angle from
		// the first.
		RayCheckGround(new Vector3(0, 0.25f, 0));
		RayCheckGround(new Vector3(0, 0.25f, 0.2f));

		//飞天
		if(mFlySkyStatus != EFlySkyStatue.None)
		{
			// Fly-sky takes precedence over both death and normal running.
			switch(mFlySkyStatus)
			{
			case EFlySkyStatue.Jump:
				//因角色从隧道飞到出口处，跳起时获取的地形高度适合隧道，重置地形获取为初始降落
				m_fGroundHeight = -20000f;
				// Climbs at fJumpUpSpeed × 0.03 per step, a larger factor than a normal jump's
				// 0.02, with no gravity. At y = 10 vertical speed stops and the Fly phase begins.
				mCurVelocity.y = mCharacter.pCharacterData.fJumpUpSpeed * 0.03f;
				if(mCharacter.transform.position.y >= 10f)
				{
					mCurVelocity.y = 0f;
					SetFlySkyStatus(EFlySkyStatue.Fly);
				}
				break;

			case EFlySkyStatue.Fly:
				// Lanes can still be changed in flight, while forward speed is the fixed 30 units
				// per second from FlySkyMoveLogic.
				LRLogic();
				FlySkyMoveLogic();
				// The sequence ends after 160 counted units, about 5.3 seconds of counted flight
				// at 30 units per second.
				if(m_fFlySkyTotalDis >= 160f)
				{
					SEHCameraManage.Instance.ResetCameraPos();
					SetFlySkyStatus(EFlySkyStatue.None);
				}
				break;
			}
		}
		//死亡
		else if(IsPlayerDie())
		{
			// A Stop death keeps falling with fJumpRollSpeed gravity until grounded, while the
			// horizontal velocity stays at the zero set by Die. A Fly death only moves the model.
			switch(mDieType)
			{
			case EDieType.Stop:
				//死亡后为站立死亡，需要在空中下降
				if(!m_bIsGround)
				{
					mCurVelocity.y -= GetCalculate(mCharacter.pCharacterData.fJumpRollSpeed);
				}
				break;
			case EDieType.Fly:
				DieFlyLogic();
				break;
			}
		}
		//正常
		else
		{
			//头部颠簸回跑
			if(m_bIsHeadBack)
			{
				// The timer only counts while the status is Run, and any other status resets it.
				// HeadBack1 therefore plays after 3 uninterrupted seconds of running
				// (m_fHeadBackTime).
				if(mBehaviorStatus != ESEHCharacterMotion.None && mBehaviorStatus != ESEHCharacterMotion.WaveHand && mBehaviorStatus != ESEHCharacterMotion.Die1 && mBehaviorStatus != ESEHCharacterMotion.Die2 && mBehaviorStatus == ESEHCharacterMotion.Run)
				{
					m_fCurHeadBackTime += Time.deltaTime;
					if(m_fCurHeadBackTime >= m_fHeadBackTime)
					{
						SetBehaviorStatus(ESEHCharacterMotion.HeadBack1);
						m_fCurHeadBackTime = 0;
					}
				}
				else
				{
					m_fCurHeadBackTime = 0;
				}
			}

			//左右移动处理
			LRLogic();
			//加速处理
			AddSpeedLogic();
			//晕倒
			FaintLogic();
			//行为处理
			BehaviorLogic();

			// Hands callbacks to the animation component. One returns a hurt character to Run
			// unless it has died; the other returns from head-back to Run.
			mCharacter.pCharacterAnim.ResetHurtTo(()=>
			{
				if(!mCharacter.pCharacterLogic.IsPlayerDie())
				{
					SetBehaviorStatus(ESEHCharacterMotion.Run);
				}
			});

			mCharacter.pCharacterAnim.ResetHeadBackTo(()=>
			{
				SetBehaviorStatus(ESEHCharacterMotion.Run);
			});

			//角色移动
			if(mBehaviorStatus != ESEHCharacterMotion.None && mBehaviorStatus != ESEHCharacterMotion.WaveHand)
			{
				// Forward movement is skipped while idle (None) or waving, so the character stays
				// in place.
				MoveLogic();
			}
		}
		// mCurVelocity already holds a per-step displacement, scaled by deltaTime where each part
		// was set. It is therefore passed to Move directly, after being pitched by the ground
		// angle so motion follows the slope.
		mCharacter.pController.Move((Quaternion.Euler(new Vector3(m_fGroundAngle,0,0))) * mCurVelocity);
	}

	/// <summary>
	/// 角色动作逻辑
	/// </summary>
	private void BehaviorLogic()
	{
		// No vertical handling happens while idle or waving.
		if(mBehaviorStatus == ESEHCharacterMotion.None || mBehaviorStatus == ESEHCharacterMotion.WaveHand)
		{
			return;
		}
		//吹飞角色判断
		if(m_bIsBlowFly)
		{
			// Blow-fly overrides jumping and rolling. BlowFlyBehavior sets y to 0.32 per step, and
			// the Jump phase takes 0.8 × deltaTime off each step until y reaches 0: at 0.02 s
			// steps that is 0.016 per step, or 20 steps. The Fly phase then drifts down under 0.05
			// gravity for 0.15 s.
			switch(mEBlowFlyStatue)
			{
			case EBlowFlyStatue.Jump:
				mCurVelocity.y -= GetCalculate(0.8f);
				if(mCurVelocity.y <= 0)
				{
					mEBlowFlyStatue = EBlowFlyStatue.Fly;
				}
				break;				
				
			case EBlowFlyStatue.Fly:
				mCurVelocity.y -= GetCalculate(0.05f);
				m_fCurBlowFlyTime += Time.deltaTime;
				if(m_fCurBlowFlyTime >= 0.15f)
				{
					// Clearing the flag hands the remaining velocity to the normal jump, ground or
					// drop handling on later steps.
					m_bIsBlowFly = false;
				}
				break;
			}
		}
		//角色正常状态的跳起与翻滚
		else
		{
			//跳起
			//第一阶段跳起，处理下降速度
			if(m_bIsJump)
			{
				//统一处理，步骤和高度不同，下降速度应不同
				if(m_bIsRoll)
				{
					m_bIsJumpingInRoll = true;
					// The descent rate depends on how the jump started. A jump during a roll uses
					// 1.5 × fJumpRollSpeed and marks m_bIsJumpingInRoll, a jump in a tunnel uses 2
					// × fJumpRollSpeed, and any other jump uses fJumpDownSpeed.
					mCurVelocity.y -= GetCalculate(mCharacter.pCharacterData.fJumpRollSpeed * 1.5f);
				}
				else if(m_bIsInTunnel)
				{
					mCurVelocity.y -= GetCalculate(mCharacter.pCharacterData.fJumpRollSpeed * 2f);
				}
				else 
				{
					mCurVelocity.y -= GetCalculate(mCharacter.pCharacterData.fJumpDownSpeed);
				}
				
				
				
				//判断开始下落
				if(mCurVelocity.y <= 0)
				{
					// Falling is latched once the upward speed is used up. Landing only counts
					// after that, so ground still detected during takeoff does not end the jump.
					m_bIsFall = true;
				}
				
				//判断跳起结束
				if(m_bIsFall && m_bIsGround)
				{
					ResetJump();		
				}
			}
			//地面状态
			else if(m_bIsGround)
			{
				// When grounded without a jump, the status snaps to Run unless a lane change,
				// hurt, head-back or roll owns the animation. The y velocity is zeroed so fall
				// speed does not build up against the road.
				if(!m_bIsLMove && !m_bIsRMove && mBehaviorStatus != ESEHCharacterMotion.Hurt && mBehaviorStatus != ESEHCharacterMotion.HeadBack1 && mBehaviorStatus != ESEHCharacterMotion.Roll)
				{
					mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Run);
					SetBehaviorStatus(ESEHCharacterMotion.Run);
				}
				mCurVelocity.y = 0;
			}
			//不在地面内处理(通过飞机)
			else
			{
				// Neither jumping nor on road, for example after running off an edge: switch to
				// Drop, cancel any roll and fall at fNaturalDownSpeed.
				SetBehaviorStatus(ESEHCharacterMotion.Drop);
				ResetRoll();
				mCurVelocity.y -= GetCalculate(mCharacter.pCharacterData.fNaturalDownSpeed);
			}
			//翻滚行为判断
			if(m_bIsRoll && m_bIsGround)
			{
				// A roll interrupted by a jump ends on landing instead of resuming its countdown.
				if(m_bIsJumpingInRoll)
				{
					ResetRoll();
					m_bIsJumpingInRoll = false;
				}
				else {
					SetBehaviorStatus(ESEHCharacterMotion.Roll);
					// The roll lasts fRollTime seconds of grounded time, counted down here. After
					// that the collider is restored and Run resumes.
					m_fCurRollTime -= Time.deltaTime;
					if(m_fCurRollTime <= 0f)
					{
						ResetRoll();
						SetBehaviorStatus(ESEHCharacterMotion.Run);
					}
				}
			}
		}

	}

	/// <summary>
	/// 左右移动十进制逻辑
	/// </summary>
	private void LRLogic()
	{
		// pos is read once before moving, so the closeness checks below use the position from
		// before this step's lerp.
		Vector3 pos = mCharacter.transform.position;
		//左右移动处理
		
		
		if(m_bIsLMove)
		{
			// Each step moves x by 8 × deltaTime of the remaining gap (0.16 at 0.02 s steps),
			// easing toward m_fThreeRoadPos[m_iCurRoadPosID]. The lanes are -2.5, 0 and 2.5, with
			// index 1 as the centre.
			mCharacter.transform.position = new Vector3(Mathf.Lerp(pos.x,m_fThreeRoadPos[m_iCurRoadPosID],Time.deltaTime * 8f),pos.y,pos.z);
			// Within 0.05 the lane counts as reached: x snaps exactly, the flag clears, and both
			// side triggers come back on unless the character is rolling.
			if(Mathf.Abs(pos.x - m_fThreeRoadPos[m_iCurRoadPosID]) < 0.05f)
			{
				if(!m_bIsRoll)
				{
					mCharacter.ActiveSideLeftTrigger(true);
					mCharacter.ActiveSideRightTrigger(true);
				}
				m_bIsLMove = false;
				mCharacter.transform.position = new Vector3(m_fThreeRoadPos[m_iCurRoadPosID],pos.y,pos.z);
			}

			// Within 1 unit of the lane the model starts turning back to straight ahead, so the
			// lean set by the move call fades before arrival.
			if(Mathf.Abs(pos.x - m_fThreeRoadPos[m_iCurRoadPosID]) < 1f)
			{
				m_bIsResetRot = true;
			}
		}
		// Mirrors the left branch. LMoveBehavior and RMoveBehavior each clear the opposite flag,
		// so at most one of these branches runs.
		if(m_bIsRMove)
		{
			mCharacter.transform.position = new Vector3(Mathf.Lerp(pos.x,m_fThreeRoadPos[m_iCurRoadPosID],Time.deltaTime * 8f),pos.y,pos.z);
			if(Mathf.Abs(pos.x - m_fThreeRoadPos[m_iCurRoadPosID]) < 0.05f)
			{
				if(!m_bIsRoll)
				{
					mCharacter.ActiveSideLeftTrigger(true);
					mCharacter.ActiveSideRightTrigger(true);
				}
				m_bIsRMove = false;
				mCharacter.transform.position = new Vector3(m_fThreeRoadPos[m_iCurRoadPosID],pos.y,pos.z);
			}

			if(Mathf.Abs(pos.x - m_fThreeRoadPos[m_iCurRoadPosID]) < 1f)
			{
				m_bIsResetRot = true;
			}
		}

		//重置角色模型旋转
		if(m_bIsResetRot)
		{
			// Eases the model rotation toward identity by 8 × deltaTime per step, and snaps it
			// once the euler angles are within 0.05 of zero.
			mCharacter.pModelObj.transform.rotation = Quaternion.Lerp(mCharacter.pModelObj.transform.rotation,Quaternion.identity,Time.deltaTime * 8f);
			if(Vector3.Distance(mCharacter.pModelObj.transform.eulerAngles,Vector3.zero) < 0.05f)
			{
				mCharacter.pModelObj.transform.eulerAngles = Vector3.zero;
				m_bIsResetRot = false;
			}
		}
	}

	/// <summary>
	/// 移动逻辑
	/// </summary>
	public virtual void MoveLogic()
	{
		// The forward step is deltaTime × fMoveSpeed × pLstSpeedCoefficient[m_iAddSpeedID]. For
		// example, speed 10, coefficient 1.2 and a 0.02 s step give 0.24 units, which becomes the
		// z velocity and is added to m_fCurDis for the speed tiers.
		float offset = GetCalculate(mCharacter.pCharacterData.fMoveSpeed * mCharacter.pCharacterData.pLstSpeedCoefficient[m_iAddSpeedID]);
		m_fCurDis += offset;
		mCurVelocity.z = offset;
	}

	/// <summary>
	/// 飞天移动逻辑
	/// </summary>
	private void FlySkyMoveLogic()
	{
		// Fly-sky forward speed is fixed at 30 units per second whatever the speed tier, but the
		// distance still feeds m_fCurDis.
		float offset = GetCalculate(30);
		m_fCurDis += offset;
		mCurVelocity.z = offset;
		// Because the total grows only here, the 160-unit exit in FixedUpdate cannot trigger while
		// pIsFlySky is true.
		if(!mCharacter.pIsFlySky)
		{
			m_fFlySkyTotalDis += offset;
		}
	}

	public void Translate()
	{
		// Moves the transform directly by one tier-scaled forward step, bypassing the controller.
		// Rotation is zeroed first so that local z is world forward.
		mCharacter.transform.eulerAngles = Vector3.zero;
		mCharacter.transform.Translate(new Vector3(0f,0f,GetCalculate(mCharacter.pCharacterData.fMoveSpeed * mCharacter.pCharacterData.pLstSpeedCoefficient[m_iAddSpeedID])));
	}

	/// <summary>
	/// 死亡飞出后模型位置与旋转变化方法
	/// </summary>
	private void DieFlyLogic()
	{
		// Each step moves the model 10 × deltaTime of the way toward pCamarePoint's local position
		// and rotation. Revive zeroes the model's local transform to undo this.
		float speed = Time.deltaTime * 10f;
		mCharacter.pModelObj.transform.localPosition = Vector3.Lerp(mCharacter.pModelObj.transform.localPosition,mCharacter.pCamarePoint.localPosition,speed);
		mCharacter.pModelObj.transform.rotation = Quaternion.Lerp(mCharacter.pModelObj.transform.rotation,mCharacter.pCamarePoint.rotation,speed);
	}
	#endregion

	#region 行为处理
	/// <summary>
	/// 重置跳起
	/// </summary>
	private void ResetJump()
	{
		// Clears every jump flag and the jump count, so the next CallJump is again a first jump
		// that needs ground. Run is not forced over a hurt animation.
		m_bIsJump = false;
		m_bIsFall = false;
		mCurVelocity.y = 0;
		m_iJumpCount = 0;
		
		if(mBehaviorStatus != ESEHCharacterMotion.Hurt)
		{
			SetBehaviorStatus(ESEHCharacterMotion.Run);
		}
	}

	/// <summary>
	/// 重置翻转
	/// </summary>
	private void ResetRoll()
	{
		// The controller is restored only when a roll was active, so extra calls from jump, drop
		// and lane changes do nothing.
		if(m_bIsRoll)
		{
			m_bIsRoll = false;
			mCharacter.ResetCControllerData();
		}
	}

	/// <summary>
	/// 点击返回
	/// </summary>
	/// <returns><c>true</c>, if click was returned, <c>false</c> otherwise.</returns>
	private bool ReturnClick()
	{
		// Input is ignored while idle (None), while dead, inside a tunnel, or while
		// IsReturnClick(true) is in effect.
		if(IsStopBehavior() || m_bIsInTunnel || m_bIsReturnClick) return true;
		return false;
	}

	/// <summary>
	/// 调用吹飞
	/// </summary>
	public void CallBlowFly()
	{
		// Blow-fly also cannot start during fly-sky.
		if(ReturnClick() || mCharacter.pIsFlySky) return;

		//吹飞角色
		BlowFlyBehavior();
	}

	/// <summary>
	/// 执行吹飞
	/// </summary>
	private void BlowFlyBehavior()
	{
		m_fCurBlowFlyTime = 0;
		m_bIsBlowFly = true;
		// Replaces any vertical velocity, including a jump in progress, with 0.32 units per step.
		// m_bIsJump is left as it was.
		mCurVelocity.y = 0.32f;
		mEBlowFlyStatue = EBlowFlyStatue.Jump;
	}

	/// <summary>
	/// 调用跳起
	/// </summary>
	public void CallJump()
	{
		// On top of ReturnClick, jumps are refused during fly-sky or a blow-fly.
		if(ReturnClick() || mCharacter.pIsFlySky || m_bIsBlowFly) return;

		//跳起角色
		JumpBehavior();
	}

	/// <summary>
	/// 执行跳起
	/// </summary>
	public void JumpBehavior()
	{
		//跳起上限
		int maxJumpCount = 1;
		// pIsDoubleJump raises the jump limit from 1 to 2.
		if(mCharacter.pIsDoubleJump)
		{
			maxJumpCount = 2;
		}
		
		//第一次跳起是站地移起还是飞机移起
		bool isJumpFirst = false;
		
		if(m_iJumpCount < maxJumpCount)
		{
			if(m_iJumpCount == 0)
			{
				isJumpFirst = true;
			}
			
			// A first jump requires ground. A second jump (count 1) may happen in the air when the
			// limit is 2.
			if(isJumpFirst && !m_bIsGround)
			{
				return;
			}

			//重置滚轴行为
			ResetRoll();

			//调用跳起动作
			SetBehaviorStatus(ESEHCharacterMotion.Jump);
			// Sets rather than adds the velocity. A second jump therefore restarts upward speed at
			// fJumpUpSpeed × 0.02 per step, however fast the character was falling.
			mCurVelocity.y = mCharacter.pCharacterData.fJumpUpSpeed * 0.02f;
			m_bIsJump = true;

			SEHAudioManager.Instance.PlayAudio("jump", false, true, AudioType.Sound);

			//重置地形获取
			if(m_iJumpCount == 1)
			{
				// On the second jump the stored ground height is set to -10000, until the next
				// road hit in RayCheckGround replaces it.
				m_fGroundHeight = -10000f;
			}		
			
			m_iJumpCount++;
		}
	}

	/// <summary>
	/// 调用翻滚
	/// </summary>
	public void CallRoll()
	{
		if(ReturnClick() || mCharacter.pIsFlySky) return;

		//翻滚角色
		RollBehavior();
	}

	/// <summary>
	/// 执行翻滚
	/// </summary>
	public void RollBehavior()
	{
		//1.调整角色碰撞器
		//2.赋值滚动时间
		//3.调整滚动状态为Roll
		if(!m_bIsRoll)
		{
			// Shrinks the controller for the roll, and ResetRoll restores it. A second roll
			// request while rolling neither restarts the timer nor replays the sound.
			mCharacter.ShrinkCControllerData();
			
			m_fCurRollTime = mCharacter.pCharacterData.fRollTime;
			m_bIsRoll = true;

			SEHAudioManager.Instance.PlayAudio("xiahua", false, true, AudioType.Sound);
		}
	}

	/// <summary>
	/// 调用左移
	/// </summary>
	public void CallLMove()
	{
		if(ReturnClick()) return;

		//角色左移
		LMoveBehavior();
	}

	/// <summary>
	/// 执行左移
	/// </summary>
	public void LMoveBehavior()
	{
		m_bIsLMove = true;
		m_bIsRMove = false;
		// The index moves first. At the left edge it is clamped back to 0 and the method returns
		// with m_bIsLMove still set, so LRLogic just re-snaps to lane 0 with no animation, trigger
		// change or lean.
		m_iCurRoadPosID --;
		if(m_iCurRoadPosID <= -1)
		{
			m_iCurRoadPosID = 0;
			return;
		}
        // The lane-change animation is not shown mid-jump or over a hurt animation, but the lane
        // change itself still happens.
        if(!m_bIsJump && mBehaviorStatus != ESEHCharacterMotion.Hurt)
		{
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.LMove);
		}
		//重置角色翻滚
		ResetRoll();
		// During the change only the trigger on the side being moved toward stays on. LRLogic
		// re-enables both on arrival.
		mCharacter.ActiveSideLeftTrigger(true);
		mCharacter.ActiveSideRightTrigger(false);
		// The model leans -20° in yaw. m_bIsResetRot is cleared so LRLogic does not straighten it
		// until within 1 unit of the target lane.
		mCharacter.pModelObj.transform.rotation = Quaternion.Euler(new Vector3(0,-20,0));
		//启用换道后旋转角色模型还原
		m_bIsResetRot = false;
	}

	/// <summary>
	/// 调用右移
	/// </summary>
	public void CallRMove()
	{
		if(ReturnClick()) return;

		//角色右移
		RMoveBehavior();
	}

	/// <summary>
	/// 执行右移
	/// </summary>
	public void RMoveBehavior()
	{
		m_bIsRMove = true;
		m_bIsLMove = false;
		m_iCurRoadPosID ++;
		// Clamped to the last index, 2, with the same early return as at the left edge.
		if(m_iCurRoadPosID > m_fThreeRoadPos.Length - 1)
		{
			m_iCurRoadPosID = m_fThreeRoadPos.Length - 1;
			return;
		}
        if(!m_bIsJump && mBehaviorStatus != ESEHCharacterMotion.Hurt)
		{
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.RMove);
		}
		//重置角色翻滚
		ResetRoll();
		mCharacter.ActiveSideLeftTrigger(false);
		mCharacter.ActiveSideRightTrigger(true);
		mCharacter.pModelObj.transform.rotation = Quaternion.Euler(new Vector3(0,20,0));
		//启用换道后旋转角色模型还原
		m_bIsResetRot = false;
	}

	/// <summary>
	/// 角色死亡
	/// </summary>
	public bool IsPlayerDie()
	{
		bool flag = false;
		// Death is read from mBehaviorStatus, not m_bIsDie. Die sets the two together and Revive
		// clears them together.
		if(mBehaviorStatus == ESEHCharacterMotion.Die1 || mBehaviorStatus == ESEHCharacterMotion.Die2)
		{
			flag = true;
		}
		return flag;
	}
	/// <summary>
	/// Acts only once per life because of the IsPlayerDie guard. It stops all motion, records how
	/// and where the character died, picks a death animation, shows a panel, and shuts off
	/// power-ups and music.
	/// </summary>
	public void Die( SEHRoadBase _roadBase = null, EDieType _dieType = EDieType.Stop)
	{
		//撞向障碍
		if(!IsPlayerDie())
		{
			mDieType = _dieType;
			// Zeroing the velocity stops forward motion. After this, a Stop death only regains
			// downward speed in FixedUpdate.
			mCurVelocity = Vector3.zero;
			m_bIsDie = true;

			//死亡载体
			if(mDieType == EDieType.Fly)
			{
				if(mCharacter.pShadowObj != null)
				{
					mCharacter.pShadowObj.SetActive(false);
				}
			}

			//角色动作处理
			if(!m_bIsGround || mDieType == EDieType.Fly)
			{
				// Airborne or Fly deaths always use Die1. On the ground, Random.Range(0,2) returns
				// 0 or 1, so Die1 and Die2 are equally likely.
				SetBehaviorStatus(ESEHCharacterMotion.Die1);
			}else{
				int state = UnityEngine.Random.Range(0,2);
				if(state == 0)
				{
					SetBehaviorStatus(ESEHCharacterMotion.Die1);
				}else{
					SetBehaviorStatus(ESEHCharacterMotion.Die2);
				}
			}

			//关闭两侧碰撞盒子
			mCharacter.ActiveSideTrigger(false);
			// The road piece given for the death, which may be null, is kept for GetDieRoadBase
			// until ResetDieRoadBase.
			m_DieRoadBase = _roadBase;

			//重置死亡晕倒计时
			m_fFaintCurTime = 0f;
			// Any pending faint is cancelled and its effect removed.
			m_bIsFaint = false;
			SEHEffectManage.Instance.ClearAssignEffect(m_gFaintEffect,SEHEffectType.Game);

			//显示结算面板
			SEHRunningPanel runningPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRunningPanel>();
			// The guide's settlement case always shows settlement. When LanguageSelect() returns
			// 1, the revive panel appears only while reviveTime is above 0; any other value always
			// offers revive.
			if(SEHGuideManage.Instance.IsGuideSettlement())
			{
				runningPanel.ShowSettlementPanel();
			}else if(SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
			{
				//国内版
				if(SEHPlayerData.Instance.reviveTime <= 0)
				{
					runningPanel.ShowSettlementPanel();
				}else{
					runningPanel.ShowRevivePanel();
				}
			}else
			{
				//国外版
				runningPanel.ShowRevivePanel();
			}

			//关闭道具特效和功能
			mCharacter.CloseSuperFun();
			mCharacter.CloseMagnetFun();
			mCharacter.CloseDoubleCoinFun();
			mCharacter.CloseDoubleScoreFun();

			//死亡背景音乐+音效
			SEHAudioManager.Instance.StopBackground();
			SEHAudioManager.Instance.PlayAudio("lose", false, true, AudioType.BgMusic);
		}

	}

	/// <summary>
	/// 角色复活
	/// </summary>
	public void Revive()
	{
		// Does nothing unless dead. The status is written straight to Run, bypassing
		// SetBehaviorStatus, so the tier's run animation speed is restored here by hand and no
		// animation call is made.
		if(IsPlayerDie())
		{
			//恢复加速
			mCharacter.pAnimator.speed = mCharacter.pCharacterData.pLstRunAnimSpeed[m_iAddSpeedID];
			//重置行为状态
			mBehaviorStatus = ESEHCharacterMotion.Run;
			m_bIsDie = false;
			//重置站位
			Vector3 pos = mCharacter.transform.position;
			// Snaps x onto the stored lane, so a death in the middle of a lane change resumes
			// exactly on a lane.
			mCharacter.transform.position = new Vector3(m_fThreeRoadPos[m_iCurRoadPosID],pos.y,pos.z);
			//重新启用两侧碰撞
			mCharacter.ActiveSideTrigger(true);
			//重置角色站位
			mCharacter.pModelObj.transform.localPosition = Vector3.zero;
			// Zeroing the local position and rotation undoes the model drift from DieFlyLogic.
			mCharacter.pModelObj.transform.localEulerAngles = Vector3.zero;
			//重置阴影
			if(mCharacter.pShadowObj != null)
			{
				mCharacter.pShadowObj.SetActive(true);
			}
			//重置相机位置
			SEHCameraManage.Instance.ResetCameraPos();

		}
	}
	#endregion

	#region 基础方法
	/// <summary>
	/// 获取计算
	/// </summary>
	private float GetCalculate(float _value)
	{
		// Turns a per-second rate into a per-step amount. Inside FixedUpdate, Unity's
		// Time.deltaTime returns the fixed timestep, so 30 at a 0.02 s step gives 0.6.
		return Time.deltaTime * _value ;
	}

	/// <summary>
	/// 设置角色动作
	/// </summary>
	public void SetBehaviorStatus(ESEHCharacterMotion _status)
	{
		// Requests for the current status are ignored, so callers can ask for Run every step
		// without restarting the animation.
		if(mBehaviorStatus == _status)
		{
			return;
		}
		mBehaviorStatus = _status;
        // Animator speed falls back to 1 for every status except Run, which uses pLstRunAnimSpeed
        // for the current tier.
        mCharacter.pAnimator.speed = 1;
		int trigger = 0;
		switch (mBehaviorStatus)
		{
		case ESEHCharacterMotion.None:
			trigger = CJAnimatorNameDefine.Idle;
			break;
		case ESEHCharacterMotion.Run:
			trigger = CJAnimatorNameDefine.Run;
			mCharacter.pAnimator.speed = mCharacter.pCharacterData.pLstRunAnimSpeed[m_iAddSpeedID];
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Run);
			break;
		case ESEHCharacterMotion.Jump:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Jump);
			break;
		case ESEHCharacterMotion.Roll:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Roll);
			break;
		case ESEHCharacterMotion.RollDrop:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Drop);
			break;
		case ESEHCharacterMotion.Drop:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Drop);
			break;
		case ESEHCharacterMotion.HeadBack1:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.HeadBack1);
			break;
			
		case ESEHCharacterMotion.Die1:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Die1);
			break;
			
		case ESEHCharacterMotion.Die2:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Die2);
			break;

		case ESEHCharacterMotion.Hurt:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Hurt);
			break;

		case ESEHCharacterMotion.Hurt1:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Hurt1);
			break;

		case ESEHCharacterMotion.WaveHand:
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.WaveHand);
			break;
		}

	}

	/// <summary>
	/// 设置角色飞天状态
	/// </summary>
	public void SetFlySkyStatus(EFlySkyStatue _status)
	{
		// Jump drops the stored ground height to -20000 and zeroes the flight counter. Fly zeroes
		// the counter again and starts the camera's fly-sky move. None, set by FixedUpdate after
		// 160 units, needs no setup.
		mFlySkyStatus = _status;
		switch(mFlySkyStatus)
		{
		case EFlySkyStatue.Jump:
			m_fGroundHeight = -20000f;
			m_fFlySkyTotalDis = 0f;
			break;

		case EFlySkyStatue.Fly:
			m_fFlySkyTotalDis = 0f;
			SEHCameraManage.Instance.CallStartDieMove(CameraMove.FlySky);
			break;

		case EFlySkyStatue.Down:
			break;
		}
	}

	/// <summary>
	/// 返回起跳动作名
	/// </summary>
	private int ReturnJumpNameDefine()
	{
		// Weighted pick from Random.Range(0,100): 0–59 gives Jump1, 60–79 gives Jump2 and 80–99
		// gives Jump3, a 60/20/20 percent split.
		int nameDefine = CJAnimatorNameDefine.Jump1;
		int jumpNameDefine = UnityEngine.Random.Range(0,100);
		if(jumpNameDefine < 60)
		{
			nameDefine = CJAnimatorNameDefine.Jump1;
		}
		else if(jumpNameDefine < 80)
		{
			nameDefine = CJAnimatorNameDefine.Jump2;
		}
		else
		{
			nameDefine = CJAnimatorNameDefine.Jump3;
		}
		return nameDefine;
	}

	/// <summary>
	/// 加速处理
	/// </summary>
	private void AddSpeedLogic()
	{
		//增减速度
		if(m_fCurDis >= ConfigDataT<SEHSceneData>.dataMap[0].pLstPlayerAddDis[m_iAddSpeedDisID])
		{
			// When the distance since the last change reaches the threshold at m_iAddSpeedDisID,
			// both indices advance, each clamped to its list's last entry. For example, thresholds
			// [100, 200] give tier 1 at 100 units, tier 2 after 200 more, and another step every
			// further 200.
			m_iAddSpeedID ++;
			if(m_iAddSpeedID >= mCharacter.pCharacterData.pLstSpeedCoefficient.Count)
			{
				m_iAddSpeedID = mCharacter.pCharacterData.pLstSpeedCoefficient.Count - 1;
			}

			m_iAddSpeedDisID ++;
			if(m_iAddSpeedDisID >= ConfigDataT<SEHSceneData>.dataMap[0].pLstPlayerAddDis.Count)
			{
				m_iAddSpeedDisID = ConfigDataT<SEHSceneData>.dataMap[0].pLstPlayerAddDis.Count - 1;
			}
			// Reset to 0 rather than reduced by the threshold, so any overshoot from the last step
			// is dropped.
			m_fCurDis = 0f;
		}
	}

	/// <summary>
	/// 获取角色当前速度
	/// </summary>
	public float GetPlayerCurSpeed()
	{
		// Per-step forward distance at the current tier, the same value MoveLogic uses.
		return GetCalculate(mCharacter.pCharacterData.fMoveSpeed * mCharacter.pCharacterData.pLstSpeedCoefficient[m_iAddSpeedID]);
	}

	/// <summary>
	/// 获取角色速度(不是当前帧时间速度)
	/// </summary>
	public float GetPlayerCurSpeedReal()
	{
		// Per-second speed, without the deltaTime factor.
		return mCharacter.pCharacterData.fMoveSpeed * mCharacter.pCharacterData.pLstSpeedCoefficient[m_iAddSpeedID];
	}

	/// <summary>
	/// 获取角色当前速率
	/// </summary>
	public float GetSpeedCoefficient()
	{
		return mCharacter.pCharacterData.pLstSpeedCoefficient[m_iAddSpeedID];
	}

	/// <summary>
	/// 是否关闭当前某种角色动作
	/// </summary>
	public bool IsStopBehavior()
	{
		// Idle and dead both block input and blow-fly through ReturnClick.
		if(mBehaviorStatus == ESEHCharacterMotion.None || IsPlayerDie())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 返回死亡载体
	/// </summary>
	public SEHRoadBase GetDieRoadBase()
	{
		return m_DieRoadBase;
	}

	public void ResetDieRoadBase()
	{
		m_DieRoadBase = null;
	}

	/// <summary>
	/// The first hit starts a 3 s faint with its effect attached to the character and returns
	/// false. A second hit while still fainted kills the character with a Stop death and returns
	/// true.
	/// </summary>
	public bool Faint()
	{
		if(m_bIsFaint)
		{
			Die(null, EDieType.Stop);
			return true;
		}
		m_bIsFaint = true;
		m_fFaintCurTime = 3;

		m_gFaintEffect = SEHEffectManage.Instance.CreateEffect("10009", SEHEffectType.Game);
		m_gFaintEffect.transform.parent = mCharacter.transform;
		m_gFaintEffect.transform.localPosition = Vector3.zero;

		return false;
	}

	private void FaintLogic()
	{
		if(m_bIsFaint)
		{
			// The countdown runs only during normal-running steps. When it expires the effect is
			// cleared, and the next hit starts a new faint.
			m_fFaintCurTime -= Time.deltaTime;
			if(m_fFaintCurTime <= 0f)
			{
				m_bIsFaint = false;
				SEHEffectManage.Instance.ClearAssignEffect(m_gFaintEffect,SEHEffectType.Game);
			}
		}
	}

	/// <summary>
	/// Only the newest shield effect is stored, so DestroyShieldEffect clears the last one created.
	/// </summary>
	public void CreateShieldEffect()
	{
		m_gShieldEffect = SEHEffectManage.Instance.CreateEffect("20003", SEHEffectType.Game);

		m_gShieldEffect.transform.parent = mCharacter.transform;
		m_gShieldEffect.transform.localPosition = Vector3.zero;
	}

	public void DestroyShieldEffect()
	{
		SEHEffectManage.Instance.ClearAssignEffect(m_gShieldEffect,SEHEffectType.Game);
	}
	
	public void CreateDoubleCoinEffect()
	{
		// As with the shield, only the newest effect is kept for DestroyDoubleCoinEffect.
		m_gDoubleCoinEffect = SEHEffectManage.Instance.CreateEffect("20004", SEHEffectType.Game);
		
		m_gDoubleCoinEffect.transform.parent = mCharacter.transform;
		m_gDoubleCoinEffect.transform.localPosition = Vector3.zero;
	}
	
	public void DestroyDoubleCoinEffect()
	{
		SEHEffectManage.Instance.ClearAssignEffect(m_gDoubleCoinEffect,SEHEffectType.Game);
	}

	/// <summary>
	/// 重置隧道标识
	/// </summary>
	public void SetInTunnel(bool _b)
	{
		// While in a tunnel, input is ignored and jumps already under way fall at 2 ×
		// fJumpRollSpeed.
		m_bIsInTunnel = _b;
	}

	/// <summary>
	/// 重置道路ID
	/// </summary>
	public void ResetRoadPosID()
	{
		// Back to the centre lane, index 1 of m_fThreeRoadPos.
		m_iCurRoadPosID = 1;
	}
    public void IsReturnUpdate(bool _b)
    {
        // True freezes FixedUpdate entirely, Move included.
        m_bIsReturnUpdate = _b;
    }

    public void IsReturnClick(bool _b)
    {
        // True makes ReturnClick refuse all Call* input.
        m_bIsReturnClick = _b;
    }
    #endregion
}
