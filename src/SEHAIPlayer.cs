/*
 * Drives a runner opponent relative to the player on each physics step. FixedUpdate runs a state
 * machine set by SetCurAiType. In Wait it stands until the player comes within 12 units. Catch
 * pulls ahead and then drops back onto the player, and CreateCoin races ahead and is destroyed.
 * While AI is on, it also consumes the scene's AI point list, triggering jumps, rolls and lane
 * moves at each point. BlowFly turns the AI off and starts a separate sequence that parents the
 * character to the camera, drifts it into view, then sinks and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SEHAIPlayer : SEHCharacterLogic {
	public enum AIType {
		Wait,
		Catch,
		CreateCoin
	}

	public enum CatchStatus {
		Acc,
		SlowDown,
		RunAway
	}

	private enum BlowFlyStatue {
		Wait,
		InitFly,
		Fly,
		Glide
	}

	private AIType m_curAIType;

	/// <summary>
	/// The type entered when Wait ends. SetChangeAiType never stores Wait here, so leaving Wait
	/// always starts a moving behaviour.
	/// </summary>
	private AIType m_ChangeAiType = AIType.Catch;

	private CatchStatus m_CatchStatus;

	private bool m_bIsInitOffset;

	/// <summary>
	/// Used as a divisor, giving a per-second speed. SlowDownLogic closes m_fAndPlayerDis at
	/// m_fAndPlayerDis/40 units per second.
	/// </summary>
	private float m_fSlowDownTime = 40f;

	/// <summary>
	/// Used as a divisor. AccelerateLogic(90) moves (90+5)/18 ≈ 5.28 units per second forward.
	/// </summary>
	private float m_fAccelerateTime = 18f;

	/// <summary>
	/// The z gap to the player, captured once in Start.
	/// </summary>
	private float m_fAndPlayerDis;

	/// <summary>
	/// The last shader offset applied. FixedUpdate compares against it so the offset is pushed only
	/// once after Init.
	/// </summary>
	private Vector3 lastOffset = Vector3.zero;

	private BlowFlyStatue m_BlowFlyStatue;

	private float m_fBlowFlyTime;

	/// <summary>
	/// Set when the slowdown reaches the player. From then on, each step pins z to the player's z.
	/// </summary>
	private bool m_IsFollowPlayer;

	public AIType pChangeAiType {
		get {
			return m_ChangeAiType;
		}
	}

	public bool m_IsOpenAI { get; set; }

	public bool m_IsWithPlayerSpeed { get; set; }

	public override void Init() {
		base.Init();
		m_bIsHeadBack = false;
		ResetRoadPosID();
		m_bIsInitOffset = true;
	}

	public override void Start() {
		base.Start();
		// Needs the player to exist at Start. The value is negative if this character starts
		// behind the player.
		m_fAndPlayerDis = mCharacter.transform.position.z - SEHCharacterManager.Instance.pPlayer.transform.position.z;
	}

	public void SetChangeAiType(AIType _aiType) {
		m_ChangeAiType = _aiType;
		// Wait would leave the character idle again, so it is replaced with Catch.
		if (m_ChangeAiType == AIType.Wait) {
			m_ChangeAiType = AIType.Catch;
		}
	}

	public void SetCurAiType(AIType _type) {
		m_curAIType = _type;
		switch (m_curAIType) {
		case AIType.Wait:
			// Turns the model 180 degrees around y so it faces the oncoming player while waving.
			mCharacter.pModelObj.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			SetBehaviorStatus(ESEHCharacterMotion.WaveHand);
			break;
		case AIType.Catch:
			SetBehaviorStatus(ESEHCharacterMotion.Run);
			m_CatchStatus = CatchStatus.Acc;
			break;
		case AIType.CreateCoin:
			SetBehaviorStatus(ESEHCharacterMotion.Run);
			break;
		}
	}

	/// <summary>
	/// Takes effect only when the target type is Catch. The next Catch step runs ahead to 140 units
	/// and destroys the character.
	/// </summary>
	public void SetRunAwayAI() {
		if (m_ChangeAiType == AIType.Catch) {
			m_CatchStatus = CatchStatus.RunAway;
		}
	}

	public override void FixedUpdate() {
		base.FixedUpdate();
		Vector3 position = mCharacter.transform.position;
		SEHCharacter pPlayer = SEHCharacterManager.Instance.pPlayer;
		if (pPlayer == null) {
			return;
		}
		if (m_IsOpenAI) {
			switch (m_curAIType) {
			case AIType.Wait:
				if (Vector3.Distance(position, pPlayer.transform.position) < 12f) {
					SetCurAiType(m_ChangeAiType);
				}
				break;
			case AIType.Catch:
				switch (m_CatchStatus) {
				case CatchStatus.Acc:
					// Pulls ahead until 90 units in front of the player, then switches to falling
					// back.
					if (AccelerateLogic(90f)) {
						m_CatchStatus = CatchStatus.SlowDown;
					}
					break;
				case CatchStatus.SlowDown:
					SlowDownLogic();
					break;
				case CatchStatus.RunAway:
					if (AccelerateLogic(140f)) {
						SEHCharacterManager.Instance.DestoryAIPlayer(base.mCharacter.gameObject);
					}
					break;
				}
				break;
			case AIType.CreateCoin:
				if (AccelerateLogic(140f)) {
					SEHCharacterManager.Instance.DestoryAIPlayer(base.mCharacter.gameObject);
				}
				break;
			}
			// Eases the model back to identity rotation, undoing the 180-degree facing used in
			// Wait.
			if (m_curAIType != AIType.Wait) {
				mCharacter.pModelObj.transform.rotation = Quaternion.Lerp(mCharacter.pModelObj.transform.rotation, Quaternion.identity, Time.deltaTime * 6f);
			}
			// Drops every AI point already behind this character in z. Points are collected first
			// and removed afterwards, so the index loop skips none.
			List<SEHPointData> list = new List<SEHPointData>();
			for (int i = 0; i < SEHSceneManager.Instance.pItemManage.pLstAIPoint.Count; i++) {
				if (position.z > SEHSceneManager.Instance.pItemManage.pLstAIPoint[i].GetPos().z) {
					list.Add(SEHSceneManager.Instance.pItemManage.pLstAIPoint[i]);
				}
			}
			for (int j = 0; j < list.Count; j++) {
				SEHSceneManager.Instance.pItemManage.pLstAIPoint.Remove(list[j]);
			}
			if (SEHSceneManager.Instance.pItemManage.pLstAIPoint.Count > 0) {
				Vector3 a = position;
				a.y = 0f;
				Vector3 b = SEHSceneManager.Instance.pItemManage.pLstAIPoint[0].GetPos();
				b.y = 0f;
				// Distance is measured horizontally, with y zeroed. Within 1 unit, the point's
				// type picks the action, and the point is removed so it fires only once.
				if (Vector3.Distance(a, b) < 1f) {
					switch (SEHSceneManager.Instance.pItemManage.pLstAIPoint[0].type) {
					case 0:
						CallJump();
						break;
					case 1:
						CallRoll();
						break;
					case 2:
					case 4:
						CallLMove();
						break;
					case 3:
					case 5:
						CallRMove();
						break;
					}
					SEHSceneManager.Instance.pItemManage.pLstAIPoint.RemoveAt(0);
				} else if (!m_bIsLMove && !m_bIsRMove) {
					if (position.x > SEHSceneManager.Instance.pItemManage.pLstAIPoint[0].GetPos().x + 0.5f) {
						CallLMove();
					} else if (position.x < SEHSceneManager.Instance.pItemManage.pLstAIPoint[0].GetPos().x - 0.5f) {
						CallRMove();
					}
				}
			}
		}
		// Applies the scene's shader offset on the first step it differs from lastOffset, then
		// stops checking.
		if (m_bIsInitOffset && Vector3.Distance(lastOffset, SEHSceneManager.Instance.pVec3CurShaderOffset) != 0f) {
			lastOffset = SEHSceneManager.Instance.pVec3CurShaderOffset;
			mCharacter.ChangeShaderOffset(lastOffset);
			m_bIsInitOffset = false;
		}
		if (m_IsFollowPlayer) {
			Vector3 position2 = mCharacter.transform.position;
			mCharacter.transform.position = new Vector3(position2.x, position2.y, SEHCharacterManager.Instance.pPlayer.transform.position.z);
		}
		// Runs even with AI off, which is how the BlowFly sequence continues after m_IsOpenAI is
		// cleared.
		BlowFlyLogic();
	}

	private void BlowFlyLogic() {
		SEHCharacter pPlayer = SEHCharacterManager.Instance.pPlayer;
		if (pPlayer == null) {
			return;
		}
		switch (m_BlowFlyStatue) {
		case BlowFlyStatue.InitFly:
			// Faces the camera, then parents to it, so the later positions are local to the
			// camera.
			mCharacter.transform.LookAt(SEHCameraManage.Instance.transform);
			mCharacter.transform.parent = SEHCameraManage.Instance.transform;
			m_BlowFlyStatue = BlowFlyStatue.Fly;
			break;
		case BlowFlyStatue.Fly: {
			Vector3 vector = new Vector3(0.8f, -2f, 2f);
			mCharacter.transform.localPosition = Vector3.Lerp(mCharacter.transform.localPosition, vector, Time.deltaTime * 12f);
			// Switches to Glide once the remaining distance is no more than this step's lerp
			// factor.
			if (Vector3.Distance(mCharacter.transform.localPosition, vector) <= Time.deltaTime * 12f) {
				m_BlowFlyStatue = BlowFlyStatue.Glide;
			}
			break;
		}
		case BlowFlyStatue.Glide:
			// After 1 second the character sinks 0.2 units per step, and at 4 seconds it is
			// destroyed.
			m_fBlowFlyTime += Time.deltaTime;
			if (m_fBlowFlyTime >= 1f) {
				mCharacter.transform.Translate(Vector3.down * 0.2f);
			}
			if (m_fBlowFlyTime >= 4f) {
				mCharacter.DestoryObject();
			}
			break;
		}
	}

	public override void MoveLogic() {
		SEHCharacter pPlayer = SEHCharacterManager.Instance.pPlayer;
		if (pPlayer == null) {
			return;
		}
		// A dead player stops forward motion. In player-speed mode, this character copies the
		// player's speed into its distance and velocity, skipping steps while the player is
		// stopped.
		if (pPlayer.pCharacterLogic.IsPlayerDie()) {
			mCurVelocity.z = 0f;
		} else if (m_IsWithPlayerSpeed) {
			if (!pPlayer.pCharacterLogic.IsStopBehavior()) {
				float playerCurSpeed = pPlayer.pCharacterLogic.GetPlayerCurSpeed();
				m_fCurDis += playerCurSpeed;
				mCurVelocity.z = playerCurSpeed;
			}
		} else {
			base.MoveLogic();
		}
	}

	private bool AccelerateLogic(float _dis) {
		SEHCharacter pPlayer = SEHCharacterManager.Instance.pPlayer;
		if (pPlayer == null) {
			return false;
		}
		if (pPlayer.pCharacterLogic.IsPlayerDie()) {
			return false;
		}
		if (mBehaviorStatus != ESEHCharacterMotion.None && mBehaviorStatus != ESEHCharacterMotion.WaveHand) {
			// Lerp(0, dis+5, 1/18) equals (dis+5)/18. Movement happens only when the status is
			// neither None nor WaveHand. Returns true once at least _dis ahead of the player.
			float d = Mathf.Lerp(0f, _dis + 5f, 1f / m_fAccelerateTime) * Time.deltaTime;
			Vector3 position = mCharacter.transform.position;
			position.z += d;
			mCharacter.transform.position = position;
			if (mCharacter.transform.position.z - pPlayer.transform.position.z >= _dis) {
				return true;
			}
		}
		return false;
	}

	private void SlowDownLogic() {
		SEHCharacter pPlayer = SEHCharacterManager.Instance.pPlayer;
		if (pPlayer == null) {
			return;
		}
		if (pPlayer.pCharacterLogic.IsPlayerDie()) {
			return;
		}
		if (mBehaviorStatus != ESEHCharacterMotion.None && mBehaviorStatus != ESEHCharacterMotion.WaveHand) {
			float d = Mathf.Lerp(0f, m_fAndPlayerDis, 1f / m_fSlowDownTime) * Time.deltaTime;
			Vector3 position = mCharacter.transform.position;
			position.z -= d;
			mCharacter.transform.position = position;
			// Clamps to the player's z instead of passing behind, then hands over to following.
			if (mCharacter.transform.position.z - pPlayer.transform.position.z <= 0f) {
				mCharacter.transform.position = new Vector3(position.x, position.y, pPlayer.transform.position.z);
				m_IsFollowPlayer = true;
			}
		}
	}

	public void BlowFly() {
		// Acts only from Wait, so repeated calls do not restart the sequence.
		if (m_BlowFlyStatue == BlowFlyStatue.Wait) {
			m_bIsReturnUpdate = true;
			mCharacter.pCharacterAnim.PlayAnim(EPlayerAnimator.Hurt1);
			m_BlowFlyStatue = BlowFlyStatue.InitFly;
			m_IsOpenAI = false;
			m_IsFollowPlayer = false;
		}
	}
}
