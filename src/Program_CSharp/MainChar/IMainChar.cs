/*
 * Player character shared by the concrete character types. It sets up animator states, animation
 * events, camera following and a hidden heart child, and it offers the per-frame steps Move,
 * JudgeCameraThrough, ShootRayControlDoor, JudgeTrigger and CatchAI. AddFsmState must run before
 * Move or CatchAI, because both use the manager it creates. CameraFollow must run before
 * JudgeCameraThrough, which relies on the distance it records. Door, trigger and win or lose
 * handling report through UI objects fetched from BattleFacade.
 */
using DG.Tweening;
using UnityEngine;


//主角
public abstract class IMainChar : IChar
{
    //点击2D虚拟摇杆是的方向
    public static Vector2 Direct;
    //记录主角是否移动
    public static bool IsMove;


    //主体摄像机
    private GameObject MainCharCamera;
    //主角普通蒙皮
    private SkinnedMeshRenderer BodySkin;
    //主角本体
    private GameObject MainCharEntity;


    //射线检测的起点
    private Vector3 RayStartPos;
    //是否射中门
    private bool RayIsHit;
    //射中的门
    private GameObject RayHitDoor;


    //主角跟随点和主角摄像机最大距离
    private float MaxFollowDis;


    //状态机
    private FsmManager FsmManager;

    private AnimationClip[] Clips;

