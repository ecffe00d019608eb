/*
 * Turns a press-and-drag on this UI element into one player action per press: a drag of more than
 * 100 pixels from the press point moves right or left, jumps or rolls. Pressing stores the start
 * position and arms the check, the first drag past the threshold fires the action and disarms it,
 * and releasing clears the direction. While the slide tutorial is showing, a matching drag also
 * closes the tutorial panel and runs the character's behavior directly, once per direction.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class InputGesture : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    private bool m_bIsCheck;
    private Vector2 m_vecMousePos;
    private float m_fTime;
    private Vector2 m_lastDeltaPos;

    private enum GestureType
    {
        Click,
        Move,
        Up,
    }

    private GestureType m_GestureType;

    /// <summary>
    /// Direction of the gesture fired during the current press; it stays set across further drag
    /// events until the pointer is released.
    /// </summary>
    private bool isDirRight;
    private bool isDirLeft;
    private bool isDirUp;
    private bool isDirDown;

    /// <summary>
    /// Set the first time the matching tutorial slide is completed; nothing in this class clears
    /// them, so each tutorial behavior runs at most once per component instance.
    /// </summary>
    private bool isGuideRight;
    private bool isGuideLeft;
    private bool isGuideUp;
    private bool isGuideDown;

    // Use this for initialization
    void Start()
    {
        m_GestureType = GestureType.Click;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Started only after the downward tutorial slide; waits one second before calling
    /// ResetGuideUseObject and setting pInputOut on the player data.
    /// </summary>
    private IEnumerator DelayedResetGuideUseObject()
    {
        yield return new WaitForSeconds(1f);
        SEHCharacterManager.Instance.pPlayer.ResetGuideUseObject();
        SEHPlayerData.Instance.pInputOut = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    //! Called when somthing is first pressed down on the game object
    {
        // Arms the check so the following drags can fire one action; the start position is in
        // screen pixels taken from Input.mousePosition, not from eventData.
        m_bIsCheck = true;
        m_vecMousePos = Input.mousePosition;
        m_fTime = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    //! Called when the pointer is released over the game object
    {
        isDirRight = false;
        isDirLeft = false;
        isDirUp = false;
        isDirDown = false;

        // Disarms the check, so a press that never crossed the threshold fires nothing.
        m_bIsCheck = false;
    }

    //! Called every frame a drag is detected
    public void OnDrag(PointerEventData eventData)
    {
        if (m_bIsCheck)
        {
            // Horizontal tests come first, so a diagonal drag of +120 x and +150 y counts as a
            // right move; every test compares against the press point, not the previous drag
            // event.
            if (Input.mousePosition.x - m_vecMousePos.x > 100)
            {
                SEHCharacterManager.Instance.pPlayer.pCharacterLogic.CallRMove();
                // Disarming here limits each press to one action even if the drag keeps going.
                m_bIsCheck = false;
                isDirRight = true;
            }
            else if (Input.mousePosition.x - m_vecMousePos.x < -100)
            {
                SEHCharacterManager.Instance.pPlayer.pCharacterLogic.CallLMove();
                m_bIsCheck = false;
                isDirLeft = true;
            }
            else if (Input.mousePosition.y - m_vecMousePos.y > 100)
            {
                SEHCharacterManager.Instance.pPlayer.pCharacterLogic.CallJump();
                m_bIsCheck = false;
                isDirUp = true;
            }
            else if (Input.mousePosition.y - m_vecMousePos.y < -100)
            {
                SEHCharacterManager.Instance.pPlayer.pCharacterLogic.CallRoll();
                m_bIsCheck = false;
                isDirDown = true;
            }
        }

        // Runs on every drag event while a direction is set; InSlideGuide returns true only when
        // the tutorial is waiting for this exact slide, and it hides its panel when it does.
        if (isDirRight)
        {
            if (SEHGuideManage.Instance.InSlideGuide(GuidePanelType.SlideRightGuide))
            {
                if (!isGuideRight)
                {
                    isGuideRight = true;
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.RMoveBehavior();
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate(false);
                }
            }
        }
        if (isDirLeft)
        {
            if (SEHGuideManage.Instance.InSlideGuide(GuidePanelType.SlideLeftGuide))
            {
                if (!isGuideLeft)
                {
                    isGuideLeft = true;
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.LMoveBehavior();
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate(false);
                }
            }
        }
        if (isDirUp)
        {
            if (SEHGuideManage.Instance.InSlideGuide(GuidePanelType.SlideUpGuide))
            {
                if (!isGuideUp)
                {
                    isGuideUp = true;
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.JumpBehavior();
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate(false);
                }
            }
        }
        if (isDirDown)
        {
            if (SEHGuideManage.Instance.InSlideGuide(GuidePanelType.SlideDownGuide))
            {
                if (!isGuideDown)
                {
                    isGuideDown = true;
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.RollBehavior();
                    SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate(false);
                    StartCoroutine(DelayedResetGuideUseObject());
                }
            }
        }

    }
}
