// The three-point contest (Scene2), and the rules it rests on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ThreePointTests : GameTest
{
    /// <summary>
    /// Waits 2.5 s after the mode tap for the scene and its intro.
    /// </summary>
    static void StartContest(string mode) => Do("wait 1", "tap ThreePointBtn", "wait 0.5", "tap " + mode, "wait 2.5");

    /// <summary>The ball waiting at the spot, if any.</summary>
    static GameObject Waiting() => GameObject.FindGameObjectsWithTag("basketball").FirstOrDefault(b => !b.rigidbody.useGravity);

    /// <summary>Waits for the next ball and flicks it: a neutral flick goes in, a sideways one misses.</summary>
    static void Throw(bool make = true)
    {
        // Waits up to 10 s so throws across spot and turn changes start only once a ball waits and
        // play is on. The sideways flick lands 200 px right of the straight one.
        Until(() => Waiting() != null && Config.CurGameStatusMode == GameStatusMode.Play, 10);
        Do(make ? "swipe 240 300 240 560 0.15" : "swipe 240 300 440 560 0.15");
    }

    /// <summary>
    /// Waits for the board and also for the Finish and TimeUp banners to clear.
    /// </summary>
    static void Board() => Until(() => Find("GameOver") != null && Find("Finish") == null && Find("TimeUp") == null, 70);

    /// <summary>The camera rests at the spot's view and one ball waits there.</summary>
    static void AtSpotWithOneBall(int spot)
    {
        Until(() => Waiting() != null, 10);
        // Spots count from 1, so spot 1 reads paramList[0].
        var p = Config.paramList[spot - 1];
        Assert.True(Vector3.Distance(Camera.main.transform.position, new Vector3(p.cameraPositionX, p.cameraPositionY, p.cameraPositionZ)) < 0.1f);
        Assert.Single(GameObject.FindGameObjectsWithTag("basketball"), b => !b.rigidbody.useGravity);
    }

    /// <summary>
    /// The six board cells of one row, in column order.
    /// </summary>
    static string[] Row(int item) => new[] { "name", "normalCount", "colorCount", "ratio", "score", "highScore" }
        .Select(cell => Cell("Item" + item, cell)).ToArray();

    [Fact]
    public void RoundOneFiveSpotsOfFiveBallsTheColouredFifthWorthTwoThenTheBoard()
    {
        StartContest("PlayToComputerBtn");
        for (int i = 0; i < 4; i++) Throw();
        Until(() => Waiting() != null, 2);
        // The fifth ball at a spot has the "color" texture.
        Assert.Equal("color", Waiting().renderer.material.mainTexture.name);
        Throw();
        Do("wait 1.5");
        // Four normal makes and the coloured one worth two: 4 + 2 = 6.
        Assert.Equal("6", Text("ScoreValue"));
        Do("wait 4");
        AtSpotWithOneBall(2);
        for (int i = 0; i < 20; i++) Throw();
        Until(() => Find("Finish") != null, 6);
        Board();
        // 25 makes over five spots: 20 normal, 5 coloured, 100 %, and 20 + 2 × 5 = 30.
        Assert.Equal(new[] { "Player", "20", "5", "100%", "30", "30" }, Row(1));
        Assert.Equal("ThreePointHengtiao2", Find("Item1").transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName);
        // Rows 2 to 6 hold five distinct rival names.
        Assert.Equal(5, Enumerable.Range(2, 5).Select(i => Row(i)[0]).Distinct().Count(n => n != "Player"));
        Assert.Equal(30, GameData.GetInt("Player"));
        Assert.True(Find("NextBtn").GetComponent<UIButtonMessage>().enabled);
    }

    [Fact]
    public void NextIsOnlyForTheTopThree()
    {
        StartContest("PlayToComputerBtn");
        // No throws at all, so the clock runs out after up to 62 s.
        Until(() => Find("TimeUp") != null, 62);
        Board();
        Assert.Equal("0", Row(6)[4]);
        // Outside the top three, Next is grey and tapping it leaves round one and the board in
        // place.
        Assert.Equal(Color.gray, Find("NextBtn").GetComponent<UIButton>().defaultColor);
        Do("tap NextBtn", "wait 1");
        Assert.Equal(RoundMode.RoundOne, Config.CurRoundMode);
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void OnATallerScreenTheSameShareOfItsHeightThrowsTheSame()
    {
        // Heights doubled: y 600 and 1120 of 1600 are the same 0.375 and 0.7 shares as 300 and 560
        // of 800, and the flick still scores.
        Screen.height = 1600;
        StartContest("PlayToComputerBtn");
        Until(() => Waiting() != null && Config.CurGameStatusMode == GameStatusMode.Play, 10);
        Do("swipe 240 600 240 1120 0.15", "wait 1.5");
        Assert.Equal("1", Text("ScoreValue"));
    }

    [Fact]
    public void RoundTwoEndsOnTheBoardWhenTheClockRunsOutOnTheLastRival()
    {
        // The rivals throw at a random pace, so each turn's clock is moved on to its last second.
        void LastSecond()
        {
            Until(() => Config.CurGameStatusMode == GameStatusMode.Play, 10);
            // When second is 40 the argument is -39, moving the clock to its last second.
            Find("ThreePointBallManager").GetComponent<ThreePointShoot>().ReplayGameTime(1 - Data.Current.second);
        }
        StartContest("PlayToComputerBtn");
        // 25 makes put the player into round two.
        for (int i = 0; i < 25; i++) Throw();
        Board();
        Do("tap NextBtn", "wait 1");
        LastSecond();
        Until(() => Text("NameValue") != "Player", 10);
        string first = Text("NameValue");
        LastSecond();
        Until(() => Text("NameValue") != first, 10);
        LastSecond();
        Until(() => Find("TimeUp") != null, 3);
        Board();
        string[] names = new[] { 1, 2, 3 }.Select(i => Row(i)[0]).ToArray();
        // Round two's board has only the three finalists, including the first rival to throw.
        Assert.Equal(3, names.Distinct().Count());
        Assert.Contains("Player", names);
        Assert.Contains(first, names);
        Assert.Null(Find("Item4"));
    }

    [Fact]
    public void RoundTwoThePlayerThenTheRivalsPlanSkipFillsItAndAWinEarnsATrophyAndItsEpithet()
    {
        StartContest("PlayToComputerBtn");
        // One miss, then 24 makes, keeps round one's top place.
        Throw(false);
        for (int i = 1; i < 25; i++) Throw();
        Board();
        Do("tap NextBtn", "wait 1");
        for (int i = 0; i < 25; i++) Throw();
        Until(() => Find("Skip") != null, 10);
        string rival = Text("NameValue");
        Until(() => Data.Current.viewIndex == 2, 30);
        // The rival's tally after the first spot.
        int firstSpot = int.Parse(Text("ScoreValue"));
        Do("wait 2", "tap Pause", "wait 0.6", "tap Replay");
        AtSpotWithOneBall(1);
        Until(() => Data.Current.viewIndex == 2, 30);
        // Replaying from pause restarts the rival at spot 1 and gives the same first-spot tally,
        // so the plan is fixed for the turn.
        Assert.Equal(firstSpot, int.Parse(Text("ScoreValue")));
        Do("tap Skip");
        Board();
        Assert.Equal(new[] { "Player", "20", "5", "100%", "30", "30" }, Row(1));
        string[] planned = Enumerable.Range(2, 2).Select(Row).Single(r => r[0] == rival);
        // The plan spreads the normal makes over the spots, the first spots first, and has at least two coloured balls.
        Assert.Equal((int)Math.Ceiling(int.Parse(planned[1]) / 5.0) + 2, firstSpot);
        // Score is normal makes plus two per coloured ball.
        Assert.Equal(int.Parse(planned[1]) + 2 * int.Parse(planned[2]), int.Parse(planned[4]));
        Assert.Null(Find("Item4"));
        Assert.Equal("Congratulations, you win a trophy!", Text("Congratulation"));
        // The win adds a cup, shown as "X 1" back home along with the new epithet.
        Assert.Equal(1, GameData.GetInt("CupCount"));
        Do("tap ExitBtn", "wait 1.5");
        Assert.Equal("X 1", Text("CupCount"));
        Assert.Equal("Sixth Man", Find("Title").transform.GetChild(1).GetComponent<UILabel>().text);
    }

    [Fact]
    public void PlayerAgainstPlayerEachTakesATurnAndTheBoardRanksTheTwo()
    {
        StartContest("PlayToPlayBtn");
        // Player1 throws first.
        Assert.Equal("Player1", Text("NameValue"));
        for (int i = 0; i < 5; i++) Throw();
        // Player2's turn comes only once Player1's clock has run out, hence up to 62 s.
        Until(() => Text("NameValue") == "Player2", 62);
        AtSpotWithOneBall(1);
        Throw();
        Board();
        // Ratios are taken over the turn's 25 balls: Player1 5/25 = 20 %, Player2 1/25 = 4 %.
        Assert.Equal(new[] { "Player1", "4", "1", "20%", "6", "6" }, Row(1));
        Assert.Equal(new[] { "Player2", "1", "0", "4%", "1", "1" }, Row(2));
        Assert.Null(Find("Item3"));
        // Two players get two rows and no Next.
        Assert.Null(Find("NextBtn"));
    }

    [Fact]
    public void PauseResumeCreditsThePausedTimeReplayAndGameOverReplayAndExit()
    {
        StartContest("PlayToComputerBtn");
        Do("wait 3");
        int before = int.Parse(Find("TimeFrontCount").GetComponent<TextMesh>().text);
        Do("tap Pause", "wait 5");
        Assert.NotNull(Find("PausePanel"));
        Do("tap Resume", "wait 0.6");
        // The pause costs at most one second of clock.
        Assert.InRange(int.Parse(Find("TimeFrontCount").GetComponent<TextMesh>().text), before - 1, before);
        for (int i = 0; i < 5; i++) Throw();
        Do("wait 1.5", "key Escape", "wait 0.6", "tap Replay", "wait 3");
        // Replay after the first spot resets the score to 0 and the view to spot 1.
        Assert.Equal((GameStatusMode.Play, "0", 1), (Config.CurGameStatusMode, Text("ScoreValue"), Data.Current.viewIndex));
        Assert.Null(Find("PausePanel"));
        for (int i = 0; i < 5; i++) Throw();
        Until(() => Data.Current.viewIndex == 2, 4);
        // Pause and Replay during the move to spot 2 still bring the camera back to spot 1 with
        // one ball.
        Do("tap Pause", "tap Replay");
        AtSpotWithOneBall(1);
        Board();
        // The board's Replay restarts play; the board's Exit goes home.
        Do("tap ReplayBtn", "wait 3");
        Assert.Null(Find("GameOver"));
        Assert.Equal(GameStatusMode.Play, Config.CurGameStatusMode);
        Board();
        Do("tap ExitBtn", "wait 0.1");
        Assert.NotNull(Find("HomePage"));
    }

    [Fact]
    public void TappingTheAdBoardOpensTheStoreAddress()
    {
        StartContest("PlayToComputerBtn");
        // A tap at 240, 399 opens no address.
        Do("swipe 240 399 240 399 0.05");
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("[url]"));
        // A tap at 128, 516 hits the ad board and logs the store address.
        Do("swipe 128 516 128 516 0.05");
        Assert.True(Logged("[url] http://market.android.com/details?id=com.example.racing.googleplay"));
    }
}
