/*
 * Catch state: entering sets the Animator's StateIndex to 5, and leaving and updating do nothing.
 */
using UnityEngine;

//抓捕
public class FsmCatch : FsmBase
{
    public FsmCatch(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 5);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}
