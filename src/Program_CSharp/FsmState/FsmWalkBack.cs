/*
 * Walk-back state: entering sets the animator's StateIndex parameter to 2, while exit and update
 * do nothing.
 */
using UnityEngine;

public class FsmWalkBack : FsmBase
{
    public FsmWalkBack(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 2);

    }

    public override void OnExit()
    {

    }

    public override void OnUpdate()
    {
 
    }
}
