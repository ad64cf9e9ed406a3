/*
 * UI button handlers that forward to the Android bridge's MoreGame and KeFu calls.
 */
using UnityEngine;

public class More : MonoBehaviour
{
    public void MoreButton()
    {
        AndroidTool.single.MoreGame();
    }

    public void KFButton()
    {
        AndroidTool.single.KeFu();
    }

}
