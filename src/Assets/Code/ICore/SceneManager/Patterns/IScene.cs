/// <summary>
/// Base for a scene state, holding the Unity scene name that SceneController loads and the
/// controller, so subclasses can switch scenes. Start, Update and End do nothing by default.
/// </summary>
public class IScene
{
    private string SceneName;
    protected SceneController SceneController;

    public string P_SceneName
    {
        get => SceneName;
    }

    public IScene(string sceneName, SceneController sceneController)
    {
        SceneName = sceneName;
        SceneController = sceneController;
    }

    public virtual void Start() { }

    public virtual void Update() { }

    public virtual void End() { }
}
