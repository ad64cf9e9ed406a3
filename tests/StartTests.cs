/*
 * Checks the flow from StartScene: the interstitial shown at start, buttons that call the Java
 * side, and choosing a character and a mode to start a round.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartSceneShowsTheInterstitialAndItsStartButtonGoesToSelectScene()
    {
        Game.Start();
        // Starting logs exactly these three lines, in this order, before any touch.
        Assert.Equal(new[] { "Scene loaded: StartScene", "InsertFunc", "Java: com.unity3d.player.UnityPlayer.currentActivity.InsertScreen()" }, Game.Log);
        Game.Do("tap StartBtn_Inter", "wait 0.1");
        Assert.Equal("Scene loaded: SelectScene", Game.Log[^1]);
        Assert.NotNull(GameObject.Find("HideBtn_Inter"));
    }

    [Fact]
    public void MoreButtonsReachTheJavaSide()
    {
        Game.Start("tap MoreBtn", "tap KFBtn");
        Assert.Contains("Java: com.unity3d.player.UnityPlayer.currentActivity.MoreGame()", Game.Log);
        Assert.Contains("Java: com.unity3d.player.UnityPlayer.currentActivity.KeFu()", Game.Log);
    }

    [Fact]
    public void ChoosingACharacterAndAModeStartsARound()
    {
        Game.Battle("Shark", "Catch");
        Assert.Contains("Scene loaded: BattleScene", Game.Log);
        Assert.Equal("Shark", Game.MainChar.gameObject.name);
        Assert.IsType<Flower>(Game.Facade.GetEnemy());
        // The battle canvas has six children once the round starts.
        Assert.Equal(6, GameObject.FindWithTag("Canvas").transform.childCount);
        Assert.Equal(TipMainCharMsgs.TipMsgs["AIStartDodge"], Game.Facade.GetTipMessage().text);
        Game.Do("wait 2");
        // Two seconds into the round the countdown shows 57.
        Assert.Equal("57", Game.Facade.GetCountDown().text);
    }
}
