/*
 * Holds one runner, player or AI, and forwards its frame loop to the attached SEHCharacterLogic.
 * Init locates the model, animator, trigger children and controller, and it also times the six
 * power-ups. InitCharacterLogic and SetIsAIPlayer must be called before Init, because Init sets
 * triggers and layers from the AI flag and then hands itself to the logic. Power-ups are opened by
 * the Open methods and counted down in FixedUpdate. They close when their time runs out or on a
 * direct Close call. Controller sizes saved at Init let ResetCControllerData undo
 * ShrinkCControllerData.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Snapshot of the CharacterController capsule taken at Init, used to restore it after shrinking.
/// </summary>
public class SEHCharacterControllerData
{
    public Vector3 Center;
    public float Radius;
    public float Height;
}

public class SEHCharacter : MonoBehaviour {

    private SEHCharacterLogic   mCharacterLogic;
    private GameObject          mModelObj;
    private GameObject          mShadowObj;
    private CharacterController mController;
    private Animator            mAnimator;
    private SEHCharacterAnimator mCharacterAnim;
    private SEHCharacterData mCharacterData;
    private SEHCharacterControllerData mCharacterControllerData;

    public Transform mCamarePoint;



    /// <summary>
    /// 角色道具
    /// </summary>
    private bool m_bIsMagnet;
    private bool m_bIsSuper;
    private bool m_bIsDoubleScore;
    private bool m_bIsDoubleCoin;
    private bool m_bIsDoubleJump;
    private bool m_bIsFlySky;

    /// <summary>
    /// Seconds each power-up has been active. Each is reset to 0 when the power-up opens and
    /// advances only while it is on and the character is alive.
    /// </summary>
    private float m_fCurMagnetTime;
    private float m_fCurSuperTime;
    private float m_fCurDoubleScoreTime;
    private float m_fCurDoubleJumpTime;
    private float m_fCurDoubleCoinTime;
    private float m_fCurFlySkyTime;


    /// <summary>
    /// Decides in Init whether the triggers are switched off, and in the Active*Trigger methods
    /// whether they may be toggled.
    /// </summary>
    private bool m_bIsAIPlayer;


    private SkinnedMeshRenderer mSkinnedMeshRenderer;


    private GameObject m_LSideTriggerOBj;
    private GameObject m_RSideTriggerOBj;

    private GameObject m_FrontTriggerOBj;
    private GameObject m_StrikeAITriggerOBj;

    private BoxCollider m_FrontBoxCol;


    public bool pIsMagnet
    {
        get { return m_bIsMagnet; }
    }

    public bool pIsSuper
    {
        get { return m_bIsSuper; }
    }

    public bool pIsDoubleScore
    {
        get { return m_bIsDoubleScore; }
    }

    public bool pIsDoubleCoin
    {
        get { return m_bIsDoubleCoin; }
    }

    public bool pIsDoubleJump
    {
        get { return m_bIsDoubleJump; }
    }

    public bool pIsFlySky
    {
        get { return m_bIsFlySky; }
    }


    public float pCurMagnetTime
    {
        get { return m_fCurMagnetTime; }
    }

    public float pCurSuperTime
    {
        get { return m_fCurSuperTime; }
    }

    public float pCurDoubleScoreTime
    {
        get { return m_fCurDoubleScoreTime; }
    }

    public float pCurDoubleJumpTime
    {
        get { return m_fCurDoubleJumpTime; }
    }

    public float pCurDoubleCoinTime
    {
        get { return m_fCurDoubleCoinTime; }
    }

    public float pCurFlySkyTime
    {
        get { return m_fCurFlySkyTime; }
    }

    public SEHCharacterLogic pCharacterLogic
    {
        get { return mCharacterLogic; }
    }

    public GameObject pModelObj
    {
        get{ return mModelObj; }
    }

    public GameObject pShadowObj
    {
        get { return mShadowObj; }
    }

    public CharacterController pController
    {
        get { return mController; }
    }

    public Animator pAnimator
    {
        get { return mAnimator; }
    }

    public SEHCharacterAnimator pCharacterAnim
    {
        get { return mCharacterAnim; }
    }

    public SEHCharacterData pCharacterData
    {
        get { return mCharacterData; }
    }


    public SEHCharacterControllerData pCharacterControllerData
    {
        get { return mCharacterControllerData; }
    }

    public Transform pCamarePoint
    {
        get { return mCamarePoint; }
    }

	public void Init() {
	    // If several direct children have an Animator, the last one found becomes the model.
	    for (int i = 0; i < transform.childCount; i++)
	    {
            Animator _child = transform.GetChild(i).GetComponent<Animator>();
            if (_child != null)
            {
                mModelObj = transform.GetChild(i).gameObject;
                mAnimator = _child;
            }
	    }
        // Only direct children of the model are searched. Again the last SkinnedMeshRenderer wins,
        // and the field may stay null.
        for (int i = 0; i < mModelObj.transform.childCount; i++)
        {
            SkinnedMeshRenderer _child= mModelObj.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>();
            if(_child != null)
            {
                mSkinnedMeshRenderer = _child;
            }
        }


        mCamarePoint = transform.Find("CamarePoint");
        // Find returns null for a missing child, so reading gameObject from it throws; these named
        // children have to exist.
        m_LSideTriggerOBj = transform.Find("LeftSideTrigger").gameObject;
        m_RSideTriggerOBj = transform.Find("RightSideTrigger").gameObject;

        m_FrontTriggerOBj = transform.Find("FrontTrigger").gameObject;
        m_StrikeAITriggerOBj = transform.Find("StrikeAITrigger").gameObject;
        m_FrontBoxCol = m_FrontTriggerOBj.GetComponent<BoxCollider>();

        // The object's name must be a character id: it is parsed as an int and used as the key
        // into the character data.
        mCharacterData = ConfigDataT<SEHCharacterData>.dataMap[int.Parse(gameObject.name)];
		mController = gameObject.GetComponent<CharacterController>();

        // Saved before any shrink so ResetCControllerData can restore the original capsule.
        mCharacterControllerData = new SEHCharacterControllerData();
        mCharacterControllerData.Center = mController.center;
        mCharacterControllerData.Height = mController.height;
        mCharacterControllerData.Radius = mController.radius;


        mCharacterAnim = new SEHCharacterAnimator();
        mCharacterAnim.SetData(mAnimator);

	    m_bIsNotUpdate = false;

        FrontBoxData();

        // An AI has all four trigger children switched off, and both its root and model move to
        // the StrikeAI layer. A player during the guide gets the guide click setting instead.
        if (m_bIsAIPlayer)
        {
            m_FrontTriggerOBj.SetActive(false);
            m_LSideTriggerOBj.SetActive(false);
            m_RSideTriggerOBj.SetActive(false);
            m_StrikeAITriggerOBj.SetActive(false);
            gameObject.layer = (int)LayerType.StrikeAI;
            mModelObj.layer = (int)LayerType.StrikeAI;
        }
        else
        {
            if (SEHGuideManage.Instance.IsGuideGaming())
            {
                SetGuideUseObject();
            }
            
        }
        // The logic is linked and initialised last, after every reference it may read has been
        // set.
        mCharacterLogic.SetCharacter(this);
        mCharacterLogic.Init();
    }

    void Start()
    {
        mCharacterLogic.Start();
    }

    public void InitCharacterLogic(SEHCharacterLogic _script)
    {
        mCharacterLogic = _script;
    }

    public void SetShadowObj(GameObject _obj)
    {
        mShadowObj = _obj;
    }

    private bool m_bIsNotUpdate;
    void FixedUpdate()
    {
        // While the model is hidden, only Translate runs instead of the full logic step.
        if (m_bIsNotUpdate)
        {
            mCharacterLogic.Translate();
        }
        else
        {
            mCharacterLogic.FixedUpdate();
        }
        // Inside FixedUpdate, Time.deltaTime is the fixed step length, so the power-up timers
        // advance by it.
        PropFunCountDown();

        //按键调试
        if (Input.GetKeyDown(KeyCode.B))
        {
            OpenDoubleCoinFun();
        }
    }

    void Update()
    {
        mCharacterLogic.Update();
    }

    /// <summary>
    /// Hiding the model also switches FixedUpdate to the Translate-only path; showing it restores
    /// the full step.
    /// </summary>
    public void ActiveModel(bool _active)
    {
        mModelObj.SetActive(_active);
        m_bIsNotUpdate = !_active;
    }


    public void ChangeShaderOffset(Vector3 _offset)
    {
        // Reading material gives this renderer its own material instance, so the offset affects
        // only this character.
        if(mSkinnedMeshRenderer != null)
            mSkinnedMeshRenderer.material.SetVector("_QOffset", _offset);
    }


    public void ShrinkCControllerData()
    {
        // Sets a small capsule of height 0.3 and radius 0.3, centred 0.25 up. The null check
        // covers calls made before Init has found the triggers.
        mController.center = new Vector3(0, 0.25f, 0);
        mController.height = 0.3f;
        mController.radius = 0.3f;
        if(m_LSideTriggerOBj != null)
            ActiveSideTrigger(false);
    }

    public void ActiveSideLeftTrigger(bool _b)
    {

        if (!m_bIsAIPlayer)
        {
            m_LSideTriggerOBj.SetActive(_b);
        }
        
    }

    public void ActiveSideRightTrigger(bool _b)
    {
        if (!m_bIsAIPlayer)
        {
            m_RSideTriggerOBj.SetActive(_b);
        }
    }

    /// <summary>
    /// Toggles the front and both side triggers together. The strike trigger is left alone, and an
    /// AI is never changed.
    /// </summary>
    public void ActiveSideTrigger(bool _b)
    {
        if (!m_bIsAIPlayer)
        {
            m_FrontTriggerOBj.SetActive(_b);
            m_LSideTriggerOBj.SetActive(_b);
            m_RSideTriggerOBj.SetActive(_b);
        }
    }

    public void ResetCControllerData()
    {
        mController.center = mCharacterControllerData.Center;
        mController.height = mCharacterControllerData.Height;
        mController.radius = mCharacterControllerData.Radius;
        if (m_LSideTriggerOBj != null)
            ActiveSideTrigger(true);
    }

    public void SetIsAIPlayer(bool _b)
    {
        m_bIsAIPlayer = _b;
    }

    private void FrontBoxData()
    {
        m_FrontBoxCol.transform.localPosition = new Vector3(0, 1.1f, 0.5f);
        m_FrontBoxCol.size = new Vector3(0.65f, 1.0f, 0.5f);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the object is still live when it is removed
    /// from the AI list.
    /// </summary>
    public void DestoryObject()
    {
        Destroy(gameObject);
        SEHCharacterManager.Instance.pLstAIPlayer.Remove(this);
    }

    private void PropFunCountDown()
    {
        // Nothing counts down while the character is dead, so the timers pause rather than expire.
        if (!mCharacterLogic.IsPlayerDie())
        {
            // Durations are read by the upgrade level of the player's model, also when this
            // character is an AI.
            RoleCapacityLevelData roleLevelData = SEHPlayerData.Instance.GetRoleCapacityLevel(SEHPlayerData.Instance.pPlayerModelName);
            if (m_bIsMagnet)
            {
                m_fCurMagnetTime += Time.deltaTime;
                // Each power-up's limit is the entry at its level in the time list under its own
                // key: 0 magnet, 1 super, 2 double score, 3 double coin. With a list of 8, 10, 12
                // and level 1, the magnet closes once its time reaches 10.
                if (m_fCurMagnetTime >= ConfigDataT<SEHRoleTimeData>.dataMap[0].pLstTime[roleLevelData.pMagnetLevel])
                {
                    CloseMagnetFun();
                }
            }
            if (m_bIsSuper)
            {
                m_fCurSuperTime += Time.deltaTime;
                if (m_fCurSuperTime >= ConfigDataT<SEHRoleTimeData>.dataMap[1].pLstTime[roleLevelData.pSuperLevel])
                {
                    CloseSuperFun();
                }
            }
            if (m_bIsDoubleScore)
            {
                m_fCurDoubleScoreTime += Time.deltaTime;
                if (m_fCurDoubleScoreTime >= ConfigDataT<SEHRoleTimeData>.dataMap[2].pLstTime[roleLevelData.pDoublePointLevel])
                {
                    CloseDoubleScoreFun();
                }
            }

            if (m_bIsDoubleCoin)
            {
                m_fCurDoubleCoinTime += Time.deltaTime;
                if (m_fCurDoubleCoinTime >= ConfigDataT<SEHRoleTimeData>.dataMap[3].pLstTime[roleLevelData.pDoubleCoinLevel])
                {
                    CloseDoubleCoinFun();
                }
            }

            if (m_bIsDoubleJump)
            {
                m_fCurDoubleJumpTime += Time.deltaTime;
                // Double jump and fly sky use fixed limits of 20 and 10 seconds instead of table
                // values.
                if (m_fCurDoubleJumpTime >= 20)
                {
                    CloseDoubleJumpFun();
                }
            }
            if (m_bIsFlySky)
            {
                m_fCurFlySkyTime += Time.deltaTime;
                if (m_fCurFlySkyTime >= 10)
                {
                    CloseFlySkyFun();
                }
            }
        }
    }

    /// <summary>
    /// 道具开启
    /// </summary>
    public void OpenSuperFun()
    {
        // The shield effect is created only on a fresh start. Opening again while active just
        // restarts the timer, but the sound plays on every call.
        if (!m_bIsSuper)
        {
            mCharacterLogic.CreateShieldEffect();
        }
        m_bIsSuper = true;
        m_fCurSuperTime = 0;

        SEHAudioManager.Instance.PlayAudio("Continued", true, true, AudioType.Sound);
    }

    public void OpenMagnetFun()
    {
        if (!m_bIsMagnet)
        {
            // The magnet shows the effect made by CreateDoubleCoinEffect, and CloseMagnetFun
            // removes it.
            mCharacterLogic.CreateDoubleCoinEffect();
        }
        m_bIsMagnet = true;
        m_fCurMagnetTime = 0;

        SEHAudioManager.Instance.PlayAudio("Continued2", true, true, AudioType.Sound);
    }

    public void OpenDoubleScoreFun()
    {
        m_bIsDoubleScore = true;
        m_fCurDoubleScoreTime = 0;
    }

    public void OpenDoubleCoinFun()
    {
        m_bIsDoubleCoin = true;
        m_fCurDoubleCoinTime = 0;
    }

    public void OpenDoubleJumpFun()
    {
        m_bIsDoubleJump = true;
        m_fCurDoubleJumpTime = 0;
    }

    public void OpenFlySkyFun()
    {
        // Each call sets the fly status back to Jump and restarts the ten-second limit.
        mCharacterLogic.SetFlySkyStatus(EFlySkyStatue.Jump);
        m_bIsFlySky = true;
        m_fCurFlySkyTime = 0;
    }

    /// <summary>
    /// 道具关闭
    /// </summary>
    public void CloseSuperFun()
    {
        // Closing super or magnet also removes the effect and stops the looping sound; the other
        // Close methods only clear the flag.
        m_bIsSuper = false;
        mCharacterLogic.DestroyShieldEffect();
        SEHAudioManager.Instance.StopAudio("Continued");
    }

    public void CloseMagnetFun()
    {
        m_bIsMagnet = false;
        mCharacterLogic.DestroyDoubleCoinEffect();
        SEHAudioManager.Instance.StopAudio("Continued2");
    }

    public void CloseDoubleCoinFun()
    {
        m_bIsDoubleCoin = false;
    }

    public void CloseDoubleJumpFun()
    {
        m_bIsDoubleJump = false;
    }

    public void CloseDoubleScoreFun()
    {
        m_bIsDoubleScore = false;
    }

    public void CloseFlySkyFun()
    {
        m_bIsFlySky = false;
    }

    #region 新手引导

    /// <summary>
    /// Sets the logic's IsReturnClick on for the guide; ResetGuideUseObject sets it off again.
    /// </summary>
    public void SetGuideUseObject()
    {
        mCharacterLogic.IsReturnClick(true);
    }

    public void ResetGuideUseObject()
    {
        mCharacterLogic.IsReturnClick(false);
    }

    #endregion
}
