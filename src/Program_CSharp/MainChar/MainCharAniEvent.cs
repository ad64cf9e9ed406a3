/*
 * Methods that animation events on the main character call by name. Both door animations switch
 * the FSM to state 0, and the catch animation wins the game.
 */
using UnityEngine;

//主角的动画事件
public class MainCharAniEvent : MonoBehaviour
{
    private void OpenDoorEvent()
    {
        InstanceBase<BattleFacade>.GetInstance().GetFsmManager().StateSwitch(0);
    }

    private void CloseDoorEvent()
    {
        InstanceBase<BattleFacade>.GetInstance().GetFsmManager().StateSwitch(0);
    }

    private void CatchEvent()
    {
        InstanceBase<BattleFacade>.GetInstance().GameWin();
    }
}
