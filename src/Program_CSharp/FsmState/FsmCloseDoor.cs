/*
 * Close-door state: entering sets the Animator's StateIndex to 4, and leaving and updating do
 * nothing.
 */
using UnityEngine;

//关门
public class FsmCloseDoor : FsmBase
{
    public FsmCloseDoor(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 4);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}
