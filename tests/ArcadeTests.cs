// The 60-second arcade game (Scene1), and the rules it rests on.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test boots a fresh game through the base class. The static helpers below assume the arcade
/// scene was entered the way StartArcade enters it.
/// </summary>
public class ArcadeTests : GameTest
{
    // The rack balls' places on screen: left, centre, right.
    static readonly int[] rack = { 172, 240, 308 };

    /// <summary>
    /// The first test shows the timing this relies on: Ready is up 0.8 s after the tap, Go at 1.5
    /// s, and by 2.2 s Go is gone and the status is Play. So this returns just as play begins.
    /// </summary>
    static void StartArcade() => Do("wait 1", "tap ToulanjiBtn", "wait 2.2");

    /// <summary>A straight flick on a rack ball: it goes in.</summary>
    static void Shoot(int ball) => Do($"swipe {rack[ball]} 196 {rack[ball]} 400 0.15", "wait 0.45");

    /// <summary>
    /// The ToulanjiShoot component on BallManager, read only for its isMove flag while the net
    /// sweeps.
    /// </summary>
    static ToulanjiShoot Shooter => Find("BallManager").GetComponent<ToulanjiShoot>();

    /// <summary>Plays on until the game-over board is up.</summary>
    static void GameOver() => Until(() => Find("GameOver") != null, 70);

    /// <summary>
    /// Uses Find, so it only works once the GameOver board is up, which GameOver() waits for.
    /// </summary>
    static Transform Row(int item) => Find("GameOver").transform.FindChild("Item" + item);

    /// <summary>
    /// The shown value of a board row, e.g. "67%" for row 2 after two goals in three throws.
    /// </summary>
    static string Item(int item) => Row(item).FindChild("Value").GetComponent<UILabel>().text;

    /// <summary>
    /// Joins "red" and/or "blue" for whichever arrow children are active, so "" means no arrow. In
    /// the tests, row 1 shows "blue" when the throw count fell from 5 to 3.
    /// </summary>
    static string Arrows(int item) =>
        (Row(item).FindChild("RedJiantou").gameObject.activeSelf ? "red" : "") + (Row(item).FindChild("BlueJiantou").gameObject.activeSelf ? "blue" : "");

