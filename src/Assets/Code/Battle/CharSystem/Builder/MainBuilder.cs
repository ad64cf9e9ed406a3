/*
 * Holds spawn properties for each playable character type and uses them to build, initialise and
 * update the player character. AddMainCharPro must fill the table before GetMainChar reads it.
 * GetMainChar loads the prefab under MainChar/ and constructs T by reflection, and MainCharInit
 * prepares it once. After that, one of the three update methods runs each frame, depending on the
 * battle mode.
 */
using UnityEngine;

public class MainBuilder : IMainBuilder
{
    public string Path { get; set; }
    
    /// <summary>
    /// Sixteen slots indexed by the MainCharType number, so every type used must have a value below
    /// 16. Each entry is (name, prefab name, move speed, spawn position, Euler rotation), and every
    /// character here spawns at (0, 1.25, 12) with no rotation.
    /// </summary>
    private (string name, string resName,  float moveSpeed, Vector3 pos, Vector3 rotation)[] MainCharPros = new(string name, string resName, float moveSpeed, Vector3 pos, Vector3 rotation)[16];

    public void AddMainCharPro()
    {
        MainCharPros[(int) MainCharType.ElectronicToySugarMan]=("ElectronicToySugarMan","ElectronicToySugarMan",3.3f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Ninja]=("Ninja","Ninja",3.5f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Shark]=("Shark","Shark",3.7f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Chicken]=("Chicken","Chicken",3.6f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Suit]=("Suit","Suit",3.3f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Athletes]=("Athletes","Athletes",3.4f,new Vector3(0,1.25f,12),new Vector3(0f,0f,0f));
        MainCharPros[(int)MainCharType.Dinosaur] = ("Dinosaur", "Dinosaur", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        // Several types share one prefab: new_fish and old_fish both load haimian, and young_man,
        // policeman and doctor all load renzhe.
        MainCharPros[(int)MainCharType.new_fish] = ("haimian", "haimian", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.old_fish] = ("haimian", "haimian", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.lizard] = ("lixiaolong", "lixiaolong", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.lychee] = ("munaiyi", "munaiyi", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.cow] = ("niuzai", "niuzai", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.young_man] = ("renzhe", "renzhe", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.policeman] = ("renzhe", "renzhe", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.doctor] = ("renzhe", "renzhe", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
        MainCharPros[(int)MainCharType.ikun] = ("yisheng", "yisheng", 3.5f, new Vector3(0, 1.25f, 12), new Vector3(0f, 0f, 0f));
    }
    
    public T GetMainChar<T>(MainCharType type) where T:IMainChar
    {
        Path="MainChar/";
        // For example Shark instantiates "MainChar/Shark" and passes speed 3.7 and its spawn
        // position to T's (string, GameObject, float, Vector3) constructor. A T without that
        // public constructor makes Invoke throw on null.
        return (T)typeof(T).GetConstructor(new System.Type[] { typeof(string), typeof(GameObject), typeof(float), typeof(Vector3) }).Invoke(
            new object[] { MainCharPros[(int)type].name, ResourcesFactory.GetInstance().GetGameObject(Path+MainCharPros[(int)type].resName,  MainCharPros[(int)type].pos,Quaternion.Euler(MainCharPros[(int)type].rotation)), MainCharPros[(int)type].moveSpeed, MainCharPros[(int)type].pos });
    }

    public void MainCharInit(IMainChar mainChar)
    {
        mainChar.ResetDirect();
        mainChar.AddFsmState();
        mainChar.AddAniEvent();
        mainChar.CameraFollow();
    }
    
    public void MainCharUpdate_Hide(IMainChar mainChar, GameObject[] objs)
    {
        // The hide and catch updates share their first three steps and differ only in the last:
        // trigger checks against objs versus chasing enemyPos.
        mainChar.Move(50);
        mainChar.JudgeCameraThrough();
        mainChar.ShootRayControlDoor(0.8f);
        mainChar.JudgeTrigger(objs);
    }
    
    public void MainCharUpdate_Catch(IMainChar mainChar, Transform enemyPos)
    {
        mainChar.Move(50);
        mainChar.JudgeCameraThrough();
        mainChar.ShootRayControlDoor(0.8f);
        mainChar.CatchAI(enemyPos);
    }


    public void StopMovingUpdate(IMainChar mainChar, GameObject[] objs)
    {
        // Stopped movement drops the Move step and passes 0.4 instead of 0.8 to the door ray,
        // while keeping the camera and trigger checks.
        mainChar.JudgeCameraThrough();
        mainChar.ShootRayControlDoor(0.4f);
        mainChar.JudgeTrigger(objs);
    }
}
