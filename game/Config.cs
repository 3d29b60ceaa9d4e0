using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 描述：全局配置与跨场景共享的状态（静态，切换场景时保留）
/// </summary>
public static class Config
{
    // The player's language, by the Language enum's names: a Chinese system gives cn, any other en.
    public static string Language = Application.systemLanguage == SystemLanguage.Chinese ? global::Language.cn.ToString() : global::Language.en.ToString();

    public static ScreenMode CurScreenMode = ScreenMode.HomePage;
    public static GameStatusMode CurGameStatusMode = GameStatusMode.None;
    public static PlayMode CurPlayMode = PlayMode.PlayerToComputer;
    public static RoundMode CurRoundMode = RoundMode.RoundOne;
    public static string curPlayerName = "Player";

    //投篮机排行榜，启动时从保存的记录读出
    public static List<ToulanjiModel> toulanjiList = LoadHistory();
    //三分球第一轮（玩家与五名对手）
    public static Dictionary<string, ThreePointModel> threePointDic = new Dictionary<string, ThreePointModel>();
    //三分球第二轮及双人对战
    public static Dictionary<string, ThreePointModel> threePointRoundTwoDic = new Dictionary<string, ThreePointModel>();

    public static bool isContinue = false;
    public static int toulanAds = 0;
    public static int threepointAds = 0;

    // The five three-point spots, 6.75 from the hoop (rim centre at 0, 3.05, 0), from one corner to
    // the other. Each ball faces the hoop, so the same perfect throw (0, 7.3, 5.0) in the ball's own
    // frame goes in from every spot. Per spot: perfect, con, rotateX, camera start pose, camera target
    // pose, ball pose.
    public static List<Params> paramList = new List<Params>()
    {
        new Params(0f, 7.3f, 5.0f, 100f, 0.5f, 4f, 0f, -8.617f, 2.6f, -1.519f, -3f, 80f, 0f, -8.617f, 2.6f, -1.519f, -3f, 80f, 0f, -6.647f, 2.2f, -1.172f, 0f, 80f, 0f),
        new Params(0f, 7.3f, 5.0f, 100f, 0.5f, 4f, 0f, -5.624f, 2.6f, -6.703f, -3f, 40f, 0f, -5.624f, 2.6f, -6.703f, -3f, 40f, 0f, -4.339f, 2.2f, -5.171f, 0f, 40f, 0f),
        new Params(0f, 7.3f, 5.0f, 100f, 0.5f, 4f, 0f, 0f, 2.6f, -8.75f, -3f, 0f, 0f, 0f, 2.6f, -8.75f, -3f, 0f, 0f, 0f, 2.2f, -6.75f, 0f, 0f, 0f),
        new Params(0f, 7.3f, 5.0f, 100f, 0.5f, 4f, 0f, 5.624f, 2.6f, -6.703f, -3f, -40f, 0f, 5.624f, 2.6f, -6.703f, -3f, -40f, 0f, 4.339f, 2.2f, -5.171f, 0f, -40f, 0f),
        new Params(0f, 7.3f, 5.0f, 100f, 0.5f, 4f, 0f, 8.617f, 2.6f, -1.519f, -3f, -80f, 0f, 8.617f, 2.6f, -1.519f, -3f, -80f, 0f, 6.647f, 2.2f, -1.172f, 0f, -80f, 0f)
    };

    // Reads the records in the form ToulanjiGameOverUI.SaveHistory writes: name,shots,ratio,score joined by "#".
    static List<ToulanjiModel> LoadHistory()
    {
        List<ToulanjiModel> list = new List<ToulanjiModel>();
        string history = GameData.GetString(DataKey.ScoreHistory.ToString());
        if (string.IsNullOrEmpty(history))
        {
            return list;
        }
        foreach (string record in history.Split('#'))
        {
            string[] fields = record.Split(',');
            ToulanjiModel tlj = new ToulanjiModel();
            tlj.name = fields[0];
            tlj.shootCount = int.Parse(fields[1]);
            tlj.hitRatio = float.Parse(fields[2], CultureInfo.InvariantCulture);
            tlj.highScore = int.Parse(fields[3]);
            list.Add(tlj);
        }
        return list;
    }
}
