/*
 * AI opponent steered by its NavMeshAgent. When hunting, it chases the main character while the
 * main character is undisguised and wanders between random table positions while it is disguised.
 * It opens a nearby closed door as it passes and ends the game within catch range. When hiding, it
 * walks to one random position, then attaches a random shape-shift object and hides its Body. A
 * hint arrow, shown through a callback handed to MainPanel, hides itself after five seconds of
 * TipTiming calls.
 */
using UnityEngine;

//敌人(AI)
public abstract class IEnemy : IChar
{
    //随机位置的个数
    private const int RandomPosCount = 20;
    //AI靠近门时开门的距离
    private const float DoorRange = 2f;
    //AI抓到主角的距离
    private const float CatchRange = 1f;
    //提示箭头显示的时间
    private const float ArrowShowTime = 5f;

    //提示的箭头
    private GameObject Arrow;
    private float ArrowTimer;
    private GameObject Doors;
    private bool IsWalkingRandom;
    private bool IsHid;
    private bool IsCatched;

    public IEnemy(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {
        // Arrow and Doors are looked up once, so both must exist when the enemy is built. Doors is
        // found by tag anywhere in the scene.
        Arrow = FindTool.ToFindChild(GameObject, "Arrow");
        Doors = GameObject.FindGameObjectWithTag("Doors");
    }

    public void SetSteering(float speed, float angularSpeed, float acceleration, float stoppingDistance)
    {
        Agent.speed = speed;
        Agent.angularSpeed = angularSpeed;
        Agent.acceleration = acceleration;
        Agent.stoppingDistance = stoppingDistance;
    }

    //看完提示广告后显示箭头
    public void TransmitCallBack()
    {
        // This only stores the callback, replacing any earlier one, and MainPanel decides when to
        // run it.
        MainPanel.TipMsgCallBack = () => Arrow.SetActive(true);
    }

    public void TipTiming()
    {
        if (Arrow.activeSelf)
        {
            // Time counts only while the arrow is active. At 1/30 s per frame it hides after about
            // 150 calls.
            ArrowTimer += Time.deltaTime;
            if (ArrowTimer >= ArrowShowTime)
            {
                ArrowTimer = 0;
                Arrow.SetActive(false);
            }
        }
    }

    //主角没有变身时追主角
    public void AIToCatch_NotBecome(IMainChar mainChar)
    {
        if (!CharSystem.IsBecoming)
        {
            IsWalkingRandom = false;
            // Each call re-aims at the main character's current position. Clearing IsWalkingRandom
            // makes wandering choose a fresh point once the main character disguises.
            Agent.SetDestination(mainChar.P_GameObject.transform.position);
        }
    }

    //主角变身时在随机位置之间走动
    public void AIToCatch_Becoming(IMainChar mainChar, GameObject[] shapeShiftingObjs)
    {
        // A new point is chosen when wandering starts or once the agent is within its stopping
        // distance.
        if (CharSystem.IsBecoming && (!IsWalkingRandom || Agent.remainingDistance <= Agent.stoppingDistance))
        {
            IsWalkingRandom = true;
            // Integer Random.Range excludes the maximum, so the index runs from 0 to 19 and the
            // table needs at least 20 entries.
            Agent.SetDestination(AIFindRandomPosMsg.RandomPosMsgs[Random.Range(0, RandomPosCount)]);
        }
    }

    //靠近关着的门时把门打开
    public void RangeControlDoor(float doorSpeed)
    {
        foreach (Transform door in Doors.transform)
        {
            // Checking IsOpenDoor in the loop claims at most one door per opening, and a name
            // ending in Open is skipped.
            if (!IsOpenDoor && !door.gameObject.name.EndsWith("Open") && Vector3.Distance(door.position, GameObject.transform.position) <= DoorRange)
            {
                // The new name marks the door as open. For example, DoorClose becomes DoorOpen,
                // and Gate becomes GateOpen.
                door.gameObject.name = door.gameObject.name.Replace("Close", string.Empty) + "Open";
                Door_Inter = door.gameObject;
                IsOpenDoor = true;
            }
        }
        OpenDoorLogic(doorSpeed);
    }

    protected override void OpenDoorLogic(float doorSpeed)
    {
        if (IsOpenDoor)
        {
            Quaternion end = Door_Inter.transform.rotation;
            // OpenDoorTime grows by doorSpeed per second. At doorSpeed 2 the swing ends after 0.5
            // s.
            OpenDoorTime += doorSpeed * Time.deltaTime;
            // Lerp starts from the door's current rotation each frame, so each step covers a
            // fraction of the remaining gap to y = 90. For example, at t = 0.1 it closes a tenth
            // of what is left.
            Door_Inter.transform.rotation = Quaternion.Lerp(end, Quaternion.Euler(end.eulerAngles.x, 90, end.eulerAngles.z), OpenDoorTime);
            if (OpenDoorTime >= 1f)
            {
                OpenDoorTime = 0;
                IsOpenDoor = false;
            }
        }
    }

    protected override void CloseDoorLogic(float doorSpeed)
    {
    }

    //抓到没有变身的主角
    public void GameOver(IMainChar mainChar)
    {
        // IsCatched makes this fire once. Distance is measured between the two CalPos points.
        if (!IsCatched && !CharSystem.IsBecoming && Vector3.Distance(CalPos.position, mainChar.P_CalPos.position) <= CatchRange)
        {
            IsCatched = true;
            mainChar.GameOver();
        }
    }

    //走到一个随机位置,变成一个随机物体藏起来
    public void AIToHide(string[] ssoNames)
    {
        if (IsHid)
        {
            return;
        }
        // The first call sets a destination, and later calls wait for arrival. IsHid then ends
        // hiding for good.
        if (!IsWalkingRandom)
        {
            IsWalkingRandom = true;
            Agent.SetDestination(AIFindRandomPosMsg.RandomPosMsgs[Random.Range(0, RandomPosCount)]);
        }
        else if (Agent.remainingDistance <= Agent.stoppingDistance)
        {
            IsHid = true;
            string ssoName = ssoNames[Random.Range(0, ssoNames.Length)];
            GameObject sso = ResourcesFactory.GetInstance().GetGameObject("ShapeShiftObjects/" + ssoName);
            sso.transform.SetParent(GameObject.transform);
            // Item1 is used as the local height and Item2 as Euler angles, both from the birth
            // table.
            sso.transform.localPosition = new Vector3(0, ShapeShiftObjectsBirthMsg.SSOBirthMsgs[ssoName].Item1, 0);
            sso.transform.localRotation = Quaternion.Euler(ShapeShiftObjectsBirthMsg.SSOBirthMsgs[ssoName].Item2);
            FindTool.ToFindChild(GameObject, "Body").SetActive(false);
        }
    }
}
