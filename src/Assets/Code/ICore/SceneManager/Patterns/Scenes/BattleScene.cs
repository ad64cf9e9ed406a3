/*
 * Scene named "BattleScene" that, after each base step, forwards Start, Update and End to the
 * BattleFacade singleton, handing it the scene controller before its Start runs.
 */
using UnityEngine;

public class BattleScene:IScene
{
     public BattleScene(SceneController sceneController) : base("BattleScene", sceneController)
    {}
    
    public override void Start()
    {
        base.Start();
        InstanceBase<BattleFacade>.GetInstance().P_SceneController = this.SceneController;
        InstanceBase<BattleFacade>.GetInstance().Start();
    }

    public override void Update()
    {
        base.Update();
        InstanceBase<BattleFacade>.GetInstance().Update();
    }

    public override void End()
    {
        base.End();
         InstanceBase<BattleFacade>.GetInstance().End();
    }
}
