/*
 * While the enemy is within 5 units, the renderer toggles every 0.25 s, blinking twice a second.
 * Farther away, it stays hidden.
 */
using UnityEngine;

//AI靠近时心脏闪烁
public class HeartLight : MonoBehaviour
{
    private const float NearDistance = 5f;
    private const float FlashTime = 0.25f;

    private MeshRenderer Renderer;
    private float FlashTimer;

    private void Start()
    {
        Renderer = GetComponent<MeshRenderer>();
    }

    private void Update()
    {
        Transform enemy = InstanceBase<BattleFacade>.GetInstance().GetEnemy().P_GameObject.transform;
        if (Vector3.Distance(enemy.position, transform.position) > NearDistance)
        {
            // FlashTimer keeps its value out of range, so the next approach resumes mid-interval.
            Renderer.enabled = false;
            return;
        }
        FlashTimer += Time.deltaTime;
        if (FlashTimer >= FlashTime)
        {
            FlashTimer = 0;
            Renderer.enabled = !Renderer.enabled;
        }
    }
}
