/*
 * Hides the body once Melt.MeltTime seconds have passed after another class sets UseEffect, and
 * shows it on the next Update after RecoverEffect is set. IsDisappear and IsAppear report each
 * finish. The flags are static, so they are shared by every Melt. Awake clears the two requests
 * but leaves IsDisappear and IsAppear as they were.
 */
using UnityEngine;

//主角变身时身体溶解消失,解除变身时出现
public class Melt : MonoBehaviour
{
    public static bool UseEffect;
    public static bool IsDisappear;
    public static bool RecoverEffect;
    public static bool IsAppear;
    //溶解的时间
    public const float MeltTime = 1f;

    private SkinnedMeshRenderer Body;
    private float MeltTimer;

    private void Awake()
    {
        UseEffect = false;
        RecoverEffect = false;
        Body = FindTool.ToFindChild(gameObject, "Body").GetComponent<SkinnedMeshRenderer>();
    }

    private void Update()
    {
        if (UseEffect)
        {
            MeltTimer += Time.deltaTime;
            if (MeltTimer >= MeltTime)
            {
                MeltTimer = 0;
                Body.enabled = false;
                UseEffect = false;
                IsDisappear = true;
            }
        }
        if (RecoverEffect)
        {
            Body.enabled = true;
            RecoverEffect = false;
            IsAppear = true;
        }
    }
}
