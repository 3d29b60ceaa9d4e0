/*
 * Holds every UI label twice as static strings, with Chinese text in the cn_ fields and English
 * text in the en_ fields. Each of the 33 cn_ fields has an en_ partner with the same suffix, so a
 * label added in one language needs its twin in the other. The fields are public static and
 * neither readonly nor const, so any code can overwrite a label at run time.
 */
using UnityEngine;

public class LanguageConfig
{
    /// <summary>
    /// Labels for the main menu choices. en_toulanjiBtn_text reads Race, so the toulanji suffix
    /// names that mode in both languages.
    /// </summary>
    public static string cn_highscoreBtn_text="排行榜";
    public static string cn_toulanjiBtn_text="时间赛";
    public static string cn_threepointBtn_text = "三分球大赛";
    public static string cn_playertoplayer_text = "人人对战";
    public static string cn_playertocomputer_text = "人机对战";

    public static string cn_title_text = "称号列表";
    public static string cn_titlelist_text = "称号";
    public static string cn_cupcount_text = "奖杯";

    /// <summary>
    /// Resume, replay and exit button labels, one set per language.
    /// </summary>
    public static string cn_resumeBtn_text = "继续";
    public static string cn_replayBtn_text = "重新开始";
    public static string cn_exitBtn_text = "退出";

    public static string cn_toulancount_text = "分数";
    public static string cn_time_text = "剩余时间";

    /// <summary>
    /// Both the player and score labels end in a colon (full-width in Chinese, ASCII in English),
    /// so they read as prefixes to a value shown after them.
    /// </summary>
    public static string cn_player_text = "选手：";
    public static string cn_score_text = "分数：";
    public static string cn_tip_text = "Tips:只有进入前三才能进入下一轮比赛";

    /// <summary>
    /// Column headers for the ranking table: rank, name, shots, hit ratio, score and best score.
    /// </summary>
    public static string cn_seq_text = "名次";
    public static string cn_name_text = "姓名";
    public static string cn_shoot_text = "进球数";
    public static string cn_ratio_text = "命中率";
    public static string cn_scoretable_text = "得分";
    public static string cn_highscore_text = "历史最高分";

    public static string cn_round_text = "下一轮";

    /// <summary>
    /// Labels for the two ranking screens and their buttons. cn_scoretable_text and
    /// cn_scoretoulan_text hold the same text, as do their English partners, yet they stay separate
    /// fields.
    /// </summary>
    public static string cn_titletable_text = "三分球排行榜";
    public static string cn_shootcount_text = "投篮次数";
    public static string cn_scoretoulan_text = "得分";
    public static string cn_replay_text = "再来一次";
    public static string cn_submit_text = "提交分数";
    public static string cn_toulanji_title_text = "投篮机排行榜";
    public static string cn_clearbtn_text = "清空";
    public static string cn_congratulation_text = "恭喜您赢得一枚奖杯！";

    /// <summary>
    /// Default names for the two sides in a two-player match.
    /// </summary>
    public static string cn_player1_text = "玩家1";
    public static string cn_player2_text = "玩家2";
    //English
    public static string en_highscoreBtn_text = "Rankings";
    public static string en_toulanjiBtn_text = "Race";
    public static string en_threepointBtn_text = "3 Point Contest";
    public static string en_playertoplayer_text = "Player vs Player";
    public static string en_playertocomputer_text = "Player vs AI";

    public static string en_title_text = "Epithet list";
    public static string en_titlelist_text = "Epithet";
    public static string en_cupcount_text = "Trophy";

    public static string en_resumeBtn_text = "Resume";
    public static string en_replayBtn_text = "Replay";
    public static string en_exitBtn_text = "Exit";

    public static string en_toulancount_text = "Score";
    public static string en_time_text = "Time";

    public static string en_player_text = "Player:";
    public static string en_score_text = "Score:";
    /// <summary>
    /// The English tip keeps the Tips: prefix with no following space, matching the Chinese string.
    /// </summary>
    public static string en_tip_text = "Tips:Only in the top three to advance to the next round";

    public static string en_seq_text = "Rank";
    public static string en_name_text = "Name";
    public static string en_shoot_text = "FGM-A";
    public static string en_ratio_text = "FG%";
    public static string en_scoretable_text = "Score";
    public static string en_highscore_text = "Best score";

    public static string en_round_text = "Next round";

    public static string en_titletable_text = "3 point Rankings";
    public static string en_shootcount_text = "FG";
    public static string en_scoretoulan_text = "Score";
    public static string en_replay_text = "Play again";
    public static string en_submit_text = "Submit";
    public static string en_toulanji_title_text = "Race rankings";
    public static string en_clearbtn_text = "Clear";
    public static string en_congratulation_text = "Congratulations, you win a trophy!";

    public static string en_player1_text = "Player1";
    public static string en_player2_text = "Player2";

}