    [Fact]
    public void ReadyGoThenASixtySecondClockRedPulsingAndTickingInTheLastTen()
    {
        // Sound must be on for the tick clip check at the end.
        PlayerPrefs.SetInt("Sound", 1);
        Do("wait 1", "tap ToulanjiBtn", "wait 0.8");
        Assert.NotNull(Find("Ready"));
        Do("wait 0.7");
        Assert.NotNull(Find("Go"));
        Do("wait 0.7");
        Assert.Null(Find("Go"));
        Assert.Equal(GameStatusMode.Play, Config.CurGameStatusMode);
        // 2.2 s of intro have passed, so this is 30 s of play: 60 - 30 leaves "30" in white.
        Do("wait 30");
        Assert.Equal("30", Text("TimeCount"));
        Assert.Equal(Color.white, Find("TimeCount").GetComponent<UILabel>().color);
        // About 50.5 s are now gone, so roughly 9.5 s remain and the label reads 9. That is inside
        // the last ten seconds, where it turns red, grows and ticks.
        Do("wait 20.5");
        Assert.Equal("9", Text("TimeCount"));
        Assert.Equal(Color.red, Find("TimeCount").GetComponent<UILabel>().color);
        Assert.True(Find("TimeCount").transform.localScale.x > 1);
        Assert.Equal("tick", Find("BallManager").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void AFlickedBallFliesScoresAndComesBackToTheRack()
    {
        StartArcade();
        // Basketball2 is the centre rack ball, the one Shoot(1) flicks at x 240.
        var ball = Find("Basketball2");
        Vector3 place = ball.transform.position;
        Shoot(1);
        // Checked right after the 0.45 s in Shoot: the ball has already flown more than 0.5
        // forward.
        Assert.True(ball.transform.position.z > place.z + 0.5f);
        Do("wait 1.5");
        Assert.Equal("1", Text("ScoreCount"));
        // After scoring, the ball sits exactly at its rack place again, with every axis frozen.
        Assert.Equal(place, ball.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, ball.rigidbody.constraints);
        // A sideways flick (240 to 340) and a short one (y 196 to 260) both miss. The score stays
        // 1 while curNum counts all three throws.
        Do("swipe 240 196 340 400 0.15", "wait 2", "swipe 240 196 240 260 0.15", "wait 2");
        Assert.Equal("1", Text("ScoreCount"));
        Assert.Equal(3, Data.Current.curNum);
    }

    [Fact]
    public void TenGoalsSweepTheNetWhileTheClockStands()
    {
        StartArcade();
        // i % 3 cycles left, centre, right, so back-to-back flicks never reuse the ball just
        // thrown.
        for (int i = 0; i < 10; i++) Shoot(i % 3);
        Do("wait 1");
        Assert.Equal("10", Text("ScoreCount"));
        // Ten goals start the net sweep: isMove is set and Toulanwang leaves x 0.
        Assert.True(Shooter.isMove);
        string clock = Text("TimeCount");
        Do("wait 3");
        Assert.NotEqual(0, Find("Toulanwang").transform.position.x);
        // The clock stands still for the whole 3 s of the sweep.
        Assert.Equal(clock, Text("TimeCount"));
        // A 20 s pause in the middle of the sweep; after Resume the sweep still ends within 15 s.
        Do("tap ToulanjiPause", "wait 20", "tap Resume", "wait 0.6");
        Until(() => !Shooter.isMove, 15);
        Assert.Equal(0, Find("Toulanwang").transform.position.x);
        Do("wait 2");
        // Once the sweep is over the clock runs again, exactly 2 below the value frozen during it.
        Assert.Equal(int.Parse(clock) - 2, int.Parse(Text("TimeCount")));
        for (int i = 0; i < 10; i++) Shoot(i % 3);
        // Replay from the pause panel during a second sweep puts the net back at x 0 at once.
        Do("wait 1", "tap ToulanjiPause", "wait 0.6", "tap Replay", "wait 2.5");
        Assert.Equal(0, Find("Toulanwang").transform.position.x);
        Do("wait 15");
        // 15 s after the restarted round begins, 60 - 15 = 45; 44 is also allowed for frame
        // timing.
        Assert.InRange(int.Parse(Text("TimeCount")), 44, 45);
    }

    [Fact]
    public void TimeUpShowsTheBoardWithArrowsAgainstTheLastRoundAndStoresIt()
    {
        // These keys hold the last round: 5 throws, 50 %, score 2, high score 9.
        PlayerPrefs.SetInt("CurNum", 5);
        PlayerPrefs.SetInt("HitRatio", 50);
        PlayerPrefs.SetInt("CurScore", 2);
        PlayerPrefs.SetInt("HighScore", 9);
        StartArcade();
        Shoot(0);
        Shoot(1);
        // This round is two goals and one sideways miss: 3 throws (down from 5, blue) and 2/3 = 67
        // % (up from 50, red).
        Do("swipe 308 196 408 400 0.15");
        Until(() => Find("TimeUp") != null, 60);
        // Escape while the time-up banner shows must not open the pause panel.
        Do("key Escape");
        GameOver();
        Assert.Null(Find("ToulanjiPage"));
        Assert.Null(Find("PausePanel"));
        Assert.Equal(("3", "blue"), (Item(1), Arrows(1)));
        Assert.Equal(("67%", "red"), (Item(2), Arrows(2)));
        Assert.Equal(("2", ""), (Item(3), Arrows(3)));
        // Score 2 equals the last round and is below the high score, so neither row gets an arrow
        // and 9 stays the high score.
        Assert.Equal(("9", ""), (Item(4), Arrows(4)));
        Assert.Equal((3, 67, 2, 9), (GameData.GetInt("CurNum"), GameData.GetInt("HitRatio"), GameData.GetInt("CurScore"), GameData.GetInt("HighScore")));
    }

    [Fact]
    public void GameOverSubmitsTheRoundReplaysAndExits()
    {
        // The saved record below is under "Player" all the same.
        Config.curPlayerName = "Carter";    // as a three-point contest leaves it
        StartArcade();
        Shoot(1);
        GameOver();
        Do("tap Sumbit");
        // The format is name,throws,ratio,high. One goal from one throw gives 1 throw, ratio 1 (a
        // fraction, not a percent) and high 1.
        Assert.Equal("Player,1,1,1", PlayerPrefs.GetString("ScoreHistory"));
        // The submit button goes away after one submission.
        Assert.Null(Find("Sumbit"));
        Do("tap Replay", "wait 2.5");
        Assert.Null(Find("GameOver"));
        Assert.Equal(GameStatusMode.Play, Config.CurGameStatusMode);
        Assert.InRange(int.Parse(Text("TimeCount")), 59, 60);
        // A second round with no throws: 0 against 1 gives a blue arrow, 0 % shows no arrow, and
        // the stored HitRatio stays 100.
        GameOver();
        Assert.Equal(("0", "blue"), (Item(1), Arrows(1)));
        Assert.Equal(("0%", ""), (Item(2), Arrows(2)));
        Assert.Equal(100, GameData.GetInt("HitRatio"));
        // Exit from the board returns home and hides the banner.
        Do("tap Exit", "wait 0.1");
        Assert.NotNull(Find("HomePage"));
        Assert.True(Logged("[ad] banner hidden"));
    }

    [Fact]
    public void PauseResumeCreditsThePausedTimeThenReplayAndExit()
    {
        // Escape at 0.8 s, during Ready/Go, opens no pause panel.
        Do("wait 1", "tap ToulanjiBtn", "wait 0.8", "key Escape", "wait 1.4");
        Assert.Null(Find("PausePanel"));
        Do("wait 5");
        int before = int.Parse(Text("TimeCount"));
        Do("tap ToulanjiPause", "wait 10");
        Assert.NotNull(Find("PausePanel"));
        // The clock does not move during the 10 s pause.
        Assert.Equal(before, int.Parse(Text("TimeCount")));
        Do("tap Resume", "wait 0.6");
        Assert.Null(Find("PausePanel"));
        Assert.Equal(GameStatusMode.Play, Config.CurGameStatusMode);
        // After Resume the clock has lost at most one second to the 0.6 s wait.
        Assert.InRange(int.Parse(Text("TimeCount")), before - 1, before);
        Shoot(1);
        // Escape during play opens the pause panel. Its Replay sets curNum back to 0 and the clock
        // to 59 or 60.
        Do("key Escape", "wait 0.6", "tap Replay", "wait 2.5");
        Assert.Equal((GameStatusMode.Play, 0), (Config.CurGameStatusMode, Data.Current.curNum));
        Assert.InRange(int.Parse(Text("TimeCount")), 59, 60);
        Do("tap ToulanjiPause", "wait 0.6", "tap Exit", "wait 0.1");
        Assert.NotNull(Find("HomePage"));
    }

    [Fact]
    public void SubmitSortsTheRankingsSavesTheTopTenAndSkipsARepeat()
    {
        // Eleven stored rivals, each with 4 throws, ratio 0.5 and high scores 0, 2, … 20. The
        // player's round adds 1 throw, 1 goal, high 1.
        for (int i = 0; i < 11; i++)
            Config.toulanjiList.Add(new ToulanjiModel { name = "R" + i, shootCount = 4, hitRatio = 0.5f, highScore = 2 * i });
        StartArcade();
        Shoot(0);
        GameOver();
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        // Set only around the submit, so the ratio must still be written with a dot, as in
        // "R10,4,0.5,20".
        CultureInfo.CurrentCulture = comma;    // a device whose decimal separator is a comma
        Do("tap Sumbit");
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal(12, Config.toulanjiList.Count);
        // All twelve are kept in memory and sorted by high score, descending, so the player's 1
        // falls between 2 and 0.
        Assert.Equal(new[] { 20, 18, 16, 14, 12, 10, 8, 6, 4, 2, 1, 0 }, Config.toulanjiList.Select(t => t.highScore));
        string[] saved = PlayerPrefs.GetString("ScoreHistory").Split('#');
        // Only the top ten are saved: R10 first, R1 last.
        Assert.Equal(10, saved.Length);
        Assert.Equal(("R10,4,0.5,20", "R1,4,0.5,2"), (saved[0], saved[9]));
        Do("tap Replay", "wait 2.5");
        Shoot(0);
        GameOver();
        Do("tap Sumbit");
        // A second round with the same name and figures is not added again.
        Assert.Equal(12, Config.toulanjiList.Count);
        Do("tap Exit", "wait 1", "tap HighScoreBtn", "wait 0.5");
        // The rankings page's tenth row matches the last saved record.
        Assert.Equal("R1", Cell("Item10", "name"));
    }

    [Fact]
    public void TheHoopCountsEachThrowOfABallOnce()
    {
        StartArcade();
        var ball = Find("Basketball2");
        // Two trigger entries by the same ball before any throw count as one goal, one point and
        // one step of progress.
        Find("Into").SendMessage("OnTriggerEnter", ball.GetComponent<SphereCollider>());
        Find("Into").SendMessage("OnTriggerEnter", ball.GetComponent<SphereCollider>());
        Assert.Equal((1, 1, 1), (Data.Current.goalsNum, Data.Current.scoreNum, Data.Current.progressNum));
        Shoot(1);
        Do("wait 1.5");
        // A real throw of that same ball counts again, bringing the score to 2.
        Assert.Equal(2, Data.Current.scoreNum);
    }
}
