using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Single access point to the battle systems. Every getter dereferences CharSystem or UISystem, so
/// calling one before Start throws.
/// </summary>
public class BattleFacade : InstanceBase<BattleFacade>, IFacade
{
    /*--------------------------Battle的Manager交给外观类管理------------------------*/
    
    #region 父类域

    private SceneController SceneController;

    #endregion

    #region 子系统域

    public SceneController P_SceneController
    {
        get => SceneController;
        set => SceneController = value;
    }
    private CharSystem CharSystem;
    private UISystem UISystem;

    #endregion
    
    /*--------------------------子系统的初始化------------------------*/
    #region 子系统Start()

    public void Start()
    {
        // Characters are created and started before the UI, and the same order is used in Update
        // and End.
        CharSystem = new CharSystem();
        CharSystem.Start();
        UISystem = new UISystem();
        UISystem.Start();
    }

    public void Update()
    {
        CharSystem.Update();
        UISystem.Update();
    }

    #endregion


    #region 子系统End()

    public void End()
    {
        CharSystem.End();
        UISystem.End();
    }

    #endregion
    /*--------------------子系统面板信息--------------------------------*/

    #region 暂停面板

    public BasePanel GetVictoryPanel()
    {
        return UISystem.P_VictoryPanel;
    }

    public BasePanel GetPausePanel()
    {
        return UISystem.P_PausePanel;
    }

    public BasePanel GetTipsPanel()
    {
        return UISystem.P_GameTipsPanel;
    }
    #endregion

    #region 游戏主面板

    public MainPanel GetMainPanel()
    {
        return UISystem.P_MainPanel;
    }

    public BasePanel GetGameOverPanel()
    {
        return UISystem.P_GameOverPanel;
    }
    
    public BasePanel GetGameWinPanel()
    {
        return UISystem.P_GameWinPanel;
    }

    /// <summary>
    /// The main-panel getters fetch the panel again on each call, so they always reflect what
    /// UISystem currently exposes.
    /// </summary>
    public Text GetCountDown()
    {
        return GetMainPanel().P_CountDown;
    }
    
    public Button GetPlusTimeBtn()
    {
        return GetMainPanel().P_PlusTimeBtn;
    }
    
    public Button GetOpenDoorBtn()
    {
        return GetMainPanel().P_OpenDoorBtn;
    }

    public Button GetCloseDoorBtn()
    {
        return GetMainPanel().P_CloseDoorBtn;
    }

    public void SetDoorName(string name)
    {
        GetMainPanel().P_DoorName = name;
    }

    public string GetDoorName()
    {
        return GetMainPanel().P_DoorName;
    }
    
    public Text GetTipMessage()
    {
        return GetMainPanel().P_TipMessage;
    }
    
    public GameObject GetBecomeObj()
    {
        return GetMainPanel().P_BecomeObj;
    }
    
    public GameObject  GetTipLight()
    {
        return GetMainPanel().P_TipLight;
    }
    #endregion

    #region 角色信息

    public IMainChar GetMainChar()
    {
        return CharSystem.P_MainChar;
    }

    public FsmManager GetFsmManager()
    {
        // Goes through the main character, so this fails while CharSystem has no main character.
        return GetMainChar().P_FsmManager;
    }

    public Transform GetCalPos()
    {
        return GetMainChar().P_CalPos;
    }

    public string GetShiftingObjName()
    {
        return GetMainChar().P_ShiftingObjName;
    }
    
    public void SetCurrentShiftObj(GameObject obj)
    {
        GetMainChar().P_CurrentShiftObj = obj;
    }
    
    public void GameWin()
    {
        GetMainChar().GameWin();
    }

    #endregion

    #region 敌人信息

    public IEnemy GetEnemy()
    {
        return CharSystem.P_Enemy;
    }

    public Transform GetEnemyCalPos()
    {
        return GetEnemy().P_CalPos;
    }

    #endregion
}
