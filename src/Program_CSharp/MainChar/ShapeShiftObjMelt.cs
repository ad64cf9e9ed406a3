/*
 * Keeps the renderer off for Melt.MeltTime seconds after Awake, then shows it and disables itself
 * so Update stops.
 */
using UnityEngine;

//变身物体像Melt一样在一秒内出现
public class ShapeShiftObjMelt : MonoBehaviour
{
    private MeshRenderer Renderer;
    private float AppearTimer;

    private void Awake()
    {
        Renderer = GetComponent<MeshRenderer>();
        Renderer.enabled = false;
    }

    private void Update()
    {
        AppearTimer += Time.deltaTime;
        if (AppearTimer >= Melt.MeltTime)
        {
            Renderer.enabled = true;
            enabled = false;
        }
    }
}
