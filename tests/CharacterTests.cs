/*
 * Checks what the player and the AI do inside a battle: doors, turning into a prop, chasing,
 * hiding, tips and the state machine, all driven through Game's touches and waits. Results are
 * read from object names and rotations, panel alphas, StateIndex and the log. The last test places
 * two bare transforms and checks the rectangular trigger test in the character's own frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    [Fact]
    public void FacingADoorTheOpenAndCloseButtonsSwingItAndRenameIt()
    {
        Game.Battle("Ninja", "Hide");
        // The open button stays hidden until the character faces a door.
        Assert.False(Game.Facade.GetOpenDoorBtn().gameObject.activeSelf);
        // Half a second of forward walking brings the character in front of Door1; the open tap
        // sets StateIndex 3, which lasts under 0.1 s before returning to 0.
        Game.Do("drag EasyTouch_Inter 0 100", "wait 0.5", "release EasyTouch_Inter", "tap OpenDoorBtn_Inter");
        Assert.Equal(3, Game.AnimatorState);
        Game.Do("wait 0.1");
        Assert.Equal(0, Game.AnimatorState);
        Assert.False(Game.Facade.GetCloseDoorBtn().gameObject.activeSelf);
        Game.Do("wait 1.5");
        // The door is renamed by its state: Door1Open at yaw 90 after swinging for 1.5 s,
        // Door1Close back at yaw 0.
        Assert.Equal(90, Game.Find("Door1Open").transform.rotation.eulerAngles.y, 1);
        Game.Do("tap CloseDoorBtn_Inter", "wait 1.5");
        Assert.Equal(0, Game.Find("Door1Close").transform.rotation.eulerAngles.y, 1);
        Assert.Contains("tapped", Game.Do("tap OpenDoorBtn_Inter", "wait 0.1"));
        Assert.NotNull(Game.Find("Door1Open"));
        // Placed beside Door2 without a tap, the character leaves that door shut.
        Game.MainChar.position = new Vector3(-8.45f, 1.25f, 1);
        Game.Do("wait 0.5");
        Assert.Equal(0, Game.Find("Door2").transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void BecomeTurnsThePlayerIntoTheNearPropAndHoldsItStillUntilBecomeAgain()
    {
        Game.Battle("Ninja", "Hide");
        Assert.Equal(TipMainCharMsgs.TipMsgs["StartBecome"], Game.Facade.GetTipMessage().text);
        Game.Do("tap BecomeBtn_Inter");
        // Become parents the nearby prop clone to the character and tilts it to x 270 locally.
        var prop = Game.Find("FirFloorBook(Clone)").transform;
        Assert.Same(Game.MainChar, prop.parent);
        Assert.Equal(270, prop.localRotation.eulerAngles.x, 0);
        // A second tap 0.1 s later is refused while Become cools down.
        Assert.Contains("BecomeBtn_Inter takes no tap", Game.Do("wait 0.1", "tap BecomeBtn_Inter"));
        Game.Do("drag EasyTouch_Inter 0 100", "wait 1", "release EasyTouch_Inter");
        Assert.False(Game.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(prop.GetComponent<MeshRenderer>().enabled);
        // As a prop the character does not move under the joystick, the body mesh is hidden and
        // the prop mesh shows.
        Assert.Equal(12, Game.MainChar.position.z);
        Game.Do("wait 4", "tap BecomeBtn_Inter", "wait 0.1");
        // The later tap turns the player back: the prop is destroyed, the body shows again and
        // IsBecoming is cleared.
        Assert.Null(Game.Find("FirFloorBook(Clone)"));
        Assert.True(Game.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(CharSystem.IsBecoming);
    }

    [Fact]
    public void HideModeAIWaitsThenChasesOpeningDoorsAndCatchingShowsGameOverWhileTheHeartBlinks()
    {
        Game.Battle("Ninja", "Hide");
        // After 19.5 s in all, the AI has reached the player at z 12.
        Game.Do("drag EasyTouch_Inter 0 100", "wait 2", "release EasyTouch_Inter", "wait 17.5");
        var heart = Game.Find("Heart").GetComponent<MeshRenderer>();
        Assert.False(heart.enabled);
        Assert.Equal(12, Game.Facade.GetEnemy().P_GameObject.transform.position.z);
        bool blinked = false;
        // Ninety steps of 0.033 s cover about three seconds; sampling each step catches the heart
        // while it blinks on.
        for (int i = 0; i < 90; i++)
        {
            Game.Do("wait 0.033");
            blinked |= heart.enabled;
        }
        Assert.True(blinked);
        // The AI opened Door1 on its way in.
        Assert.True(Game.Find("Door1Open").transform.rotation.eulerAngles.y > 45);
        Assert.Equal(1, Game.Alpha(Game.Facade.GetGameOverPanel()));
        // The loss line is logged exactly once.
        Assert.Single(Game.Log, "游戏失败");
    }

    [Fact]
    public void WhileThePlayerIsAPropTheAIWandersAndTimeRunningOutShowsVictory()
    {
        Game.Battle("Ninja", "Hide");
        Game.Do("tap BecomeBtn_Inter", "wait 25");
        var enemy = Game.Facade.GetEnemy().P_GameObject.transform.position;
        Assert.True(Vector3.Distance(enemy, Game.MainChar.position) > 1);
        // 25 + 36 = 61 s exceeds the round, so time runs out while the player is a prop, giving
        // Victory with timeScale 0.
        Game.Do("wait 36");
        Assert.Equal(1, Game.Alpha(Game.Facade.GetVictoryPanel()));
        Assert.Equal(0, Game.Alpha(Game.Facade.GetGameOverPanel()));
        Assert.Equal(0, Time.timeScale);
        Game.Do("tap CloseBtn_Inter", "wait 0.1");
        Assert.Equal("Scene loaded: SelectScene", Game.Log[^1]);
    }

    [Fact]
    public void CatchModeAIHidesAsAPropAndCatchingItShowsGameWin()
    {
        Game.Battle("Ninja", "Catch");
        Game.Do("drag EasyTouch_Inter 0 100", "wait 4.5");
        Assert.Equal(12, Game.MainChar.position.z);
        Game.Do("release EasyTouch_Inter", "wait 11");
        var enemy = Game.Facade.GetEnemy().P_GameObject.transform;
        Assert.False(FindTool.ToFindChild(enemy.gameObject, "Body").activeSelf);
        // The hiding AI has its Body inactive and a child whose name, without "(Clone)", is a key
        // of SSOBirthMsgs.
        Assert.Contains(enemy.Cast<Transform>(), c => ShapeShiftObjectsBirthMsg.SSOBirthMsgs.ContainsKey(c.gameObject.name.Replace("(Clone)", "")));
        var toEnemy = Game.Facade.GetEnemyCalPos().position - Game.MainChar.position;
        // Atan2(x, z) gives the yaw toward the AI in degrees; dividing by 0.2 turns it into swipe
        // units, since a swipe turns 0.2 degree per unit.
        Game.Do(FormattableString.Invariant($"swipe {Math.Atan2(toEnemy.x, toEnemy.z) * 180 / Math.PI / 0.2}"), "drag EasyTouch_Inter 0 100");
        // Up to 600 steps of 0.033 s, about 20 s, waiting for StateIndex 5, then one more second
        // for the win panel to fade in.
        for (int i = 0; i < 600 && Game.AnimatorState != 5; i++) Game.Do("wait 0.033");
        Game.Do("wait 1");
        Assert.Equal(1, Game.Alpha(Game.Facade.GetGameWinPanel()));
        Assert.Contains("Sound: GameWin", Game.Log);
        Game.Do("tap CloseBtn_Inter", "wait 0.1");
        Assert.Equal("Scene loaded: SelectScene", Game.Log[^1]);
    }

    [Fact]
    public void TipsShowsTheAIsArrowAndTheLightTipOnceItsAdIsWatchedForFiveSeconds()
    {
        Game.Battle("Ninja", "Catch");
        // Tips becomes tappable after its cooldown; tapping asks for ad 1, and the arrow stays
        // hidden until the ad is answered.
        Game.Do("wait 20.1", "tap TipsBtn_Inter", "wait 0.6");
        Assert.Contains("Java: com.unity3d.player.UnityPlayer.currentActivity.GameVideo1(1)", Game.Log);
        var arrow = Game.Find("Arrow");
        Assert.False(arrow.activeSelf);
        Game.Do("ad 1", "tap ContinueBtn_Inter", "wait 0.1");
        Assert.True(arrow.activeSelf);
        Assert.Equal(TipMainCharMsgs.TipMsgs["LightTip"], Game.Facade.GetTipMessage().text);
        // Five seconds later the arrow hides and the tip text is cleared.
        Game.Do("wait 5");
        Assert.False(arrow.activeSelf);
        Assert.Equal("", Game.Facade.GetTipMessage().text);
    }

    [Fact]
    public void FsmManagerExitsTheCurrentStateAndWrapsTheIndex()
    {
        Game.Battle("Ninja", "Hide");
        var fsm = Game.Facade.GetFsmManager();
        // An index of 7 ends in StateIndex 1, while 5 is taken as is.
        fsm.StateSwitch(7);
        Assert.Equal(1, Game.AnimatorState);
        fsm.StateSwitch(5);
        Assert.Equal(5, Game.AnimatorState);
        fsm.AddState(new FsmIdle(null, fsm));
        // AddState fills one more slot, leaving six non-null states.
        Assert.Equal(6, fsm.AllStates.Count(state => state != null));
    }

    [Theory]
    [InlineData(1.4f, 1.9f, true)]
    [InlineData(-0.4f, -0.9f, true)]
    [InlineData(0, 2.1f, false)]
    [InlineData(0, -1.1f, false)]
    [InlineData(-0.6f, 0, false)]
    [InlineData(1.6f, 0, false)]
    public void IsLocateTriggerArea_RecMeasuresInTheLocalFrame(float right, float front, bool inside)
    {
        // Self faces yaw 90, so its forward is world +x and its right is world -z; the target at
        // (front, 0, -right) lies "right" units to its right and "front" units ahead. The cases
        // accept front from -1 to 2 and right from -0.5 to 1.5, matching the arguments 2, 1, 0.5,
        // 1.5.
        Game.Battle("Ninja", "Hide");
        var self = new GameObject("Self").transform;
        self.rotation = Quaternion.Euler(0, 90, 0);
        var target = new GameObject("Target").transform;
        target.position = new Vector3(front, 0, -right);
        Assert.Equal(inside, Game.Facade.GetMainChar().IsLocateTriggerArea_Rec(self, target, 2, 1, 0.5f, 1.5f));
    }
}
