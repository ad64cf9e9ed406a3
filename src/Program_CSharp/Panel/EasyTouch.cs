/*
 * Joystick handler. Dragging sets the shared move direction to the unit vector from this object to
 * the pointer, choosing state 1 when it points up or level and 2 when down. Ending the drag stops
 * movement and chooses state 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//虚拟摇杆
public class EasyTouch : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private int StateIndex;

    public void OnDrag(PointerEventData eventData)
    {
        IMainChar.Direct = (eventData.position - (Vector2)transform.position).normalized;
        IMainChar.IsMove = true;
        SwitchState(IMainChar.Direct.y >= 0 ? 1 : 2);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        IMainChar.Direct = Vector2.zero;
        IMainChar.IsMove = false;
        SwitchState(0);
    }

    private void SwitchState(int stateIndex)
    {
        // StateSwitch runs only on a change, so a drag held in one half does not re-enter the
        // state on every event.
        if (StateIndex != stateIndex)
        {
            StateIndex = stateIndex;
            InstanceBase<BattleFacade>.GetInstance().GetFsmManager().StateSwitch(stateIndex);
        }
    }
}
