/*
 * Asks the Android bridge for an interstitial ad each time this object is enabled.
 */
using UnityEngine;

public class StartAD : MonoBehaviour
{
    private void OnEnable()
    {
        AndroidTool.single.InsertFunc();
    }
}
