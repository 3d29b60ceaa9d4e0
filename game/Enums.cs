/// <summary>
/// 描述：该脚本用于存放枚举
/// 时间：2015-5-22
/// </summary>
///
/// 1.玩耍记录、高分等数据存储
// The key names are used as the storage keys through ToString(), so renaming a member orphans the
// data already saved under the old name.
internal enum DataKey
{
	Sound,//1。音量开关的状态保存
	isFirst,//2。判断是否是第一次启动。高分默认置为0
	//============
	HighScore,//3。投篮最高分
	// CurNum, HitRatio and CurScore hold the previous round's values. They are used only for the
	// up and down arrows, not as records.
	CurNum,//4。当前投球次数
	GoalsNum,
	HitRatio,//命中率
	CurScore,//当前分数
	//============
	CupCount,//5.奖杯数
	ScoreHistory,//6.历史记录存储

	Lianxu,//连续累积次数
	Manfen,//满分次数
	ToulanTotal
}


public enum GameStatusMode
{
	GameOver,           //游戏结束状态
	Pause,              //游戏暂停
	Play,              //游戏进行中
	None               //无游戏状态
}



/// <summary>
/// 游戏屏幕显示模式
/// </summary>
public enum ScreenMode
{
	Toulanji,    //投篮机屏幕
	ThreePoint, //三分球屏幕
	HomePage,    //主页屏幕
	TitlePage,  //标题屏幕
	HighScorePage,//此界面为游戏结束界面，游戏数据的提交入口
	PausePage  //暂停界面
}

/// <summary>
/// 游戏中的元素TAG
/// Each name is used as a Unity tag string, so it must match the tag name defined in the editor
/// exactly.
/// </summary>
internal enum ElementTag
{
	basketball,
	BallManager,
	House,
	LanHuan,
	BasketballInto,
	Shadow
}

/// <summary>
/// 游戏玩法模式
/// </summary>
public enum PlayMode
{
	PlayerToPlayer,//双人竞技
	PlayerToComputer//人机竞技
}

/// <summary>
/// 三分球游戏回合模式
/// </summary>
public enum RoundMode
{
	RoundOne,//第一回合
	RoundTwo,//第二回合
}

/// <summary>
/// Compared against Config.Language by name, so the member names are the stored values.
/// </summary>
enum Language{
	cn,//表示中文
	en//表示英文
}

public enum GameAchId{
	evletra_Basketball_ach_firstcrown,
	
	evletra_Basketball_ach_top10,
	
	evletra_Basketball_ach_triplecrown,
	
	evletra_Basketball_ach_PerfectScore,
	
	evletra_Basketball_ach_basketMachine5w,//全垒打

	evletra_Basketball_ach_combo   //连续命中5次
}
