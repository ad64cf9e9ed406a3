/*
 * Battle logic for the two characters. Start loads the tip, random position and shape-shift
 * tables, builds the main character and enemy through BuilderManager, collects the
 * ShapeShiftObj-tagged objects, and arms a timer that sets IsWaitOver. Update then branches on
 * mode. In catch mode the enemy hides and, after the wait, the main character chases its CalPos.
 * In hide mode the main character moves, or holds still while disguised, and after the wait the
 * enemy hunts. The static fields carry SelectScene's choice and the disguise flag that other
 * classes read.
 */
using System.Linq;
using UnityEngine;

public class CharSystem : BaseSystem
{
    //主角是否处于变身状态
    public static bool IsBecoming;
    //选择场景里选的角色与模式
    public static MainCharType MainCharType;
    public static bool IsCatchMode;
    //躲藏模式AI等待的时间,抓捕模式主角等待的时间(与TipMainCharMsgs一致)
    private const float HideTime = 20f;
    private const float SeekTime = 5f;

    private IMainChar MainChar;
    private IEnemy Enemy;
    private GameObject[] ShapeShiftObjs;
    private string[] SSONames;
    private bool IsWaitOver;

    public IMainChar P_MainChar
    {
        get => MainChar;
    }
    public IEnemy P_Enemy
    {
        get => Enemy;
    }

    public override void Start()
    {
        // The flag is static and would otherwise carry over from an earlier battle.
        IsBecoming = false;
        TipMainCharMsgs.AddTipMsgs();
        AIFindRandomPosMsg.AddRandomPosMsgs();
        ShapeShiftObjectsBirthMsg.AddSSOBirthMsgs();
        // SSONames must be read after AddSSOBirthMsgs fills the table.
        SSONames = ShapeShiftObjectsBirthMsg.SSOBirthMsgs.Keys.ToArray();

        BuilderManager builderManager = InstanceBase<BuilderManager>.GetInstance();
        builderManager.AddPro();
        MainChar = builderManager.GetMainChar<Ninja>(MainCharType);
        builderManager.MainCharInit(MainChar);
        Enemy = builderManager.GetEnemy<Flower>(EnemyType.Flower);
        builderManager.EnemyInit(Enemy, EnemyType.Flower);
        ShapeShiftObjs = GameObject.FindGameObjectsWithTag("ShapeShiftObj");

        // The timer counts scaled game time, so it stalls while Time.timeScale is 0.
        MonoInstanceBase<TimerCallBackSystem>.GetInstance().AddTimer(IsCatchMode ? SeekTime : HideTime, () => IsWaitOver = true);
    }

    public override void Update()
    {
        BuilderManager builderManager = InstanceBase<BuilderManager>.GetInstance();
        if (IsCatchMode)
        {
            builderManager.EnemyUpdate_Hide(Enemy, SSONames);
            if (IsWaitOver)
            {
                builderManager.MainCharUpdate_Catch(MainChar, Enemy.P_CalPos);
            }
            // This return keeps catch mode out of the hide-mode branches below.
            return;
        }
        if (IsBecoming)
        {
            builderManager.StopMovingUpdate(MainChar, ShapeShiftObjs);
        }
        else
        {
            builderManager.MainCharUpdate_Hide(MainChar, ShapeShiftObjs);
        }
        if (IsWaitOver)
        {
            builderManager.EnemyUpdate_Catch(Enemy, MainChar, ShapeShiftObjs);
        }
    }

    public override void End()
    {
    }
}
