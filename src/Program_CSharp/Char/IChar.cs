/*
 * Shared state for characters. The constructor renames the GameObject, caches its Animator and
 * NavMeshAgent, and finds the FollowPoint, RayPoint and CalPos children. Subclasses supply door
 * opening and closing on top of the door fields here.
 */
using UnityEngine;
using UnityEngine.AI;

//角色基类
public abstract class IChar
{
    protected GameObject GameObject;
    protected float Speed;
    protected Animator Animator;
    protected NavMeshAgent Agent;
    //摄像机跟随点
    protected Transform FollowPoint;
    //射线起点
    protected Transform RayPoint;
    //计算位置的点
    protected Transform CalPos;

    //开关门
    protected bool IsOpenDoor;
    protected bool IsCloseDoor;
    protected GameObject Door_Inter;
    protected float OpenDoorTime;
    protected float CloseDoorTime;

    public GameObject P_GameObject
    {
        get => GameObject;
    }
    public Transform P_CalPos
    {
        get => CalPos;
    }

    public IChar(string name, GameObject gameObject, float speed, Vector3 birPos)
    {
        GameObject = gameObject;
        GameObject.name = name;
        Speed = speed;
        Animator = gameObject.GetComponent<Animator>();
        Agent = gameObject.GetComponent<NavMeshAgent>();
        // ToFindChild gives null for a missing child, so .transform throws NullReferenceException
        // if any of the three points is absent.
        FollowPoint = FindTool.ToFindChild(gameObject, "FollowPoint").transform;
        RayPoint = FindTool.ToFindChild(gameObject, "RayPoint").transform;
        CalPos = FindTool.ToFindChild(gameObject, "CalPos").transform;
    }

    protected abstract void OpenDoorLogic(float doorSpeed);

    protected abstract void CloseDoorLogic(float doorSpeed);

    //目标在self的局部坐标系中是否位于前front、后back、左left、右right的矩形区域内
    public bool IsLocateTriggerArea_Rec(Transform self, Transform target, float front, float back, float left, float right)
    {
        // InverseTransformPoint puts the target in self's local space, where +z is forward and +x
        // is right, and y is ignored. For example, with front 2, back 1, left 1 and right 1, local
        // (0.5, y, 1.5) is inside and (0, y, -1.5) is not.
        Vector3 local = self.InverseTransformPoint(target.position);
        return local.z <= front && local.z >= -back && local.x >= -left && local.x <= right;
    }
}
