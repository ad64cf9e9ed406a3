/*
 * Game-over panel that starts invisible and ignores clicks until IMainChar.GameOver fades it in.
 * Its close button restores time, stops music and loads the selection scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameOverPanel : BasePanel
{
    private SceneController SceneController;
    public GameOverPanel(GameObject gameObject) : base(gameObject) { }

    public override void Start()
    {
        base.Start();
        SceneController = InstanceBase<BattleFacade>.GetInstance().P_SceneController;
        this.CanvasGroup.blocksRaycasts = false;
        this.CanvasGroup.alpha = 0;

        AddBtnOnClick("CloseBtn_Inter", () =>
        {

            // Time must be restored because GameOver sets timeScale to 0 once its fade ends.
            Time.timeScale = 1;
            MonoInstanceBase<AudioManager>.GetInstance().StopMusic();
            SceneController.SetScene(new SelectScene(SceneController), true);
        });
    }

    public override void Update()
    {
        base.Update();

    }
    public override void End()
    {
        MonoInstanceBase<UIWidgetTool>.GetInstance().AllChild.Clear();
    }
}
