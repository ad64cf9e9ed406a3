/*
 * Pause panel that starts hidden; MainPanel's pause and tips buttons fade it in and freeze time.
 * Continue restores time and fades it out, and close returns to the selection scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PausePanel : BasePanel
{
    private SceneController SceneController;


    public PausePanel(GameObject gameObject) : base(gameObject) { }//构造函数，调用基类的构造函数
    public override void Start()
    {
        base.Start();
        SceneController = InstanceBase<BattleFacade>.GetInstance().P_SceneController;
        this.CanvasGroup.blocksRaycasts = false;
        this.CanvasGroup.alpha = 0;

        AddBtnOnClick("ContinueBtn_Inter", () =>
        {
            Time.timeScale = 1;
            // Clicks are blocked before the fade so the panel stops catching input at once; the
            // fade runs because time is unfrozen first.
            this.CanvasGroup.blocksRaycasts = false;
            this.CanvasGroup.DOFade(0, 0.5f);

        });
        AddBtnOnClick("CloseBtn_Inter", () =>
        {
            Time.timeScale = 1;
            MonoInstanceBase<AudioManager>.GetInstance().StopMusic();
            SceneController.SetScene(new SelectScene(SceneController), true);
        });
    }

    public override void Update()
    {
        base.Update();
    }
}
