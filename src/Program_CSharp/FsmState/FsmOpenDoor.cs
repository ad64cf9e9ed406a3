/*
 * Open-door state: entering sets the Animator's StateIndex to 3, and leaving and updating do
 * nothing.
 */
using UnityEngine;

//开门
public class FsmOpenDoor : FsmBase
{
    public FsmOpenDoor(Animator animator, FsmManager manager) : base(animator, manager)
    {
    }

    public override void OnEnter()
    {
        this.Ani.SetInteger("StateIndex", 3);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}
