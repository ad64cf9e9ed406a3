/*
 * Runs one scene state at a time. SetScene ends the old state and may start an async load.
 * UpdateLogic, called each frame, returns early until that load is done, then calls Start once and
 * Update on that and every later call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController
{
    private IScene Scene;
    private AsyncOperation LoadOperation;
    private bool IsSceneStarted;

    //结束当前场景,需要时加载新场景,加载完成后再Start
    public void SetScene(IScene scene, bool isLoadScene)
    {
        if (Scene != null)
        {
            Scene.End();
        }
        Scene = scene;
        IsSceneStarted = false;
        // Without a load, LoadOperation is null, so the next UpdateLogic starts the scene at once.
        LoadOperation = isLoadScene ? SceneManager.LoadSceneAsync(scene.P_SceneName) : null;
    }

    public void UpdateLogic()
    {
        if (LoadOperation != null && !LoadOperation.isDone)
        {
            return;
        }
        if (!IsSceneStarted)
        {
            IsSceneStarted = true;
            Scene.Start();
        }
        Scene.Update();
    }
}
