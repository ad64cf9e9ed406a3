/*
 * Wires the selection screen's buttons. Each character button stores its MainCharType in
 * CharSystem, and the Hide and Catch buttons set the mode and switch to BattleScene, loading its
 * Unity scene.
 */
using System;
using UnityEngine;

public class SelectScene : IScene
{
    public SelectScene(SceneController sceneController) : base("SelectScene", sceneController)
    {}

    public override void Start()
    {
        base.Start();
        UIWidgetTool widgetTool = MonoInstanceBase<UIWidgetTool>.GetInstance();
        widgetTool.AddAllChild(GameObject.FindWithTag("Canvas"));
        foreach (MainCharType type in Enum.GetValues(typeof(MainCharType)))
        {
            // Button names are the enum name plus Btn_Inter. Since C# 5, foreach gives each lambda
            // its own copy of type, so each button stores its own value.
            widgetTool.AddBtnOnClick(type + "Btn_Inter", () => CharSystem.MainCharType = type);
        }
        widgetTool.AddBtnOnClick("HideBtn_Inter", () => StartBattle(false));
        widgetTool.AddBtnOnClick("CatchBtn_Inter", () => StartBattle(true));
    }

    private void StartBattle(bool isCatchMode)
    {
        CharSystem.IsCatchMode = isCatchMode;
        SceneController.SetScene(new BattleScene(SceneController), true);
    }
}
