// One test for each thing the game does, then the rules they rest on. Each loads the example's scene
// from fresh save files and plays it through the host side, as the example does. Only the Hit test
// reaches level 10, so the leaderboard bests it reads are its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests each game feature, then the rules those features rest on. Every test writes its own save
/// file and builds a fresh Scene, then drives it through the static Host frames and Scene commands.
/// Host, Console and Screen are process-wide static state, so the assembly turns off parallel test
/// runs and Dispose unloads the scene after each test. The game's log text is read back from m_Log,
/// including the Play Games stub's leaderboard and achievement dumps. Only the Hit test reaches
/// level 11, so the leaderboard bests it reads are its own.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Collects everything written to Console, so tests can search it for lines such as "Sound:
    /// Clear", "Animator: EndUI" and the analytics "label=…," entries.
    /// </summary>
    readonly StringWriter m_Log = new StringWriter();
    Scene m_Scene;
    MainGameScript Game { get { return m_Scene.Game; } }

    public GameTests()
    {
        // Both save files are removed so a test that skips Load, such as
        // Save_FirstRunStartsFreshAndProgressComesBack, sees a first run.
        File.Delete(MainGameScript.GetPath("GameData"));
        File.Delete(MainGameScript.GetPath("ImgType"));
        Console.SetOut(m_Log);
    }

    public void Dispose()
    {
        Host.Unload();
        // Launch_LoadsProgressAndStartsTheScreen sets the width to 320; resetting it here keeps
        // that scale from leaking into later tests.
        Screen.width = 720;
    }

    static long Now() { return DateTime.Now.Ticks / TimeSpan.TicksPerSecond; }

    /// <summary>
    /// Save lines in order: 0 level, 1 hearts, 2 heart timestamp, 3 hit count. Saved(n) reads them
    /// back by the same index.
    /// </summary>
    void Load(int level = 1, int hearts = 5, long hartTime = 0, int hitCount = 0)
    {
        File.WriteAllLines(MainGameScript.GetPath("GameData"), new long[] { level, hearts, hartTime, hitCount }.Select(value => Convert.ToString(value)));
        m_Scene = new Scene();
    }

    /// <summary>
    /// Each command must be accepted by Scene.Command, so a misspelled or unavailable command fails
    /// the test instead of being skipped.
    /// </summary>
    void Run(params string[] commands) { Array.ForEach(commands, command => Assert.True(m_Scene.Command(command))); }

    string Saved(int line) { return File.ReadAllLines(MainGameScript.GetPath("GameData"))[line]; }

    float Angle(GameObject obj) { return obj.transform.eulerAngles.z; }

    /// <summary>
    /// Sets both angles and calls HitCheck directly, bypassing taps and frames, so the hit window
    /// can be probed at exact degrees.
    /// </summary>
    string Aim(float target, float player)
    {
        Game.m_HitPoint.transform.eulerAngles = new Vector3(0, 0, target);
        Game.m_Player.transform.eulerAngles = new Vector3(0, 0, player);
        Game.HitCheck();
        return Game.m_ScoreText.text;
    }

    [Fact]
    public void Launch_LoadsProgressAndStartsTheScreen()
    {
        Screen.width = 320;
        Load(7, 3, Now(), 12);
        Assert.Equal("7", Game.m_LevelText.text);
        Assert.Equal("7", Game.m_ScoreText.text);
        Assert.Equal(3, m_Scene.FullHearts());
        Assert.Equal(1.5f, Game.transform.localScale.x);
        Assert.Contains(Host.Objects, o => o.name == "GameBGM(Clone)");
        bool shown = Game.BackAniObj.activeSelf;
        m_Scene.Wait(0.5f);
        Assert.NotEqual(shown, Game.BackAniObj.activeSelf);
        Host.Unload();
        Assert.Equal("12", Saved(3));
    }

    [Fact]
    public void Play_SpendsAHeartAndTurnsTheLockUntilATap()
    {
        Load();
        Run("play");
        Assert.Equal(4, m_Scene.FullHearts());
        Assert.True(Game.HartTimeBox.activeSelf);
        Assert.Equal("4", Saved(1));
        Assert.True(Game.PlayObject.activeSelf && Game.CheckPoint.activeSelf);
        m_Scene.Wait(1);
        // Before any hit, the lock turns 60 degrees in one second of play.
        Assert.Equal(60, Angle(Game.m_Player), 0);
        m_Scene.Tap();
        Assert.False(Game.PlayObject.activeSelf);
    }

    [Fact]
    public void Hit_CountsDownAndTheLastHitClearsTheLevel()
    {
        Load(10);
        Run("play");
        m_Scene.Hit();
        Assert.Equal("9", Game.m_ScoreText.text);
        Assert.Equal("Hit", Game.GetComponent<AudioSource>().clip.name);
        Assert.Contains(Host.Objects, o => o.name == "BrickBreakerParticle(Clone)");
        float before = Angle(Game.m_Player);
        Host.Frame(Scene.FrameTime);
        // The player's angle falls after a hit, so +360 and %360 keep the difference positive. One
        // frame then turns it 150/60 = 2.5 degrees.
        Assert.Equal(150 / 60f, (before - Angle(Game.m_Player) + 360) % 360, 2);
        // Nine more hits take the level-10 counter from 9 to 0. The level is saved as 11 and ten
        // hits are recorded.
        for (int i = 0; i < 9; i++)
            m_Scene.Hit();
        Assert.Contains("Sound: Clear", m_Log.ToString());
        Assert.True(Game.m_LockObject.transform.localScale.x > 1);
        Assert.Equal("11", Saved(0));
        Assert.Equal("10", Saved(3));
        Run("board", "achievements");
        Assert.Contains("LEADERBOARD_ID_HIT_COUNT=10, LEADERBOARD_ID_LEVEL=11", m_Log.ToString());
        // Clearing level 10 adds five steps to this achievement.
        Assert.Contains("ACHIEVEMENT_ID_LEVEL_10=5", m_Log.ToString());
        m_Scene.Wait(1.1f);
        Assert.Equal("11", Game.m_LevelText.text);
        Assert.Equal("11", Game.m_ScoreText.text);
        Assert.True(Game.PlayObject.activeSelf);
    }

    [Fact]
    public void Miss_ShakesTheCameraAndGoesBackToReady()
    {
        Load(3);
        Run("play");
        m_Scene.Hit();
        // Places the target 180 degrees from the player, which is outside any hit window, so the
        // next tap is a miss.
        Game.m_HitPoint.transform.eulerAngles = Game.m_Player.transform.eulerAngles + new Vector3(0, 0, 180);
        m_Scene.Tap();
        Assert.Equal("3", Game.m_ScoreText.text);
        Assert.Equal("NonHit", Game.GetComponent<AudioSource>().clip.name);
        Assert.False(Game.PlayObject.activeSelf);
        // The one hit before the miss is saved as the hit count.
        Assert.Equal("1", Saved(3));
        m_Scene.Wait(0.1f);
        Assert.NotEqual(0f, Game.MainCam.transform.localPosition.x);
        m_Scene.Wait(0.5f);
        // By 0.6 s the shake has ended and the camera is back at x = 0.
        Assert.Equal(0f, Game.MainCam.transform.localPosition.x);
        Assert.Contains("Animator: EndUI", m_Log.ToString());
        Run("esc");
        Assert.True(Game.QuitObject.activeSelf);
    }

    [Fact]
    public void NoHearts_ShowsThePopupUntilOk()
    {
        Load(1, 0, Now());
        Run("play");
        Assert.True(Game.NoHartAlim.activeSelf);
        Assert.False(Game.PlayObject.activeSelf);
        Assert.Contains("Animator: EndUI", m_Log.ToString());
        Run("ok");
        Assert.False(Game.NoHartAlim.activeSelf);
    }

    [Fact]
    public void Hearts_ComeBackEvery120AndShowTheExtraAboveFive()
    {
        // A 120-second refill with 61 s already gone leaves 59 s, so the countdown reads "+ 00:5x"
        // and no heart has been added yet.
        Load(1, 3, Now() - 61);
        Assert.Equal(3, m_Scene.FullHearts());
        Assert.Matches(@"^\+ 00:5\d$", Game.HartTimeShow.text);
        Host.Unload();
        // 121 s past the stamp gives one heart (3 → 4). The next countdown shows a minute value of
        // 01 or 02, depending on how the leftover second is counted.
        Load(1, 3, Now() - 121);
        Assert.Equal(4, m_Scene.FullHearts());
        Host.Frame(Scene.FrameTime);
        Assert.Matches(@"^\+ 0[12]:\d\d$", Game.HartTimeShow.text);
        Host.Unload();
        Load(1, 7);
        // Seven hearts show five full icons plus the text "+ 2" for the extra.
        Assert.Equal("+ 2", Scene.TextOf(Game.HartBoxObj.gameObject));
        Assert.False(Game.HartTimeBox.activeSelf);
    }

    [Fact]
    public void Pause_ByButtonEscapeOrBackgroundFreezesUntilResume()
    {
        Load();
        Run("play", "esc");
        Assert.True(Game.StopObject.activeSelf);
        float angle = Angle(Game.m_Player);
        m_Scene.Wait(1);
        Assert.Equal(angle, Angle(Game.m_Player));
        Run("esc");
        Assert.False(Game.StopObject.activeSelf);
        Run("pause");
        Assert.True(Game.StopObject.activeSelf);
        Run("resume", "background");
        Assert.True(Game.StopObject.activeSelf);
        Run("foreground", "resume");
        m_Scene.Wait(0.5f);
        Assert.NotEqual(angle, Angle(Game.m_Player));
    }

    [Fact]
    public void PauseMenu_RetryRestartsTheRoundForAHeartAndHomeGoesToReady()
    {
        Load(2, 3, Now());
        // Going home from the pause menu costs nothing more, so hearts stay at 3 − 1 = 2.
        Run("play", "pause", "resume", "pause", "home");
        Assert.Equal(2, m_Scene.FullHearts());
        Assert.False(Game.StopObject.activeSelf);
        Assert.False(Game.PlayObject.activeSelf);
        Run("esc");
        Assert.True(Game.QuitObject.activeSelf);
        Run("cancel", "play");
        m_Scene.Hit();
        // Retry spends another heart (1 → 0) and, after 1.1 s, restarts the round at the level's
        // count of 2.
        Run("pause", "retry");
        m_Scene.Wait(1.1f);
        Assert.Equal("2", Game.m_ScoreText.text);
        Assert.True(Game.PlayObject.activeSelf);
        Assert.Equal(0, m_Scene.FullHearts());
        // With no hearts left, retry shows the no-heart popup instead of a round.
        Run("pause", "retry");
        m_Scene.Wait(1.1f);
        Assert.True(Game.NoHartAlim.activeSelf);
        Assert.False(Game.PlayObject.activeSelf);
    }

    [Fact]
    public void QuitPopup_CancelsByButtonOrEscapeAndExitQuits()
    {
        Load();
        Run("esc");
        Assert.True(Game.QuitObject.activeSelf);
        Run("esc");
        Assert.False(Game.QuitObject.activeSelf);
        Run("esc", "cancel");
        Assert.False(Game.QuitObject.activeSelf);
        Run("esc", "exit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Reset_PutsTheLevelBackToOne()
    {
        Load(5);
        Run("reset");
        Assert.Equal("1", Game.m_LevelText.text);
        Assert.Equal("1", Game.m_ScoreText.text);
        Host.Unload();
        Assert.Equal("1", Saved(0));
    }

    [Fact]
    public void Buttons_OpenTheLeaderboardAndAchievementScreens()
    {
        Load();
        Run("board", "achievements");
        Assert.Contains("Leaderboards: ", m_Log.ToString());
        Assert.Contains("Achievements: ", m_Log.ToString());
    }

    [Fact]
    public void Video_GivesAHeartAndRestsFor120Seconds()
    {
        Load();
        Run("video");
        Assert.Equal("+ 1", Scene.TextOf(Game.HartBoxObj.gameObject));
        Assert.Equal(0.5f, Game.AdVideo.GetComponent<Image>().color.r);
        // A second video within the 120-second rest neither adds a heart nor changes the dimmed
        // button.
        Run("video");
        Assert.Equal("+ 1", Scene.TextOf(Game.HartBoxObj.gameObject));
        m_Scene.Wait(120);
        Assert.Equal(1f, Game.AdVideo.GetComponent<Image>().color.r);
        Run("video");
        Assert.Equal("+ 2", Scene.TextOf(Game.HartBoxObj.gameObject));
    }

    [Fact]
    public void Clock_ShowsTheTimeTheHandsAndTheLiveLevel()
    {
        Load(3);
        Assert.Matches(@"^(AM|PM) \d\d?:\d\d:\d\d$", Game.NowTimeShow.text);
        Assert.Equal("Lv3/0", Game.LvText.text);
        Run("play");
        m_Scene.Hit();
        Assert.Equal("Lv3/1", Game.LvText.text);
        var now = DateTime.Now;
        // Hour hand angle is (720 − hour·30 − minute·0.5) mod 360. For example, 3:30 gives (720 −
        // 90 − 15) mod 360 = 255.
        Assert.Equal((720 - now.Hour * 30 - now.Minute * 0.5) % 360, Angle(m_Scene.Watch.m_Hour), 1);
    }

    [Fact]
    public void Skin_CyclesShowsItsLockAndIsKept()
    {
        Load();
        Assert.Equal("A", m_Scene.Event.m_ImgTypeBtnText.text);
        Run("skin");
        Assert.Equal("B", Scene.TextOf(m_Scene.Event.m_Mode));
        // Skin B is locked below level 10, so the button is dimmed and "Lv 10 Open" is shown.
        Assert.Equal("Lv 10 Open", Scene.TextOf(m_Scene.Event.OpenAlim));
        Assert.Equal(0.5f, m_Scene.Event.ButImage.color.r);
        Host.Unload();
        m_Scene = new Scene();
        Assert.Equal("B", m_Scene.Event.m_ImgTypeBtnText.text);
    }

    [Fact]
    public void Analytics_LogsEveryAction()
    {
        Load(1, 2, Now());
        Run("play", "pause", "retry", "wait 1.1", "hit", "wait 1.1");
        Game.m_HitPoint.transform.eulerAngles = Game.m_Player.transform.eulerAngles + new Vector3(0, 0, 180);
        Run("tap", "wait 1", "pause", "home", "esc", "cancel", "esc", "exit", "board", "achievements", "reset", "play", "video");
        foreach (var label in new[] { "진입", "게임 플레이 버튼", "플레이중 일시정지", "하트부족", "다시하기", "레벨업", "게임오버",
            "메뉴로 가기", "종료 팝업", "종료 취소", "어플 종료", "리더보드", "업적페이지", "동영상 광고", "레벨 초기화" })
            Assert.Contains("label=" + label + ",", m_Log.ToString());
    }

    [Fact]
    public void HitWindow_WrapsPastZeroAndOnlyTheLastHitClears()
    {
        Load(2);
        // Level 2 starts at 2. An 8-degree gap is a hit (2 → 1), and the 15-degree gap on the next
        // line is a miss that resets the count to 2.
        Assert.Equal("1", Aim(100, 108));
        Assert.Equal("2", Aim(100, 115));
        // 355 to 3 is 8 degrees across zero, so it is a hit. The level stays 2 until the count
        // reaches 0.
        Assert.Equal("1", Aim(3, 355));
        Assert.Equal("2", Saved(0));
        // 2 to 357 is 5 degrees across zero. This last hit reaches 0 and saves level 3.
        Assert.Equal("0", Aim(357, 2));
        Assert.Equal("3", Saved(0));
    }

    [Fact]
    public void Hearts_AboveFiveStartNoTimerAndNeverRefill()
    {
        Load(1, 6);
        Run("play");
        // Six hearts drop to five when play starts. That is still full, so no timer starts and the
        // timestamp is saved as 0.
        Assert.Equal(5, m_Scene.FullHearts());
        Assert.False(Game.HartTimeBox.activeSelf);
        Assert.Equal("0", Saved(2));
        m_Scene.Wait(0.1f);
        Assert.Equal(string.Empty, Scene.TextOf(Game.HartBoxObj.gameObject));
    }

    [Fact]
    public void Skin_OpensEveryTenLevelsAndAnUnreadableFileFallsBackToA()
    {
        Load(10);
        var sprite = m_Scene.Event.m_Button.GetComponent<SpriteRenderer>().sprite;
        Run("skin");
        Assert.False(m_Scene.Event.OpenAlim.activeSelf);
        // Inside NotSame, the left argument holds the old sprite and the right one stores the new
        // sprite for the next check.
        Assert.NotSame(sprite, sprite = m_Scene.Event.m_Button.GetComponent<SpriteRenderer>().sprite);
        Run("skin");
        Assert.Equal("Lv 20 Open", Scene.TextOf(m_Scene.Event.OpenAlim2));
        Assert.Same(sprite, m_Scene.Event.m_Button.GetComponent<SpriteRenderer>().sprite);
        // Together with the two earlier presses, six presses from A come back to A.
        Run("skin", "skin", "skin", "skin");
        Assert.Equal("A", m_Scene.Event.m_ImgTypeBtnText.text);
        Run("skin");
        Host.Unload();
        // A file holding the plain text "B" does not load as skin B. The game falls back to A.
        File.WriteAllText(MainGameScript.GetPath("ImgType"), "B");
        m_Scene = new Scene();
        Assert.Equal("A", m_Scene.Event.m_ImgTypeBtnText.text);
    }

    [Fact]
    public void Save_FirstRunStartsFreshAndProgressComesBack()
    {
        m_Scene = new Scene();
        Assert.Equal("1", Game.m_LevelText.text);
        Assert.Equal(5, m_Scene.FullHearts());
        Run("video");
        Host.Unload();
        // After a first run plus one video reward, the save file holds level 1, six hearts,
        // timestamp 0 and zero hits.
        Assert.Equal(new[] { "1", "6", "0", "0" }, File.ReadAllLines(MainGameScript.GetPath("GameData")));
        m_Scene = new Scene();
        Assert.Equal("+ 1", Scene.TextOf(Game.HartBoxObj.gameObject));
    }
}
