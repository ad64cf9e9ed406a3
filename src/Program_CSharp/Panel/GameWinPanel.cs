/*
 * Win panel that starts invisible and unclickable until IMainChar.GameWin fades it in. Its close
 * button restores time, stops music and returns to the selection scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameWinPanel : BasePanel
{
    private SceneController SceneController;
    public GameWinPanel(GameObject gameObject) : base(gameObject) { }//构造函数，调用基类的构造函数


    public override void Start()
    {
        base.Start();
        SceneController = InstanceBase<BattleFacade>.GetInstance().P_SceneController;
        this.CanvasGroup.blocksRaycasts = false;
        this.CanvasGroup.alpha = 0;


        AddBtnOnClick("CloseBtn_Inter", () =>
        {

            // Needed because GameWin sets timeScale to 0 after its fade.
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
