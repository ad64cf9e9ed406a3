/*
 * Registers the _Inter objects under the Canvas-tagged object and makes StartBtn_Inter switch to
 * the selection scene, loading it.
 */
using UnityEngine;

public class StartScene : IScene
{
    public StartScene(SceneController sceneController) : base("StartScene", sceneController)
    {}

    public override void Start()
    {
        base.Start();
        MonoInstanceBase<UIWidgetTool>.GetInstance().AddAllChild(GameObject.FindWithTag("Canvas"));
        MonoInstanceBase<UIWidgetTool>.GetInstance().AddBtnOnClick("StartBtn_Inter", () =>
        {
            SceneController.SetScene(new SelectScene(SceneController), true);
        });
    }
}
