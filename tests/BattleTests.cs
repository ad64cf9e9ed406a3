/*
 * Plays a battle round through taps, drags, swipes and waits, then checks movement, the follow
 * camera, pause, the countdown and end-of-round panels through BattleFacade and the animator's
 * StateIndex. Each test starts with Game.Battle, which restarts from StartScene.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void JoystickMovesAndSwitchesWalkStatesSwipeTurnsAndTheCameraKeepsInFrontOfTheWall()
    {
        Game.Battle("Shark", "Hide");
        var camera = GameObject.FindWithTag("MainCharCamera").transform;
        // Before any movement the camera sits at z 10.6.
        Assert.Equal(10.6f, camera.position.z, 2);
        Game.Do("drag EasyTouch_Inter 0 100", "wait 1");
        Assert.Equal(1, Game.AnimatorState);
        // A full forward drag for one second moves the character from z 12 by 3.7, so walking
        // speed is 3.7 units per second.
        Assert.Equal(12 + 3.7f, Game.MainChar.position.z, 1);
        // The camera follows 3 units behind on z.
        Assert.Equal(Game.MainChar.position.z - 3, camera.position.z, 2);
        // A swipe turns by 0.2 degree per unit, so 450 gives yaw 90; the backward drag for half a
        // second then moves -3.7 / 2 along x and sets StateIndex 2.
        Game.Do("release EasyTouch_Inter", "swipe 450", "drag EasyTouch_Inter 0 -100", "wait 0.5");
        Assert.Equal(2, Game.AnimatorState);
        Assert.Equal(90, Game.MainChar.rotation.eulerAngles.y, 1);
        Assert.Equal(-3.7f / 2, Game.MainChar.position.x, 1);
        // A sideways drag while facing +x moves along -z by another 3.7 / 2, and releasing returns
        // StateIndex to 0.
        Game.Do("drag EasyTouch_Inter 100 0", "wait 0.5", "release EasyTouch_Inter", "wait 0.5");
        Assert.Equal(0, Game.AnimatorState);
        Assert.Equal(12 + 3.7f - 3.7f / 2, Game.MainChar.position.z, 1);
    }

    [Fact]
    public void PauseFreezesContinueResumesAndCloseGoesBackToSelectSceneForANewRound()
    {
        Game.Battle("Ninja", "Hide");
        Game.Do("tap PauseBtn_Inter", "wait 0.6");
        // "wait 0.6" lets the pause panel fade fully in.
        Assert.Equal(1, Game.Alpha(Game.Facade.GetPausePanel()));
        Assert.Equal(0, Time.timeScale);
        var countDown = Game.Facade.GetCountDown().text;
        Game.Do("wait 2");
        // With timeScale 0 the countdown text stays the same through two more seconds.
        Assert.Equal(countDown, Game.Facade.GetCountDown().text);
        Game.Do("tap ContinueBtn_Inter", "wait 0.6");
        Assert.Equal(0, Game.Alpha(Game.Facade.GetPausePanel()));
        Assert.Equal(1, Time.timeScale);
        Game.Do("tap PauseBtn_Inter", "wait 0.6", "tap CloseBtn_Inter", "wait 0.1");
        // Closing from pause restores timeScale 1 before SelectScene loads.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Scene loaded: SelectScene", Game.Log[^1]);
        Game.Do("tap CatchBtn_Inter", "wait 1.1");
        Assert.Equal("58", Game.Facade.GetCountDown().text);
    }

    [Fact]
    public void PlusTimeAddsTwentySecondsOnceItsAdIsWatchedAndTipsTakesNoTapWhileCooling()
    {
        Game.Battle("Ninja", "Hide");
        // Tips is cooling at round start, so the host reports the tap as not taken.
        Assert.Equal("TipsBtn_Inter takes no tap", Game.Do("tap TipsBtn_Inter"));
        Game.Do("tap PlusTimeBtn_Inter", "wait 1");
        Assert.Equal("Java: com.unity3d.player.UnityPlayer.currentActivity.GameVideo1(2)", Game.Log.Find(line => line.Contains("GameVideo1")));
        // The countdown keeps running until the ad is answered.
        Assert.Equal("58", Game.Facade.GetCountDown().text);
        Game.Do("ad 2", "wait 0.1");
        // Answering ad 2 adds twenty seconds: 58 becomes 78.
        Assert.Equal("78", Game.Facade.GetCountDown().text);
    }

    [Fact]
    public void TimeRunningOutInCatchModeShowsGameOverWhoseCloseGoesToSelectScene()
    {
        Game.Battle("Ninja", "Catch");
        // In catch mode with no catch, 61 seconds lets the timer run out, giving GameOver rather
        // than Victory.
        Game.Do("wait 61");
        Assert.Equal(1, Game.Alpha(Game.Facade.GetGameOverPanel()));
        Assert.Equal(0, Game.Alpha(Game.Facade.GetVictoryPanel()));
        Assert.Contains("Sound: GameOver", Game.Log);
        Game.Do("tap CloseBtn_Inter", "wait 0.1");
        Assert.Equal("Scene loaded: SelectScene", Game.Log[^1]);
    }
}