    //当前正在变形的物体对象
    private GameObject CurrentShiftObj;
    /// <summary>
    /// Child named Heart; the constructor adds HeartLight to it and hides its mesh.
    /// </summary>
    private GameObject Heart;
    /// <summary>
    /// Set when a catch starts and only reset in the constructor, so CatchAI enters the catch state
    /// once per character.
    /// </summary>
    private bool IsCatchAI;
    public GameObject P_MainCharCamera
    {
        get { return this.MainCharCamera; }
    }
    public GameObject P_MainCharEntity
    {
        get { return this.MainCharEntity; }
    }
    public FsmManager P_FsmManager
    {
        get { return this.FsmManager; }
    }
    public string P_ShiftingObjName
    {
        get { return this.ShiftingObjName; }
    }
    public GameObject P_CurrentShiftObj
    {
        get { return this.CurrentShiftObj; }
        set { this.CurrentShiftObj = value; }
    }
    public GameObject P_Heart
    {
        get { return this.Heart; }
    }
    //变化物体名字
    private string ShiftingObjName = "";
    public IMainChar(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {

        // The camera is found by tag, so a scene without a MainCharCamera-tagged object leaves
        // this null for CameraFollow and JudgeCameraThrough.
        MainCharCamera = GameObject.FindGameObjectWithTag("MainCharCamera");
        MainCharEntity = gameObject;
        Heart = FindTool.ToFindChild(GameObject, "Heart");
        Heart.AddComponent<HeartLight>();
        Heart.GetComponent<MeshRenderer>().enabled = false;
        // The Melt added here is destroyed again by GameWin and GameOver.
        GameObject.AddComponent<Melt>();

        // IsMove is static, so constructing any character clears it for all of them.
        IsMove = false;
        IsCatchAI = false;
    }

    //增加状态到数组里边
    public void AddFsmState()
    {
        // The six slots match the six states added below, and their order fixes the StateSwitch
        // numbers: 0 idle, 1 walk, 2 walk back, 3 open door, 4 close door, 5 catch. MainPanel uses
        // 3 and 4, and CatchAI uses 5.
        this.FsmManager = new FsmManager(6);

        FsmIdle idle = new FsmIdle(Animator, this.FsmManager);
        FsmWalk walk = new FsmWalk(Animator, this.FsmManager);
        FsmWalkBack walkBack = new FsmWalkBack(Animator, this.FsmManager);
        FsmOpenDoor OpenDoor = new FsmOpenDoor(Animator, this.FsmManager);
        FsmCloseDoor CloseDoor = new FsmCloseDoor(Animator, this.FsmManager);
        FsmCatch Catch = new FsmCatch(Animator, this.FsmManager);
        this.FsmManager.AddState(idle);
        this.FsmManager.AddState(walk);
        this.FsmManager.AddState(walkBack);
        this.FsmManager.AddState(OpenDoor);
        this.FsmManager.AddState(CloseDoor);
        this.FsmManager.AddState(Catch);
    }
    //增加动画事件
    public void AddAniEvent()
    {
        //给主角添加动画事件脚本
        this.GameObject.AddComponent<MainCharAniEvent>();
        //增加动画事件
        AddAnimationEvent(Animator, "OpenDoor", "OpenDoorEvent", 0.07f);
        // Event times are seconds into each named clip, so these fire early in the door and catch
        // clips.
        AddAnimationEvent(Animator, "CloseDoor", "CloseDoorEvent", 0.07f);
        AddAnimationEvent(Animator, "Catch", "CatchEvent", 0.05f);


    }

    //跟随点跟随
    public void CameraFollow()
    {
        // The camera is snapped onto FollowPoint and parented to it, so a local position of zero
        // later means the camera is back at the follow point.
        MainCharCamera.transform.position = FollowPoint.position;
        MainCharCamera.transform.rotation = FollowPoint.rotation;
        MainCharCamera.transform.SetParent(FollowPoint);
        // Horizontal distance from the character to the camera, measured at the camera's height;
        // JudgeCameraThrough treats it as the full follow distance.
        MaxFollowDis = Vector3.Distance(new Vector3(GameObject.transform.position.x, MainCharCamera.transform.position.y, GameObject.transform.position.z), MainCharCamera.transform.position);
        MainCharCamera.gameObject.AddComponent<CameraSlider>();
    }

    public void ResetDirect()
    {
        Direct = Vector2.zero;

    }
    //动画事件
    void AddAnimationEvent(Animator _animator, string _clipName, string _eventFunctionName, float _time)
    {
        // The event is added to the first clip whose name matches; if no clip matches, nothing is
        // added but the animator is still rebound.
        AnimationClip[] clips = _animator.runtimeAnimatorController.animationClips;
        for (int i = 0; i < clips.Length; ++i)
        {
            if (clips[i].name == _clipName)
            {
                AnimationEvent evt = new AnimationEvent();
                evt.functionName = _eventFunctionName;
                evt.time = _time;
                clips[i].AddEvent(evt);
                break;
            }
        }

        _animator.Rebind();

    }

    //清除动画事件
    void ClearAllEvent()
    {
        for (int i = 0; i < Clips.Length; i++)
        {
            Clips[i].events = null;
        }
        Debug.Log("清除所有事件");
    }
    //胜利后执行
    public void GameWin()
    {

        AndroidTool.single.InsertFunc();

        Debug.Log("游戏胜利");
        //获得通关Panel的画布组件
        InstanceBase<BattleFacade>.GetInstance().GetGameWinPanel().P_CanvasGroup.blocksRaycasts = true;

        // The panel takes clicks at once, but time is frozen only in the fade's completion
        // callback. The tween runs on scaled time, so freezing first would stall the fade at alpha
        // 0.
        InstanceBase<BattleFacade>.GetInstance().GetGameWinPanel().P_CanvasGroup.DOFade(1, 0.5f).OnComplete(
            () =>
            {
                Time.timeScale = 0;
            }
            );
        // Removes the Melt component that the constructor added.
        Object.Destroy(this.GameObject.GetComponent<Melt>());
        //关闭背景声音
        MonoInstanceBase<AudioManager>.GetInstance().StopSound();
        MonoInstanceBase<AudioManager>.GetInstance().StopMusic();
        //播放过关音效
        MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/GameWin");

    }

    //失败后执行
    public void GameOver()
    {
        AndroidTool.single.InsertFunc();
        Debug.Log("游戏失败");
        //获得失败Panel的画布组件
        InstanceBase<BattleFacade>.GetInstance().GetGameOverPanel().P_CanvasGroup.blocksRaycasts = true;

        // Same order as GameWin: unfreeze nothing, fade in over 0.5 s, then stop time.
        InstanceBase<BattleFacade>.GetInstance().GetGameOverPanel().P_CanvasGroup.DOFade(1, 0.5f).OnComplete(
            () =>
            {
                Time.timeScale = 0;
            }
            );
        Object.Destroy(this.GameObject.GetComponent<Melt>());
        //关闭背景声音
        MonoInstanceBase<AudioManager>.GetInstance().StopSound();
        MonoInstanceBase<AudioManager>.GetInstance().StopMusic();
        //播放失败音效
        MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/GameOver");

    }

    public void Move(float rotateSpeed)
    {

        // Moves through Agent along the character's own axes, with Direct.y forward and Direct.x
        // sideways, each scaled by Speed and frame time. For example, Direct (0.5, 1) with Speed 4
        // at 0.02 s moves 0.08 forward and 0.04 right.
        this.Agent.Move(GameObject.transform.forward * Speed * Direct.y * Time.deltaTime);

        this.Agent.Move(GameObject.transform.right * Speed * Direct.x * Time.deltaTime);

        // Ticks the current animation state after moving; the manager comes from AddFsmState.
        this.FsmManager.UpdateState();
    }


    public void JudgeCameraThrough()
    {
        // The ray starts at the character's position raised to camera height and points at the
        // camera. Its length is 0.1 past the camera, so anything between the two is found.
        RayStartPos = new Vector3(GameObject.transform.position.x, MainCharCamera.transform.position.y, GameObject.transform.position.z);
        Vector3 dir = MainCharCamera.transform.position - RayStartPos;

        Ray dirRay = new Ray(RayStartPos, dir);
        float rayLength = Vector3.Distance(RayStartPos, MainCharCamera.transform.position) + 0.1f;

        if (Physics.Raycast(dirRay, out RaycastHit hitInfo, rayLength))
        {
            // A hit at or beyond the follow distance puts the camera back at its follow point. A
            // closer hit moves the camera onto the hit point; for example, with MaxFollowDis 5 and
            // a wall at 3, the camera sits 3 from the character.
            if (Vector3.Distance(RayStartPos, hitInfo.point) >= MaxFollowDis)
            {
                MainCharCamera.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                MainCharCamera.transform.position = hitInfo.point;
            }

        }
        else
        {
            MainCharCamera.transform.localPosition = new Vector3(0, 0, 0);
        }

        Debug.DrawRay(RayStartPos, dir, Color.red, 0.02f);
    }
    //射线射中门，控制门的开关
    public void ShootRayControlDoor(float doorSpeed)
    {

        // A 1-unit ray goes forward from RayPoint; only objects tagged Door count.
        if (Physics.Raycast(new Ray(this.RayPoint.position, this.RayPoint.forward), out RaycastHit hitInfo, 1f))

        {
            if (hitInfo.collider.gameObject.CompareTag("Door"))
            {
                // The door's current name is sent to BattleFacade only when a door is first hit or
                // a different door is hit. After that, every frame the door object is renamed to
                // what BattleFacade reports, so suffix changes made through the panel's buttons
                // reach the door.
                if (!RayIsHit || RayHitDoor != hitInfo.collider.gameObject)
                {
                    InstanceBase<BattleFacade>.GetInstance().SetDoorName(hitInfo.collider.gameObject.name);
                    RayIsHit = true;
                    RayHitDoor = hitInfo.collider.gameObject;
                }
                hitInfo.collider.gameObject.name = InstanceBase<BattleFacade>.GetInstance().GetDoorName();
                // An Open suffix starts the opening turn, and the close button appears once the
                // door's yaw is at least 80°. A Close suffix starts the closing turn, and the open
                // button appears once the yaw is at most 10°. A name with neither suffix only
                // offers the open button.
                if (hitInfo.collider.gameObject.name.EndsWith("Open"))
                {
                    IsOpenDoor = true;
                    Door_Inter = hitInfo.collider.gameObject;

                    if (hitInfo.collider.gameObject.transform.rotation.eulerAngles.y >= 80)
                    {
                        InstanceBase<BattleFacade>.GetInstance().GetCloseDoorBtn().gameObject.SetActive(true);
                    }

                }

                else if (hitInfo.collider.gameObject.name.EndsWith("Close"))
                {
                    IsCloseDoor = true;
                    Door_Inter = hitInfo.collider.gameObject;

                    if (hitInfo.collider.gameObject.transform.rotation.eulerAngles.y <= 10)
                    {

                        InstanceBase<BattleFacade>.GetInstance().GetOpenDoorBtn().gameObject.SetActive(true);
                    }
                }
                else
                {
                    InstanceBase<BattleFacade>.GetInstance().GetOpenDoorBtn().gameObject.SetActive(true);
                }


            }
            else
            {
                // Hitting a non-door, or hitting nothing, hides both buttons and clears RayIsHit,
                // so the next door hit registers its name again.
                InstanceBase<BattleFacade>.GetInstance().GetOpenDoorBtn().gameObject.SetActive(false);
                InstanceBase<BattleFacade>.GetInstance().GetCloseDoorBtn().gameObject.SetActive(false);
                RayIsHit = false;

            }




        }
        else
        {
            InstanceBase<BattleFacade>.GetInstance().GetOpenDoorBtn().gameObject.SetActive(false);
            InstanceBase<BattleFacade>.GetInstance().GetCloseDoorBtn().gameObject.SetActive(false);
            RayIsHit = false;
        }



        // Door turning runs on every call, even after the ray leaves the door, until the turn
        // finishes.
        OpenDoorLogic(doorSpeed);
        CloseDoorLogic(doorSpeed);
        Debug.DrawRay(RayPoint.position, RayPoint.forward, Color.blue, 0.02f);
    }
    protected override void OpenDoorLogic(float doorSpeed)
    {

        if (IsOpenDoor)
        {



            // Lerps from the door's current rotation toward yaw 90 with a growing factor, so each
            // frame covers a larger share of what is left. With doorSpeed 2, the factor reaches 1
            // after about 0.5 s, then resets and the turn stops.
            Quaternion end = Door_Inter.transform.rotation;
            Quaternion targetRotation = Quaternion.Euler(end.eulerAngles.x, 90, end.eulerAngles.z);


            OpenDoorTime += doorSpeed * Time.deltaTime;
            Door_Inter.transform.rotation = Quaternion.Lerp(end, targetRotation, OpenDoorTime);
            if (OpenDoorTime >= 1f)
            {
                OpenDoorTime = 0;
                IsOpenDoor = false;

            }
        }
    }
    protected override void CloseDoorLogic(float doorSpeed)
    {
        if (IsCloseDoor)
        {

            Debug.Log("去关门" + Door_Inter.transform.rotation.eulerAngles.y);
            // Mirrors OpenDoorLogic with a target yaw of 0 and its own timer.
            Quaternion end = Door_Inter.transform.rotation;
            Quaternion targetRotation = Quaternion.Euler(end.eulerAngles.x, 0, end.eulerAngles.z);

            CloseDoorTime += doorSpeed * Time.deltaTime;
            Door_Inter.transform.rotation = Quaternion.Lerp(end, targetRotation, CloseDoorTime);

            if (CloseDoorTime >= 1f)
            {
                CloseDoorTime = 0;
                IsCloseDoor = false;

            }
        }

    }

    public void JudgeTrigger(GameObject[] objs)
    {
        foreach (var v in objs)
        {

            // Objects are checked in order. The first one inside the trigger area sets the prompt
            // (start-become while the body is active, recover otherwise), shows the become button,
            // records its name for shape shifting, and ends the loop. Each object before it that
            // is out of range clears the prompt and hides the button. With none in range, both end
            // up cleared.
            if (IsLocateTriggerArea_Rec(GameObject.transform, v.transform, 2, 2, 2, 1))
            {
                if (MainCharEntity.activeSelf)
                {
                    InstanceBase<BattleFacade>.GetInstance().GetTipMessage().text = TipMainCharMsgs.TipMsgs["StartBecome"];
                }
                else
                {
                    InstanceBase<BattleFacade>.GetInstance().GetTipMessage().text = TipMainCharMsgs.TipMsgs["RecoverBecome"];
                }

                InstanceBase<BattleFacade>.GetInstance().GetBecomeObj().SetActive(true);
                this.ShiftingObjName = v.name;
                Debug.Log("可变身物体名字" + v.name);
                break;
            }
            InstanceBase<BattleFacade>.GetInstance().GetTipMessage().text = "";
            InstanceBase<BattleFacade>.GetInstance().GetBecomeObj().SetActive(false);

        }
    }
    public void CatchAI(Transform enemyPos)
    {
        // Tests from CalPos with a smaller area than JudgeTrigger uses, and switches to state 5
        // (catch) only once.
        if (IsLocateTriggerArea_Rec(this.CalPos, enemyPos, 1.5f, 1.5f, 0.5f, 0.5f) && !IsCatchAI)
        {
            Debug.Log("在主角触发范围内");
            this.FsmManager.StateSwitch(5);
            IsCatchAI = true;
        }
    }
}
