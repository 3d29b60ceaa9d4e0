// The home page, the epithet list, the rankings page and the mode buttons.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class HomePageTests : GameTest
{
    /// <summary>
    /// Sprite reads a button's first child's sprite; Caption reads its second child's label.
    /// </summary>
    static string Sprite(string button) => Find(button).transform.GetChild(0).GetComponent<UISprite>().spriteName;
    static string Caption(string button) => Find(button).transform.GetChild(1).GetComponent<UILabel>().text;

    [Fact]
    public void Start_ShowsTheMenuInTheLanguageWithEpithetTrophiesAndSoundThenTweensIn()
    {
        // Three cups, sound on and the cn language are set before the first frame, so the menu
        // builds from them.
        PlayerPrefs.SetInt("CupCount", 3);
        PlayerPrefs.SetInt("Sound", 1);
        Config.Language = "cn";
        Do("wait 0.1");
        Assert.Equal("首发", Caption("Title"));
        Assert.Equal("X 3", Text("CupCount"));
        Assert.Equal("soundOn", Sprite("SoundBtn"));
        Assert.Equal(1, Find("Main Camera").GetComponent<AudioSource>().volume);
        Assert.Equal("排行榜", Caption("HighScoreBtn"));
        // The title button starts off-screen at x -700 and tweens to its rest place within 1.5 s.
        Assert.Equal(-700, Find("TitleBtn").transform.localPosition.x);
        Do("wait 1.5");
        Assert.Equal(new Vector3(-12.2f, -594.3f, 0), Find("TitleBtn").transform.localPosition);
    }

    [Fact]
    public void SoundBtn_TogglesFlagVolumeMusicAndSpriteAndSurvivesARestart()
    {
        // Sound starts off, so one tap turns it on: sprite, camera volume 1 and InitObj's music.
        Do("wait 1", "tap SoundBtn");
        Assert.Equal("soundOn", Sprite("SoundBtn"));
        Assert.Equal(1, Find("Main Camera").GetComponent<AudioSource>().volume);
        Assert.True(Find("InitObj").GetComponent<AudioSource>().isPlaying);
        // Run uses this test's data folder, so the child process sees the saved flag on. Its tap
        // turns it off, and the next run starts with soundOff.
        Assert.Contains("SoundBtn/Icon: [soundOn]", Run("C.UTF-8", "show", "tap SoundBtn"));
        Assert.Contains("SoundBtn/Icon: [soundOff]", Run("C.UTF-8", "show"));
    }

    [Fact]
    public void TitleList_ListsEveryThresholdAndClosesByExitOrBackKey()
    {
        // Opening the epithet list shows the banner and hides the rankings button.
        Do("wait 1", "tap TitleBtn", "wait 0.5");
        Assert.True(Logged("[ad] banner shown"));
        Assert.Equal("Sharpshooter", Cell("Item4", "name"));
        Assert.Equal("20", Cell("Item6", "count"));
        Assert.Null(Find("HighScoreBtn"));
        Do("tap ExitBtn", "wait 0.5");
        Assert.Null(Find("TitleList"));
        Assert.NotNull(Find("HighScoreBtn"));
        Assert.True(Logged("[ad] banner hidden"));
        // Escape closes the list like ExitBtn and must not quit the game.
        Do("tap TitleBtn", "wait 0.5", "key Escape", "wait 0.5");
        Assert.Null(Find("TitleList"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void Rankings_ListTheSavedRecordsAndClearLastsAfterARestart()
    {
        // The last line that show prints once the home page is back.
        const string home = "HomePage/TitleBtn/Icon: [btn_epithets]\n";
        // Records are split by # and fields by commas: name, count, ratio, high. Ratios show as
        // rounded percents, 0.9 as 90% and 0.456 as 46%.
        PlayerPrefs.SetString("ScoreHistory", "Ann,30,0.9,27#Bob,20,0.456,10");
        PlayerPrefs.Save();
        string listed = Run("C.UTF-8", "tap HighScoreBtn", "wait 0.5", "show");
        Assert.Contains("Item1/name: Ann\nUI Root/HighScore/Item1/count: 30\nUI Root/HighScore/Item1/hitratio: 90%\nUI Root/HighScore/Item1/highscore: 27\n", listed);
        Assert.Contains("Item2/hitratio: 46%", listed);
        Assert.DoesNotContain("Item3/name", listed);
        // Clear empties the list, and Escape then returns home without asking the activity to
        // exit.
        string cleared = Run("C.UTF-8", "tap HighScoreBtn", "wait 0.5", "tap ClearBtn", "show", "key Escape", "wait 0.5", "show");
        Assert.DoesNotContain("Item1/name", cleared);
        Assert.EndsWith(home, cleared);
        Assert.DoesNotContain("gameExit", cleared);
        // A third run still lists nothing, so the clear was saved.
        string again = Run("C.UTF-8", "tap HighScoreBtn", "wait 0.5", "show", "tap ExitBtn", "wait 0.5", "show");
        Assert.DoesNotContain("Item1/name", again);
        Assert.EndsWith(home, again);
        // Unity updates the scripts in no set order: here the rankings page's comes before the home page's.
        var objects = (List<GameObject>)typeof(Engine).GetField("objects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        GameObject page = Find("HomePage");
        objects.Remove(page);
        objects.Add(page);
        Do("wait 1", "tap HighScoreBtn", "wait 0.5", "key Escape", "wait 0.5");
        // With that order, one Escape still only closes the rankings page.
        Assert.False(Engine.quit);
        Assert.NotNull(Find("HighScoreBtn"));
    }

    [Fact]
    public void ContestButtonsSlideInAndOutAndEachModeLoadsItsScene()
    {
        // Set to RoundTwo first so the check below shows the computer mode resetting it to
        // RoundOne.
        Config.CurRoundMode = RoundMode.RoundTwo;
        Do("wait 1", "tap ThreePointBtn", "wait 0.5");
        // The first tap slides the contest buttons in; the second slides them out.
        Assert.Equal(-242.9f, Find("PlayToComputerBtn").transform.localPosition.x, 3);
        Do("tap ThreePointBtn", "wait 0.5");
        Assert.Equal(-558.75f, Find("PlayToPlayBtn").transform.localPosition.x, 3);
        Do("tap PlayToComputerBtn", "wait 0.1");
        Assert.Equal((PlayMode.PlayerToComputer, RoundMode.RoundOne), (Config.CurPlayMode, Config.CurRoundMode));
        Assert.NotNull(Find("ThreePointBallManager"));
        Assert.True(Logged("[ad] banner shown"));
        // Each mode loads its own scene, so the game is rebooted before trying the next button.
        Host.Boot(data);
        Do("wait 1", "tap PlayToPlayBtn", "wait 0.1");
        Assert.Equal(PlayMode.PlayerToPlayer, Config.CurPlayMode);
        Assert.NotNull(Find("ThreePointBallManager"));
        Host.Boot(data);
        Do("wait 1", "tap ToulanjiBtn", "wait 0.1");
        Assert.NotNull(Find("BallManager"));
    }

    [Fact]
    public void BackKeyOnHome_AsksTheAndroidActivityToExitOnlyOnAndroid()
    {
        // On iPhone, Escape on the home page does nothing.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("wait 1", "key Escape");
        Assert.False(Engine.quit);
        Application.platform = RuntimePlatform.Android;
        // On Android, Execute returns false for this key and the activity is asked to exit.
        Assert.False(Host.Execute("key Escape"));
        Assert.True(Logged("[activity] gameExit"));
    }

    [Fact]
    public void Language_IsChineseOnAChineseSystemAndEnglishOnAnyOther()
    {
        // The locale in LANG picks the language: a zh_CN locale gives the cn caption, fr_FR gives
        // English.
        Assert.Contains("HighScoreBtn/Label: 排行榜", Run("zh_CN.UTF-8", "show"));
        Assert.Contains("HighScoreBtn/Label: Rankings", Run("fr_FR.UTF-8", "show"));
    }
}
