/*
 * Idle state: entering sets the Animator's StateIndex to 0, and leaving and updating do nothing.
 */
using UnityEngine;

//待机
public class FsmIdle : FsmBase
{
    public FsmIdle(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 0);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}
