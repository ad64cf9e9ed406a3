/*
 * Abstract base state that subclasses fill with enter, per-frame update and exit hooks, holding an
 * animator and the owning manager.
 */
using UnityEngine;

public abstract class FsmBase
{
    public Animator Ani;
    public FsmManager FsmManager;

    public abstract void OnEnter();

    public abstract void OnUpdate();

    public abstract void OnExit();


    public FsmBase(Animator animator, FsmManager manager)
    {
        this.Ani = animator;
        this.FsmManager = manager;
    }
}
