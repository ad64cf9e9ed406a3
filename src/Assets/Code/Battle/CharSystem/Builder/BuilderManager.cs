/*
 * Facade over the player and enemy builders used by battle code. AddPro must run first, because it
 * creates both builders and fills their property tables. Until then every getter returns default
 * (null for class types) and every other call does nothing. Each method just forwards to the
 * matching builder.
 */
using UnityEngine;

public class BuilderManager : InstanceBase<BuilderManager>
{
    private MainBuilder MainBuilder;
    private EnemyBuilder EnemyBuilder;

    public void AddPro()
    {
        // Calling AddPro again replaces both builders with fresh ones and refills their tables.
        MainBuilder = new MainBuilder();
        EnemyBuilder = new EnemyBuilder();
       
        if (MainBuilder != null)
        {
            MainBuilder.AddMainCharPro();
        }

        if (EnemyBuilder != null)
        {
            EnemyBuilder.AddEnemyPro();
        }
    }
    
    public T GetMainChar<T>(MainCharType type) where T :IMainChar
    {
        if (MainBuilder != null)
        {
            return MainBuilder.GetMainChar<T>(type);
        }

        return default;
    }

    public void MainCharInit(IMainChar mainChar)
    {
        if (MainBuilder != null)
        {
            MainBuilder.MainCharInit(mainChar);
        }
    }
    
    /// <summary>
    /// The three player updates differ only in which per-frame steps MainBuilder runs: hiding
    /// checks triggers against objs, catching chases enemyPos, and stopped movement skips the move
    /// step.
    /// </summary>
    public void MainCharUpdate_Hide(IMainChar mainChar, GameObject[] objs)
    {
        if (MainBuilder != null)
        {
            MainBuilder.MainCharUpdate_Hide(mainChar,objs);
        }
    }
    
    public void MainCharUpdate_Catch(IMainChar mainChar, Transform enemyPos)
    {
        if (MainBuilder != null)
        {
            MainBuilder.MainCharUpdate_Catch(mainChar,enemyPos);
        }
    }

    public void StopMovingUpdate(IMainChar mainChar,GameObject[] objs)
    {
        if (MainBuilder != null)
        {
            MainBuilder.StopMovingUpdate(mainChar,objs);
        }
    }
    
    public T GetEnemy<T>(EnemyType type) where T : IEnemy
    {
        if (EnemyBuilder != null)
        {
            return EnemyBuilder.GetEnemy<T>(type);
        }

        return default;
    }

    public void EnemyInit(IEnemy enemy, EnemyType type)
    {
        if (EnemyBuilder != null)
        {
            EnemyBuilder.EnemyInit(enemy, type);
        }
    }

    /// <summary>
    /// Enemy counterpart: the catch update takes the player and the shape-shifting objects, while
    /// the hide update takes only object names.
    /// </summary>
    public void EnemyUpdate_Catch(IEnemy enemy, IMainChar mainChar, GameObject[] shapeShiftingObjs)
    {
        if (EnemyBuilder != null)
        {
            EnemyBuilder.EnemyUpdate_Catch(enemy, mainChar, shapeShiftingObjs);
        }
    }
    
    public void EnemyUpdate_Hide(IEnemy enemy,string[] ssoNames)
    {
        if (EnemyBuilder != null)
        {
            EnemyBuilder.EnemyUpdate_Hide(enemy,ssoNames);
        }
    }
}
