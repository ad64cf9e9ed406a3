/*
 * Holds spawn properties for enemy types and uses them to build, initialise and drive enemies.
 * AddEnemyPro fills the table. GetEnemy spawns the prefab and constructs the wrapper by
 * reflection, and EnemyInit takes its steering speed from the same table.
 */
using UnityEngine;

public class EnemyBuilder:IEnemyBuilder
{
    public string Path { get; set; }
    
    /// <summary>
    /// Indexed by the EnemyType number. Only Flower and Banana get entries, so any other type reads
    /// a default tuple with null names and zero speed.
    /// </summary>
    private (string name, string resName, float moveSpeed, Vector3 pos, Vector3 rotation)[] EnemyPros = new(string name, string resName, float moveSpeed, Vector3 pos, Vector3 rotation)[10];

    public void AddEnemyPro()
    {
        EnemyPros[(int) EnemyType.Flower] = ("Flower", "Flower", 4.5f, new Vector3(0, 1.25f, 12),
            new Vector3(0f, 0f, 0f));
        EnemyPros[(int) EnemyType.Banana] = ("Banana", "Banana", 4.2f, new Vector3(0, 1.25f, 12),
            new Vector3(0f, 0f, 0f));
    }
    
    public void EnemyInit(IEnemy enemy,EnemyType type)
    {
        enemy.SetSteering(EnemyPros[(int)type].moveSpeed, 360, 1, 0.3f);
        enemy.TransmitCallBack();
    }

    public void EnemyUpdate_Catch(IEnemy enemy, IMainChar mainChar, GameObject[] shapeShiftingObjs)
    {
        enemy.AIToCatch_NotBecome(mainChar);
        enemy.AIToCatch_Becoming(mainChar,shapeShiftingObjs);
        enemy.RangeControlDoor(0.4f);
        enemy.GameOver(mainChar);
    }

    public void EnemyUpdate_Hide(IEnemy enemy,string[] ssoNames)
    {
        enemy.TipTiming();
        enemy.AIToHide(ssoNames);
    }

    public T GetEnemy<T>(EnemyType type) where T : IEnemy
    {
        Path = "Enemys/";
        // Looks up T's public (string, GameObject, float, Vector3) constructor. For example Flower
        // loads "Enemys/Flower" at (0, 1.25, 12) with speed 4.5. Without such a constructor,
        // GetConstructor gives null and Invoke throws.
        return (T) typeof(T).GetConstructor(new System.Type[] {typeof(string), typeof(GameObject), typeof(float), typeof(Vector3)}).Invoke(
            new object[]
            {
                EnemyPros[(int)type].name, ResourcesFactory.GetInstance().GetGameObject(Path + EnemyPros[(int)type].resName, EnemyPros[(int)type].pos, Quaternion.Euler(EnemyPros[(int)type].rotation)),
                EnemyPros[(int)type].moveSpeed, EnemyPros[(int)type].pos
            });
    }
}
