/*
 * Drives the seven-page select screen through host commands: select, swipe, tap, send, key, alert
 * and wait. EnterAt sets the saved state of a session that has seen the intro, so select resumes
 * at a page; without it, S1 shows the intro running from the last page back to the first behind a
 * fade before input is enabled. Other tests cover page scrolling and the page bar, lock messages
 * for gun sets, stages and the hell gate, menu buttons, objective and medal rewards worked out on
 * entry from saved purchases, and what leaving the screen saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectTests : Session
{
    /// <summary>The session has seen the intro and left the screen on this page.</summary>
    static void EnterAt(int iPage)
    {
        GameManager.instance.StartSelect = true;
        GameManager.instance.m_iObjective = iPage;
        // Page iPage is centred on the 480-wide screen at x = 240 + 480 × iPage, so page 2 gives
        // 1200, as S2 checks.
        SelectManagerScript.m_vLastPosition = new Vector3(240f + 480f * iPage, -160f, -100f);
    }

    static int[] ShownPages(string strName)
    {
        // Checks the objects suffixed 0 to 6 whose renderer is on; tests expect exactly one.
        return Enumerable.Range(0, 7).Where(i => Shown(strName + i)).ToArray();
    }

    static bool SelectEnabled
    {
        get { return Obj("Camera").GetComponent<SelectManagerScript>().enabled; }
    }

    [Fact]
    public void B1_SetNumShowsOneTextAndOneBarClampedAtBothEnds()
    {
        EnterAt(0);
        Run("select", "send BarScroll SetNum 3");
        Assert.Equal(new[] { 3 }, ShownPages("TextScroll"));
        Assert.Equal(new[] { 3 }, ShownPages("OnBarScroll"));

        // Out-of-range numbers clamp: 9 shows page 6 and -2 page 0.
        Run("send BarScroll SetNum 9");
        Assert.Equal(new[] { 6 }, ShownPages("TextScroll"));
        Run("send BarScroll SetNum -2");
        Assert.Equal(new[] { 0 }, ShownPages("OnBarScroll"));
    }

    [Fact]
    public void S1_FirstEntryPlaysTheIntroMeetsPurchaseObjectivesAndAwardsTheMedalGp()
    {
        // Four set-1 purchases and one met objective are saved, and ProgressLoad is called, before
        // entry.
        foreach (string strGun in new[] { "M1911", "MP5", "AK47", "M60" })
            PlayerPrefs.SetInt("Purchase_" + strGun, 1);
        PlayerPrefs.SetInt("Objective_0_0_objective_kill_100", 1);
        GameSetting.instance.ProgressLoad();

        string strOut = Run("select");
        // A first entry hides the leaderboard and premium-logo buttons and shows no progress
        // dialog.
        Assert.False(Shown("title_leaderboards"));
        Assert.False(Shown("logopremium"));
        Assert.False(EtceteraAndroid.isProgressDialogShown);
        // The intro starts fully faded on the last page, 240 + 480 × 6 = 3120, with input off.
        Assert.Equal(1f, Obj("Camera").GetComponent<CameraFade>().m_CurrentScreenOverlayColor.a);
        Assert.Equal(3120f, CameraPosition.x);
        Assert.False(SelectEnabled);

        // Kind 7 counts set 1's purchases, kind 8 those of all sets.
        Assert.True(PlayerPrefs.GetInt("Objective_0_2_objective_buy_4") == 1);
        Assert.True(PlayerPrefs.GetInt("Objective_0_3_objective_total_4") == 1);
        Assert.False(PlayerPrefs.GetInt("Objective_1_3_objective_total_8") == 1);
        // The four purchases are counted; the medal pays 500 GP and no experience, and its
        // notification finds no receiver here.
        Assert.Equal(4, PlayerPrefs.GetInt("GunCollect"));
        Assert.Contains("SendMessage NotificationAchievement has no receiver!", strOut);
        Assert.Equal(500, GameManager.instance.Gp);
        Assert.Equal(0, GameManager.instance.UserExp);

        // After 2.5 seconds the camera is on page 0, input is on and the fade has cleared.
        Run("wait 2.5");
        Assert.Equal(240f, CameraPosition.x);
        Assert.True(SelectEnabled);
        Assert.Equal(0f, Obj("Camera").GetComponent<CameraFade>().m_CurrentScreenOverlayColor.a);
    }

    [Fact]
    public void KindEightObjectivesOfAnEarlySetCountPurchasesOfLaterSets()
    {
        // These purchases come from later sets, yet they meet set 0's kind-8 total.
        foreach (string strGun in new[] { "Glock18", "UMP45", "M4A1", "M249" })
            PlayerPrefs.SetInt("Purchase_" + strGun, 1);

        Run("select");
        Assert.True(PlayerPrefs.GetInt("Objective_0_3_objective_total_4") == 1);
    }

    [Fact]
    public void MedalGrantsExpWhenTheGroupsFirstObjectiveHasNoGp()
    {
        // With Medal_0_0 saved and the group's objectives met, the medal pays 3000 experience and
        // no GP.
        PlayerPrefs.SetInt("Medal_0_0", 1);
        PlayerPrefs.SetInt("Purchase_M1911", 1);
        PlayerPrefs.SetInt("Purchase_MP5", 1);
        PlayerPrefs.SetInt("Objective_0_1_objective_clear_1", 1);

        Run("select");
        Assert.Equal(3000, GameManager.instance.UserExp);
        Assert.Equal(0, GameManager.instance.Gp);
    }

    [Fact]
    public void S2_ReentryResumesAtTheSavedPage()
    {
        EnterAt(2);
        Run("select");
        Assert.Equal(1200f, CameraPosition.x);
        Assert.Equal(new[] { 2 }, ShownPages("TextScroll"));
        Assert.True(SelectEnabled);
    }

    [Fact]
    public void S3_SwipesChangePagesAndShortMovesScrollBack()
    {
        EnterAt(0);
        // A 20-pixel swipe is too short, so the camera snaps back to page 0.
        Run("select", "swipe -20", "wait 1");
        Assert.Equal(240f, CameraPosition.x);

        // 100 pixels is enough to move one page, to 720.
        Run("swipe -100", "wait 1");
        Assert.Equal(720f, CameraPosition.x);
        Assert.Equal(new[] { 1 }, ShownPages("TextScroll"));

        // Five long swipes from page 1 reach page 6 at 3120, and the run prints that Play found no
        // receiver.
        string strOut = Run("swipe -300", "wait 1", "swipe -300", "wait 1", "swipe -300", "wait 1", "swipe -300", "wait 1", "swipe -300", "wait 1");
        Assert.Equal(3120f, CameraPosition.x);
        Assert.Contains("SendMessage Play has no receiver!", strOut);

        // Swiping back moves one page, to page 5 at 2640.
        Run("swipe 300", "wait 1");
        Assert.Equal(2640f, CameraPosition.x);
        Assert.Equal(new[] { 5 }, ShownPages("OnBarScroll"));
    }

    [Fact]
    public void S4_AGunTapShowsTheSetLockTheStageLockOrTheGun()
    {
        EnterAt(2);
        // On page 2 a gun of a locked set shows the set-lock text and disables the screen.
        Run("select", "tap Glock18");
        Assert.Equal("Only sets up to 1 are open. Unlock more sets in the store.", Text("Text"));
        Assert.False(SelectEnabled);

        EnterAt(1);
        Run("select", "tap M60");
        Assert.Equal(Language.Get("popup_text05"), Text("Text"));
        Assert.False(SelectEnabled);

        // SetPopUp closes the stage-lock popup; the M1911 tap then picks that gun with set 1 and
        // shows the weapon popup.
        Run("send Camera SetPopUp", "tap M1911");
        Assert.Equal("M1911", GameManager.instance.strGun);
        Assert.Equal(1, GameManager.instance.Set);
        Assert.True(Shown("ControlWeaponPopUp"));
        Assert.False(Shown("title_store"));
    }

    [Fact]
    public void S5_HellGateIsLimitedByLevelThenOpensTheChecklist()
    {
        EnterAt(0);
        Run("select", "tap btnMoveHellGate", "wait 1");
        Assert.Equal(3120f, CameraPosition.x);
        Assert.Equal(new[] { 6 }, ShownPages("TextScroll"));

        // With no experience the gate shows the level message and no checklist; at 700000
        // experience it opens the checklist.
        Run("tap btnHellGate");
        Assert.Equal("The Hell Gate opens at level 8, or once you have beaten a boss.", Text("Text"));
        Assert.Empty(Engine.Find("Gun_CheckList_UI(Clone)"));

        GameManager.instance.UserExp = 700000;
        Run("tap btnHellGate");
        Assert.Single(Engine.Find("Gun_CheckList_UI(Clone)"));
    }

    [Fact]
    public void HellGateOpensAfterABossClearAtAnyLevel()
    {
        // A saved boss clear opens the gate with no experience.
        PlayerPrefs.SetInt("Clear_M4A1", 1);
        EnterAt(6);
        Run("select", "tap btnHellGate");
        Assert.Single(Engine.Find("Gun_CheckList_UI(Clone)"));
    }

    [Fact]
    public void S6_MenuButtonsOpenTheirScreensAndServices()
    {
        EnterAt(0);
        Run("select");
        // Each row pairs a button with text its tap must print; SetPopUp after each closes any
        // popup so the next tap reaches its button.
        string[][] arrCase =
        {
            new[] { "title_stats", "SendMessage PressedStat has no receiver!" },
            new[] { "title_option", "SendMessage CreateView has no receiver!" },
            new[] { "UI_sim_option", "SendMessage CreateView has no receiver!" },
            new[] { "title_Facebook", "[EtceteraAndroid] showWebView iGun Zombie http://social.example/pages/game-page" },
            new[] { "Like", "showWebView" },
            new[] { "FacebookLike", "showWebView" },
            new[] { "Rate", "[EtceteraAndroid] askForReviewNow" },
            new[] { "title_FeedBack", "[EtceteraAndroid] showEmailComposer support@studio.example" },
        };
        foreach (string[] arr in arrCase)
            Assert.Contains(arr[1], Run("tap " + arr[0], "send Camera SetPopUp"));
        Assert.False(Shown("FacebookLike"));

        Run("tap UI_Trophy", "send Camera SetPopUp");
        Assert.Single(Engine.Find("TrophyListPopUp(Clone)"));
        Assert.False(Shown("TouchTrophy"));

        // Logged out, achievements open a popup; logged in, the tap reaches the leaderboard
        // manager.
        Run("tap title_achievements", "send Camera SetPopUp");
        Assert.Single(Engine.Find("Achievementspopup(Clone)"));
        LeaderBoardManager.instance.m_bLogIn = true;
        Assert.Contains("[LeaderBoardManager] ShowAchievements", Run("tap title_achievements", "wait 0.1"));
        // Awake hides the select screen's leaderboard button, so a tap reaches nothing.
        Assert.DoesNotContain("ShowLeaderBoard", Run("tap title_leaderboards", "wait 0.1"));

        // Sound off clears the setting, mutes the listener and swaps which sound button shows.
        Run("tap title_sound_off", "wait 0.1");
        Assert.False(GameManager.instance.SoundOnOFF);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("title_sound_off"));
        Assert.False(Shown("title_sound_on"));

        Assert.Contains("loaded scene Test", Run("tap title_Editor2", "wait 0.1"));
        Assert.Contains("loaded scene Store", Run("select", "tap title_store", "wait 0.1"));
    }

    [Fact]
    public void S7_BackKeyAsksAndOnlyYesQuits()
    {
        EnterAt(0);
        string strOut = Run("select", "key escape");
        Assert.Contains("[EtceteraAndroid] alert \"Quit\"", strOut);
        Assert.DoesNotContain("[Application] Quit", Run("alert No"));
        Assert.Contains("[Application] Quit", Run("key escape", "alert Yes"));
    }

    [Fact]
    public void S8_LeavingSavesThePagePositionAndScene()
    {
        EnterAt(0);
        // One swipe and a store tap save page index 1, camera x 720 and Select as the scene to
        // return to.
        Run("select", "swipe -300", "wait 1", "tap title_store", "wait 0.1");
        Assert.Equal("Store", Application.loadedLevelName);
        Assert.Equal(1, GameManager.instance.m_iObjective);
        Assert.Equal(720f, SelectManagerScript.m_vLastPosition.x);
        Assert.Equal("Select", GameSetting.instance.S_PRESCENE);
    }
}
