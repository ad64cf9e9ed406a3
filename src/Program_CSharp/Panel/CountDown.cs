/*
 * Round timer on a Text component. It starts at 60 s, shows the whole seconds left, and ends the
 * round once at zero. In catch mode it calls the main character's GameOver; in hide mode it fades
 * in the victory panel and then freezes time. Start also sets the opening tip by mode and makes
 * the plus-time button request an ad whose callback adds 20 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//一局的倒计时
public class CountDown : MonoBehaviour
{
    private const float RoundTime = 60f;
    //看广告加的时间
    private const float PlusTime = 20f;

    private Text Text;
    private float RemainTime;
    private bool IsTimeOut;

    private void Start()
    {
        Text = GetComponent<Text>();
        RemainTime = RoundTime;
        InstanceBase<BattleFacade>.GetInstance().GetTipMessage().text = TipMainCharMsgs.TipMsgs[CharSystem.IsCatchMode ? "AIStartDodge" : "StartDodge"];
        InstanceBase<BattleFacade>.GetInstance().GetPlusTimeBtn().onClick.AddListener(() =>
        {
            AndroidTool.single.CallAdEvent(AndroidToolEnum.PlusTime, () => RemainTime += PlusTime);
        });
    }

    private void Update()
    {
        if (IsTimeOut)
        {
            return;
        }
        RemainTime -= Time.deltaTime;
        // The (int) cast truncates toward zero, so 59.9 shows 59 and -0.02 shows 0.
        Text.text = ((int)RemainTime).ToString();
        if (RemainTime > 0)
        {
            return;
        }
        IsTimeOut = true;
        if (CharSystem.IsCatchMode)
        {
            InstanceBase<BattleFacade>.GetInstance().GetMainChar().GameOver();
            return;
        }
        //躲藏模式时间到了就胜利
        InstanceBase<BattleFacade>.GetInstance().GetVictoryPanel().P_CanvasGroup.blocksRaycasts = true;
        InstanceBase<BattleFacade>.GetInstance().GetVictoryPanel().P_CanvasGroup.DOFade(1, 0.5f).OnComplete(() =>
        {
            // Setting timeScale to 0 also stalls everything driven by scaled Time.deltaTime,
            // including the timers in TimerCallBackSystem.
            Time.timeScale = 0;
        });
    }
}
