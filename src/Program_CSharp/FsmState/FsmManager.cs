/*
 * Fixed-size state machine in which each state's number is the order it was added with AddState.
 * StateSwitch exits the current state and enters the new one. UpdateState ticks only the current
 * state.
 */
using UnityEngine;

public class FsmManager
{
    /// <summary>
    /// 存储所有的状态
    /// </summary>
    public FsmBase[] AllStates;
    /// <summary>
    /// 定义可以存储状态的数量
    /// </summary>
    private int StatesLength;
    /// <summary>
    /// 存储状态的索引
    /// </summary>
    private int StateIndex;
    /// <summary>
    /// 当前正在执行状态的索引
    /// </summary>
    private int CurrentIndex;


    public FsmManager(byte stateCount)
    {
        AllStates = new FsmBase[stateCount];
        this.StatesLength = stateCount;
        // Both indexes start at -1, meaning nothing has been added and nothing has been entered
        // yet.
        this.StateIndex = -1;
        this.CurrentIndex = -1;
    }
    /// <summary>
    /// 往数组里边增加动画状态
    /// </summary>
    /// <param name="fsm"></param>
    public void AddState(FsmBase fsm)
    {
        // StateIndex is the last filled slot, so any add past capacity is ignored; for example, a
        // seventh add to a 6-slot manager does nothing.
        if (this.StateIndex < this.StatesLength - 1)
        {
            this.StateIndex++;
            this.AllStates[this.StateIndex] = fsm;

        }
    }

    /// <summary>
    /// 外部设置状态的方法
    /// </summary>
    /// <param name="stateNum"></param>
    public void StateSwitch(int stateNum)
    {

        // The number wraps into range; for example, 7 with 6 states selects index 1.
        int State = stateNum % this.StatesLength;
        if (this.CurrentIndex != -1)
        {
            this.AllStates[this.CurrentIndex].OnExit();
        }
        this.CurrentIndex = State;
        this.AllStates[this.CurrentIndex].OnEnter();
    }
    public void UpdateState()
    {
        if (this.CurrentIndex != -1)
        {
            this.AllStates[this.CurrentIndex].OnUpdate();
        }
    }
}
