/*
 * Drives the hell-gate result screen through host commands and checks what it saves and shows. A
 * result command carries score, kills and bonus score, as R1's texts trace. It updates play count,
 * experience, best score, trophies and the saved top-hundred list. The screen stays disabled while
 * popups wait to be closed with SetPopUp, and later tests seed saved data first to reach the
 * trophy, rank-list and last-level cases.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : Session
{
    /// <summary>
    /// The camera carries the result script; its enabled flag is how these tests tell whether
    /// popups are still waiting.
    /// </summary>
    static ResultHellGateScript Result
    {
        get { return Obj("Camera").GetComponent<ResultHellGateScript>(); }
    }

    static int[] Ranks
    {
        get { return PlayerPrefsX.GetIntArray("PrivateHellGateAllRank"); }
    }

    [Fact]
    public void R1_ANewResultIsAppliedAndShown()
    {
        GameManager.instance.Gp = 1234;
        Run("result 120000 70 500");
        Assert.Equal(1, GameManager.instance.HellGatePlayCount);
        Assert.Equal(120000, GameManager.instance.UserExp);
        Assert.Equal(120000, GameManager.instance.HellGateBestScore);
        Assert.Equal(new[] { 0, 0, 1, 0, 0, 0 }, GameSetting.instance.TrophyData);
        // On a fresh session only the new score fills first place and the rest of the saved list
        // is zero.
        Assert.Equal(new[] { 120000, 0 }, Ranks.Take(2));
        Assert.Equal("Textures/Trophy/Trophy_3", Obj("Trophy").renderer.material.mainTexture.name);
        Assert.Equal("120,000", Text("Text_HellGateOver"));
        Assert.Equal("120,000", Text("Text_HellGateHighScore"));
        Assert.True(Obj("Text_HellGateNew").active);
        Assert.Equal("1,234", Text("Text_NumGp"));
        Assert.Equal("70", Text("Text_NumKill"));
        Assert.Equal("500", Text("Text_NumBonusScore"));
        Assert.Equal("Lieutenant", Text("Text_Lv"));
        // The list draws 100 rows and marks the player's row by parenting YourRankBar under it; at
        // first place TextRank stays at its resting y of 80.
        Assert.Equal(100, Engine.Find("RankText(Clone)").Count);
        Assert.Equal("1st", Text("RankText(Clone)"));
        Assert.Same(Obj("RankKilled(Clone)").transform, Obj("YourRankBar").transform.parent);
        Assert.Equal(80f, Obj("TextRank").transform.localPosition.y);
    }

    [Fact]
    public void R2_PopupsComeOneAtATimeThenGpInputAndSound()
    {
        // This result waits on three SetPopUp sends: the first leaves the trophy popup idle, the
        // second plays it, and only the third re-enables the screen.
        Run("result 120000 70 500");
        Assert.False(Result.enabled);
        Assert.False(Shown("Revenge"));

        Run("send Camera SetPopUp");
        Assert.False(Obj("PopUpTrophy").animation.isPlaying);
        Run("send Camera SetPopUp");
        Assert.True(Obj("PopUpTrophy").animation.isPlaying);
        Assert.False(Result.enabled);

        GameManager.instance.Gp = 5000;
        Run("send Camera SetPopUp");
        Assert.True(Result.enabled);
        Assert.True(Shown("Revenge"));
        Assert.Equal("5,000", Text("Text_NumGp"));
        Assert.Equal("result", Obj("Camera").audio.clip.name);
        Assert.True(Obj("Camera").audio.isPlaying);
        Assert.True(Obj("GradeParticle").active);
    }

    [Fact]
    public void R3_TheLevelGaugeFills()
    {
        // The gauge starts near zero and reaches 0.5 for 5000 experience after a second; R5 shows
        // 120000 settling at 0.25.
        Run("result 5000 10 0");
        Assert.InRange(Obj("UI_result_exp").transform.localScale.x, 0f, 0.1f);
        Run("wait 1");
        Assert.Equal(0.5f, Obj("UI_result_exp").transform.localScale.x);
    }

    [Fact]
    public void R4_TestModeQueuesEveryPopup()
    {
        Run("result 100 0 0");
        Assert.True(Result.enabled);

        // With the Test preference set, even a 100-point result queues popups, counts trophy slot
        // 0 and shows 70 kills, though the command gave 0.
        PlayerPrefs.SetInt("Test", 1);
        Run("result 100 0 0", "send Camera SetPopUp", "send Camera SetPopUp");
        Assert.True(Obj("PopUpTrophy").animation.isPlaying);
        Assert.Equal(1, GameSetting.instance.TrophyData[0]);
        Assert.Equal("70", Text("Text_NumKill"));
        Run("send Camera SetPopUp");
        Assert.True(Result.enabled);
    }

    [Fact]
    public void R5_BackFromTheStoreAppliesNothingTwice()
    {
        Run("result 120000 70 500", "send Camera SetPopUp", "send Camera SetPopUp", "send Camera SetPopUp");
        Assert.Contains("loaded scene store", Run("tap Store", "wait 0.1"));
        Assert.Equal("ResultHellGate", GameSetting.instance.S_PRESCENE);

        // Coming back must not apply the result again: counts, trophy slot and saved list match
        // R1, while gauge, image and default animation are restored.
        Run("store-back");
        Assert.Equal(1, GameManager.instance.HellGatePlayCount);
        Assert.Equal(120000, GameManager.instance.UserExp);
        Assert.Equal(1, GameSetting.instance.TrophyData[2]);
        Assert.Equal(new[] { 120000, 0 }, Ranks.Take(2));
        Assert.Equal(0.25f, Obj("UI_result_exp").transform.localScale.x);
        Assert.Equal("Textures/Trophy/Trophy_3", Obj("Trophy").renderer.material.mainTexture.name);
        Assert.True(Obj("Camera").animation.IsPlaying("UI_resulthellgate_default"));
        Assert.True(Result.enabled);
    }

    [Fact]
    public void R6_DraggingTheRankListIsDoubledAndClamped()
    {
        // The list moves twice the finger distance: 80 + 2 × 100 = 280, compared to two decimals.
        Run("result 5000 10 0", "drag 100");
        Assert.Equal(280f, Obj("TextRank").transform.localPosition.y, 2);
        // Long drags stop at the ends, 4216 at the bottom and the resting 80 at the top.
        Run("drag 3000");
        Assert.Equal(4216f, Obj("TextRank").transform.localPosition.y);
        Run("drag -3000");
        Assert.Equal(80f, Obj("TextRank").transform.localPosition.y);
    }

    [Fact]
    public void R7_ButtonsAndTheBackKeyLeaveOrOpenPopups()
    {
        Run("result 100 0 0");
        // An open popup, the upgrade and then the trophy list, is closed with LateSetPopUp or
        // SetPopUp before the next tap.
        Assert.Contains("[LeaderBoardManager] ShowLeaderBoard", Run("tap LeaderBoard"));
        Run("tap Berserk");
        Assert.Single(Engine.Find("HellGateUpgrade(Clone)"));
        Assert.False(Result.enabled);
        Run("send Camera LateSetPopUp", "tap Trophy");
        Assert.Single(Engine.Find("TrophyListPopUp(Clone)"));
        Assert.Contains("loaded scene HellGate", Run("send Camera SetPopUp", "tap Revenge", "wait 0.1"));
        Assert.Contains("loaded scene store", Run("result 100 0 0", "tap Store", "wait 0.1"));

        Run("result 100 0 0", "tap Quit", "wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
        Run("result 100 0 0", "key escape", "wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
        Assert.NotNull(Obj("Camera").GetComponent<SelectManagerScript>());
    }

    [Fact]
    public void R8_SharingGrantsItsBonusOnceADay()
    {
        Run("result 5000 10 0");
        Assert.True(Shown("Bonus"));
        // A Facebook share pays 300 GP once; a second Facebook tap that day pays nothing, while
        // Twitter pays 200 more (300 + 200 = 500).
        Run("tap Facebook");
        Assert.Equal(300, GameManager.instance.Gp);
        Assert.Equal("+300 GP", Text("FeedBonus(Clone)"));
        Assert.False(Shown("Bonus"));

        Run("tap Facebook", "tap Twitter");
        Assert.Equal(500, GameManager.instance.Gp);
        Run("wait 2.1");
        Assert.Empty(Engine.Find("FeedBonus(Clone)"));

        // An earlier day saved under FacebookBonusDay makes the next share pay again: 500 + 300 =
        // 800.
        PlayerPrefs.SetString("FacebookBonusDay", "20000101");
        Run("tap Facebook");
        Assert.Equal(800, GameManager.instance.Gp);
    }

    [Fact]
    public void TopListKeepsEqualScoresAndAddsTheBestScoreOnce()
    {
        // A best score of 9000 absent from the list is added once beside the new 5000, and a
        // repeat 5000 is kept as a second entry.
        GameManager.instance.HellGateBestScore = 9000;
        Run("result 5000 10 0");
        Assert.Equal(new[] { 9000, 5000, 0 }, Ranks.Take(3));
        Run("result 5000 10 0");
        Assert.Equal(new[] { 9000, 5000, 5000, 0 }, Ranks.Take(4));
    }

    [Fact]
    public void AScoreBelowTheTopHundredHighlightsNoRow()
    {
        // With 100 entries at 20000, 5000 doesn't enter, and the highlight bar stays under
        // TextRank instead of any row.
        PlayerPrefsX.SetIntArray("PrivateHellGateAllRank", Enumerable.Repeat(20000, 100).ToArray());
        GameManager.instance.HellGateBestScore = 20000;
        Run("result 5000 10 0");
        Assert.Equal(Enumerable.Repeat(20000, 100), Ranks);
        Assert.Same(Obj("TextRank").transform, Obj("YourRankBar").transform.parent);
    }

    [Fact]
    public void ARankBelowTheSixthScrollsTheListToIt()
    {
        // Nine higher scores put 5000 tenth, and the list starts 176 below its resting 80.
        PlayerPrefsX.SetIntArray("PrivateHellGateAllRank", Enumerable.Repeat(20000, 9).Concat(Enumerable.Repeat(0, 91)).ToArray());
        Run("result 5000 10 0");
        Assert.Equal(80f + 176f, Obj("TextRank").transform.localPosition.y);
    }

    [Fact]
    public void ExperienceOnTheLastLevelGrowsOnlyBelowItsScore()
    {
        GameManager.instance.UserExp = 2000000;
        Run("result 5000 10 0");
        Assert.Equal(2000000, GameManager.instance.UserExp);
        Assert.True(Result.enabled);

        // 1,990,000 + 5,000 = 1,995,000 is kept; the next 50,000 takes it to 2,045,000 and leaves
        // the screen disabled.
        GameManager.instance.UserExp = 1990000;
        Run("result 5000 10 0");
        Assert.Equal(1995000, GameManager.instance.UserExp);
        Run("result 50000 10 0");
        Assert.Equal(2045000, GameManager.instance.UserExp);
        Assert.False(Result.enabled);
    }

    [Fact]
    public void OnlyAFirstTrophyQueuesItsPopupAndNoneLeavesTheGlowOff()
    {
        // A 5000 score earns no trophy: image Trophy_0, no glow, all six counts zero.
        Run("result 5000 10 0");
        Assert.Equal("Textures/Trophy/Trophy_0", Obj("Trophy").renderer.material.mainTexture.name);
        Assert.False(Obj("TrophyGlow").active);
        Assert.Equal(new int[6], GameSetting.instance.TrophyData);

        // The first 10000 result counts slot 0 and queues its popup; a repeat counts it again, to
        // 2, with no popup.
        Run("result 10000 10 0", "send Camera SetPopUp");
        Assert.True(Obj("PopUpTrophy").animation.isPlaying);
        Run("result 10000 10 0");
        Assert.True(Result.enabled);
        Assert.False(Obj("PopUpTrophy").animation.isPlaying);
        Assert.Equal(2, GameSetting.instance.TrophyData[0]);
    }

    [Fact]
    public void RankEndingsTakeThFromElevenToThirteen()
    {
        // The list checks the th ending for 11 to 13 and 111 against 1, 2, 3 and 21 to 23.
        string[] arr = new[] { 1, 2, 3, 4, 11, 12, 13, 21, 22, 23, 111 }.Select(i => i + GameSetting.instance.GetRankString(i)).ToArray();
        Assert.Equal(new[] { "1st", "2nd", "3rd", "4th", "11th", "12th", "13th", "21st", "22nd", "23rd", "111th" }, arr);
    }
}
