/*
 * Runs the shooting-machine game-over panel. DataShow fills four items (shot count, hit ratio,
 * score, high score), sets red or blue arrows against stored values, and writes the new values
 * back. UIActive acts on button clicks only while the game status is GameOver. Replay resets the
 * shooter and closes the panel after a scale tween. Sumbit adds this game to Config.toulanjiList,
 * sorts the list and saves its top ten as one string. Exit returns to HomePage. Start applies the
 * language labels once.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;


/// <summary>
/// 描述：投篮机 gameover界面控制
/// 时间：2015-5-23
/// </summary>
public class ToulanjiGameOverUI : MonoBehaviour {

	/// <summary>
	/// Re-enabled by StartReplay, which also resets its TimeCount label to white.
	/// </summary>
	public GameObject ToulanjiPageObj;
	/// <summary>
	/// Hidden after a submit and shown again on replay; its child at index 1 carries the label
	/// text.
	/// </summary>
	public GameObject submitObj;

	public GameObject shootCountText;     //投篮次数的文本
	public GameObject ratioText;          //命进率的文本
	public GameObject scoreText;          //得分的文本
	public GameObject highscoreText;      //最高分的文本

	public GameObject replayBtn;        //再玩一次的按钮

	// Use this for initialization
	void Start () {
		LanguageChange ();
	}
	
	// Update is called once per frame
	void Update () {}



	/// <summary>
	/// Dispatches on the clicked object's name, so each case string must match a button name
	/// exactly, the spelling "Sumbit" included.
	/// </summary>
	private void UIActive(GameObject button)
	{	 
		if(Config.CurGameStatusMode==GameStatusMode.GameOver){
			switch(button.name)
			{
			case "Replay":
				
				// Re-shows the submit button so that the next game's result can be submitted.
				submitObj.SetActive(true);
				StartCoroutine(StartReplay());
				break;
				
			case "Sumbit":
				// HistorySort must run before SaveHistory so the list is already sorted when its
				// first ten entries are written.
				HistorySort();
				SaveHistory();
				// Hiding the button keeps this result from being submitted again from this panel.
				submitObj.SetActive(false);
				break;
				
			case "Exit":
				Config.CurScreenMode=ScreenMode.HomePage;				
				AdmobUI.HideAdmob();
				Application.LoadLevel("HomePage");
				break;
			}
		}
	}

	IEnumerator StartReplay()
	{
		GameObject.FindGameObjectWithTag(ElementTag.BallManager.ToString()).GetComponent<ToulanjiShoot>().InitParams();
		ToulanjiPageObj.SetActive(true);
		//倒计时得时候改变颜色
		ToulanjiPageObj.transform.FindChild("TimeCount").gameObject.GetComponent<UILabel>().color=Color.white;
		// Leaving GameOver makes UIActive ignore further clicks while the panel closes.
		Config.CurGameStatusMode=GameStatusMode.None;
		// The wait matches the 0.5 s tween, so the scale reaches 1 before the panel is
		// deactivated.
		TweenScale.Begin(gameObject,0.5f,new Vector3(1f,1f,1f));
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Each item compares this game with the value stored under its key: red arrow if higher, blue
	/// if lower, none if equal. CurNum, HitRatio and CurScore are overwritten with every differing
	/// result, so they compare against the previous game, not the best one.
	/// </summary>
	public void DataShow()
	{
		//第一步，投球次数跟高分进行比对以后上下线箭头方向显示，及差异大小
		if(Data.Current.curNum>GameData.GetInt(DataKey.CurNum.ToString())){
			transform.FindChild("Item1").FindChild("Value").GetComponent<UILabel>().text=Data.Current.curNum.ToString();//当前值面板显示
			transform.FindChild("Item1").FindChild("RedJiantou").gameObject.SetActive(true);
			transform.FindChild("Item1").FindChild("BlueJiantou").gameObject.SetActive(false);
			GameData.SetInt(DataKey.CurNum.ToString(),Data.Current.curNum);
		}else if(Data.Current.curNum<GameData.GetInt(DataKey.CurNum.ToString())){
			transform.FindChild("Item1").FindChild("Value").GetComponent<UILabel>().text=Data.Current.curNum.ToString();//当前值面板显示
			transform.FindChild("Item1").FindChild("BlueJiantou").gameObject.SetActive(true);
			transform.FindChild("Item1").FindChild("RedJiantou").gameObject.SetActive(false);
			GameData.SetInt(DataKey.CurNum.ToString(),Data.Current.curNum);
		}else{
			transform.FindChild("Item1").FindChild("Value").GetComponent<UILabel>().text=Data.Current.curNum.ToString();//当前值面板显示
			transform.FindChild("Item1").FindChild("RedJiantou").gameObject.SetActive(false);
			transform.FindChild("Item1").FindChild("BlueJiantou").gameObject.SetActive(false);
		}

		//第二步，命中率
		if(Data.Current.curNum > 0)
		{
			// The float cast avoids integer division; 7 goals from 12 shots gives 58.33, which
			// rounds to 58.
			int hitRatio=Mathf.RoundToInt((float)Data.Current.goalsNum/Data.Current.curNum*100);
			if(hitRatio>GameData.GetInt(DataKey.HitRatio.ToString())){
				transform.FindChild("Item2").FindChild("Value").GetComponent<UILabel>().text=hitRatio.ToString()+"%";//当前值面板显示
				transform.FindChild("Item2").FindChild("RedJiantou").gameObject.SetActive(true);
				transform.FindChild("Item2").FindChild("BlueJiantou").gameObject.SetActive(false);
				GameData.SetInt(DataKey.HitRatio.ToString(),hitRatio);
			}else if(hitRatio<GameData.GetInt(DataKey.HitRatio.ToString())){
				transform.FindChild("Item2").FindChild("Value").GetComponent<UILabel>().text=hitRatio.ToString()+"%";//当前值面板显示
				transform.FindChild("Item2").FindChild("BlueJiantou").gameObject.SetActive(true);
				transform.FindChild("Item2").FindChild("RedJiantou").gameObject.SetActive(false);
				GameData.SetInt(DataKey.HitRatio.ToString(),hitRatio);
			}else{
				transform.FindChild("Item2").FindChild("Value").GetComponent<UILabel>().text=hitRatio.ToString()+"%";//当前值面板显示
				transform.FindChild("Item2").FindChild("RedJiantou").gameObject.SetActive(false);
				transform.FindChild("Item2").FindChild("BlueJiantou").gameObject.SetActive(false);
			}
		}else{
			transform.FindChild("Item2").FindChild("Value").GetComponent<UILabel>().text=0+"%";//当前值面板显示
			transform.FindChild("Item2").FindChild("RedJiantou").gameObject.SetActive(false);
			transform.FindChild("Item2").FindChild("BlueJiantou").gameObject.SetActive(false);
		}


		//第三步，得分跟高分进行比对以后上下线箭头方向显示，及差异大小
		if(Data.Current.scoreNum>GameData.GetInt(DataKey.CurScore.ToString())){
			transform.FindChild("Item3").FindChild("Value").GetComponent<UILabel>().text=Data.Current.scoreNum.ToString();
			transform.FindChild("Item3").FindChild("BlueJiantou").gameObject.SetActive(false);
			transform.FindChild("Item3").FindChild("RedJiantou").gameObject.SetActive(true);
			GameData.SetInt(DataKey.CurScore.ToString(),Data.Current.scoreNum);
		}else if(Data.Current.scoreNum<GameData.GetInt(DataKey.CurScore.ToString())){
			transform.FindChild("Item3").FindChild("Value").GetComponent<UILabel>().text=Data.Current.scoreNum.ToString();
			transform.FindChild("Item3").FindChild("BlueJiantou").gameObject.SetActive(true);
			transform.FindChild("Item3").FindChild("RedJiantou").gameObject.SetActive(false);
			GameData.SetInt(DataKey.CurScore.ToString(),Data.Current.scoreNum);
		}else{
			transform.FindChild("Item3").FindChild("Value").GetComponent<UILabel>().text=Data.Current.scoreNum.ToString();
			transform.FindChild("Item3").FindChild("BlueJiantou").gameObject.SetActive(false);
			transform.FindChild("Item3").FindChild("RedJiantou").gameObject.SetActive(false);
		}

		//第四步，最高分显示
		if(Data.Current.scoreNum>GameData.GetInt(DataKey.HighScore.ToString()))
		{
			transform.FindChild("Item4").FindChild("Value").GetComponent<UILabel>().text=Data.Current.scoreNum.ToString();
			transform.FindChild("Item4").FindChild("BlueJiantou").gameObject.SetActive(false);
			transform.FindChild("Item4").FindChild("RedJiantou").gameObject.SetActive(true);
			GameData.SetInt(DataKey.HighScore.ToString(),Data.Current.scoreNum);
		}
		else
		{
			transform.FindChild("Item4").FindChild("Value").GetComponent<UILabel>().text=GameData.GetInt(DataKey.HighScore.ToString()).ToString();
			transform.FindChild("Item4").FindChild("BlueJiantou").gameObject.SetActive(false);
			transform.FindChild("Item4").FindChild("RedJiantou").gameObject.SetActive(false);
		}
		// Persists all the SetInt calls above in one step.
		GameData.Flush();
	}


	private void HistorySort()
	{
		// Unlike DataShow, hitRatio is kept as a fraction from 0 to 1, not a rounded percentage.
		ToulanjiModel tlj=new ToulanjiModel();
		tlj.name=Config.curPlayerName;
		tlj.shootCount=Data.Current.curNum;
		tlj.hitRatio= (float)Data.Current.goalsNum/Data.Current.curNum;
		tlj.highScore= Data.Current.scoreNum;

		// A record with the same name and score as an existing entry is not added, but the list is
		// still sorted.
		bool isCopy = false;
		for(int i=0 ; i<Config.toulanjiList.Count;i++)
		{
			if(Config.toulanjiList[i].name.Equals(tlj.name) && Config.toulanjiList[i].highScore == tlj.highScore)
				isCopy = true;
		}
		if(!isCopy)
			Config.toulanjiList.Add(tlj);

		//6.对排行榜数据进行降序
		Config.toulanjiList.Sort(new Comparison<ToulanjiModel>(this.SortDesc));//进行排序

	}

	//6.对集合数据进行保存
	private void SaveHistory()
	{
		// Each entry is written as name,shootCount,hitRatio,highScore, and entries are joined by
		// '#'. The invariant culture keeps '.' as the decimal mark, so a locale that uses ','
		// cannot add extra fields.
		string history=string.Empty;//初始化历史记录的串信息
		for(int i=0;i<Config.toulanjiList.Count;i++)
		{
			ToulanjiModel tlj=Config.toulanjiList[i];
			history=history+tlj.name+","+tlj.shootCount+","+tlj.hitRatio.ToString(CultureInfo.InvariantCulture)+","+tlj.highScore;//游戏历史记录用于储存，采用逗号分割
			// Example: with 12 entries, '#' follows entries 0 to 8, entry 9 gets none and the loop
			// stops, giving ten entries and nine separators. With 3 entries, '#' follows only
			// entries 0 and 1.
			if(i<(Config.toulanjiList.Count - 1) && i<9)//如果不是最后一个保存的元素，添加分隔符
			{
				history=history+"#";
			}
			if(i==9)//如果为第十个元素，说明为前十个最大，则跳出，停止循环
			{
				break;
			}
		}
		GameData.SetString(DataKey.ScoreHistory.ToString(),history);//保存数据
		GameData.Flush();//对数据进行保存
	}

	//7.通过s2与s1对记录数据进行降序排序
	private  int SortDesc(ToulanjiModel s1,ToulanjiModel s2)
	{
		// Comparing s2 with s1 reverses the default order, so higher scores sort first.
		return s2.highScore.CompareTo(s1.highScore);
	}


	public void LanguageChange()
	{
		// Any Config.Language value other than "cn" falls through to the English texts.
		if(Config.Language.Equals(Language.cn.ToString()))
		{
			shootCountText.GetComponent<UILabel>().text=LanguageConfig.cn_shootcount_text;
			ratioText.GetComponent<UILabel>().text=LanguageConfig.cn_ratio_text;
			scoreText.GetComponent<UILabel>().text=LanguageConfig.cn_scoretable_text;
			highscoreText.GetComponent<UILabel>().text=LanguageConfig.cn_shoot_text;

			ratioText.GetComponent<UILabel>().text=LanguageConfig.cn_ratio_text;
			scoreText.GetComponent<UILabel>().text=LanguageConfig.cn_scoretable_text;
			highscoreText.GetComponent<UILabel>().text=LanguageConfig.cn_highscore_text;

			// The button label is expected at child index 1 of replayBtn, and likewise of
			// submitObj.
			replayBtn.transform.GetChild(1).GetComponent<UILabel>().text=LanguageConfig.cn_replay_text;

			submitObj.transform.GetChild(1).GetComponent<UILabel>().text=LanguageConfig.cn_submit_text;
		}
		else
		{
			shootCountText.GetComponent<UILabel>().text=LanguageConfig.en_shootcount_text;
			ratioText.GetComponent<UILabel>().text=LanguageConfig.en_ratio_text;
			scoreText.GetComponent<UILabel>().text=LanguageConfig.en_scoretable_text;
			highscoreText.GetComponent<UILabel>().text=LanguageConfig.en_shoot_text;

			ratioText.GetComponent<UILabel>().text=LanguageConfig.en_ratio_text;
			scoreText.GetComponent<UILabel>().text=LanguageConfig.en_scoretable_text;
			highscoreText.GetComponent<UILabel>().text=LanguageConfig.en_highscore_text;

			replayBtn.transform.GetChild(1).GetComponent<UILabel>().text=LanguageConfig.en_replay_text;
			submitObj.transform.GetChild(1).GetComponent<UILabel>().text=LanguageConfig.en_submit_text;
		}

	}

}
