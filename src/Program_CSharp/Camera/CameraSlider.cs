/*
 * Each frame, every touch in the right half of the screen turns the main character about its
 * vertical axis by 0.2 degrees per pixel of horizontal motion. For example, a 50-pixel swipe turns
 * it 10 degrees.
 */
using UnityEngine;

//在屏幕右半边滑动旋转主角
public class CameraSlider : MonoBehaviour
{
    //每滑动一个像素旋转的角度
    private const float RotateSpeed = 0.2f;

    private void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.position.x > Screen.width / 2)
            {
                InstanceBase<BattleFacade>.GetInstance().GetMainChar().P_GameObject.transform.Rotate(0, touch.deltaPosition.x * RotateSpeed, 0);
            }
        }
    }
}
