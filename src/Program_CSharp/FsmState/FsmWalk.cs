/*
 * Walk state: entering sets the Animator's StateIndex to 1, and leaving and updating do nothing.
 */
using UnityEngine;

//行走
public class FsmWalk : FsmBase
{
    public FsmWalk(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 1);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}
