/*
 * Countdown timers ticked in Update by Time.deltaTime. A timer fires in the first frame its
 * remaining time reaches zero or below, then is removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimerCallBackSystem : MonoInstanceBase<TimerCallBackSystem>
{
    private List<(float time, Action callBack)> Timers = new List<(float time, Action callBack)>();

    //游戏时间过去time秒后回调
    public void AddTimer(float time, Action callBack)
    {
        Timers.Add((time, callBack));
    }

    private void Update()
    {
        // Walking backward keeps unvisited indices valid after RemoveAt. A timer added by a
        // callback lands at the end and is first ticked next frame.
        for (int i = Timers.Count - 1; i >= 0; i--)
        {
            Timers[i] = (Timers[i].time - Time.deltaTime, Timers[i].callBack);
            if (Timers[i].time <= 0)
            {
                Action callBack = Timers[i].callBack;
                Timers.RemoveAt(i);
                callBack();
            }
        }
    }
}
