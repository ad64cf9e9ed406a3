/*
 * Persistent root object that creates the scene controller and attaches the audio, UI and timer
 * components. It starts on StartScene and drives the current scene each frame.
 */
using UnityEngine;

public class GameMain : MonoBehaviour
{
    #region 父类域

    private SceneController SceneController;

    #endregion

    #region 停止销毁物体

    /// <summary>
    /// Static, so it survives scene reloads; later copies of this object see it set and destroy
    /// themselves in Awake.
    /// </summary>
    private static bool IsExist;

    private void Awake()
    {
        if (!IsExist)
        {
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    #endregion

    /*---------------------------------------------------------------------#
    功  能：加入管理器等实例类方法
    -----------------------------------------------------------------------*/

    #region 音频管理类声明

    private AudioManager AudioManager;

    #endregion

    private void Start()
    {
        if (!IsExist)
        {
            SceneController = new SceneController();
            AudioManager = gameObject.AddComponent<AudioManager>();
            gameObject.AddComponent<UIWidgetTool>();
            gameObject.AddComponent<TimerCallBackSystem>();
            // Needs at least two AudioSource components on this object: the first becomes music
            // and the second sound.
            AudioManager.MusicAudio = this.GetComponents<AudioSource>()[0];
            AudioManager.SoundAudio = this.GetComponents<AudioSource>()[1];
            SceneController.SetScene(new StartScene(this.SceneController), false);
            IsExist = true;
        }
    }
    
    private void Update()
    {
       SceneController.UpdateLogic();
    }
}
