/*
 * Adds keyboard controls on top of the character logic, checked each frame after the base update:
 * J sets running, W jumps, S rolls, A and D move left and right, and E calls OpenDoubleCoinFun.
 */
using UnityEngine;

public class SEHPlayer : SEHCharacterLogic
{
    public override void Init()
    {
        base.Init();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override void Update()
    {
        base.Update();
        Control();
    }

    void Control()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            SetBehaviorStatus(ESEHCharacterMotion.Run);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            CallJump();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            CallRoll();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            CallLMove();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            CallRMove();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            mCharacter.OpenDoubleCoinFun();
        }
    }
}
