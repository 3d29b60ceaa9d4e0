using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HighScoreUI : MonoBehaviour {



	public GameObject[] items;
	public GameObject homepageObj;

	
	//多语言按钮
	public GameObject seqText;
	public GameObject nameText;
	public GameObject shootText;
	public GameObject ratioText;
	public GameObject highscoreText;
	public GameObject clearBtn;
	public GameObject titleText;
	
	//存储数据池子
	static Dictionary<string, int> bu;


	
	// Use this for initialization
	void Start () {


		LanguageChange ();

		//加载数据
		int num  = 0;
		for (int i = 0; i < Config.toulanjiList.Count && i < items.Length; i++) {
			items [i].transform.FindChild ("name").GetComponent<UILabel> ().text = Config.toulanjiList [i].name;
			items [i].transform.FindChild ("count").GetComponent<UILabel> ().text = Config.toulanjiList [i].shootCount.ToString ();
			// hitRatio is stored as a fraction; 0.456 is shown as "46%".
			items [i].transform.FindChild ("hitratio").GetComponent<UILabel> ().text = Mathf.RoundToInt(Config.toulanjiList [i].hitRatio * 100).ToString () + "%";
			items [i].transform.FindChild ("highscore").GetComponent<UILabel> ().text = Config.toulanjiList [i].highScore.ToString ();
			num++;
		}
		
		//排行SET
		for (int i = 0; i < items.Length; i++) {
			// Rows with no record are hidden, so an empty list hides every row.
			if ( i > num - 1) {
				items[i].SetActive(false);
			}
			else items[i].SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// && binds tighter than ||, so F12 works on any platform while Escape is checked only on
		// Android.
		if (Application.platform == RuntimePlatform.Android && 
		    Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.F12)) {
			switch (Config.CurScreenMode) {
			case ScreenMode.HighScorePage:
				AdmobUI.HideAdmob();
				homepageObj.GetComponent<HomePageUI>().HomePageActiveTrue();
				StartCoroutine(StopHighScorePage());
				break;
				
			default: 
				break;
			}
			
		}
		
	}
	
	/// <summary>
	/// UIs the active.
	/// <remarks>
	/// 按钮点击事件
	/// </remarks>
	/// </summary>
	/// <param name="button">Button.</param>
	void UIActive (GameObject button){
		switch (button.name) {
		case "ExitBtn":
			
			//隐藏广告
			AdmobUI.HideAdmob();
			
			homepageObj.GetComponent<HomePageUI>().HomePageActiveTrue();
			StartCoroutine(StopHighScorePage());
			break;
			
		case "ClearBtn": //清除记录按钮
			
			Config.toulanjiList.Clear ();
			// The saved history is emptied as well as the in-memory list, and Flush writes it now
			// so it stays cleared after a restart.
			GameData.SetString (DataKey.ScoreHistory.ToString (), string.Empty);
			GameData.Flush ();
			
			for (int i = 0; i < items.Length; i++) {
				items[i].SetActive(false);
			}
			
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Stops the high score page.
	/// </summary>
	/// <returns>The high score page.</returns>
	IEnumerator StopHighScorePage(){
		// The screen mode changes on the next frame, after every script has seen this frame's back
		// key, so the home page does not take it as a request to exit; Escape is then ignored while
		// the page shrinks.
		yield return null;
		Config.CurScreenMode = ScreenMode.HomePage;
		TweenScale.Begin (gameObject, 0.3f, new Vector3 (0.01f, 0.01f, 0.01f));
		//全局缓动播放时间：0.3秒
		//隐藏获取不到ts component
		yield return new WaitForSeconds (0.3f);
		gameObject.SetActive (false);
	}
	
	
	//多语言转换
	public void LanguageChange(){
		
		//判断语言
		if (Config.Language.Equals (Language.cn.ToString ())) {
			
			seqText.GetComponent<UILabel>().text = LanguageConfig.cn_seq_text;
			nameText.GetComponent<UILabel>().text = LanguageConfig.cn_name_text;
			shootText.GetComponent<UILabel>().text = LanguageConfig.cn_shoot_text;
			ratioText.GetComponent<UILabel>().text = LanguageConfig.cn_ratio_text;
			highscoreText.GetComponent<UILabel>().text = LanguageConfig.cn_highscore_text;
			
			titleText.GetComponent<UILabel>().text = LanguageConfig.cn_toulanji_title_text;
			// The clear button's label is expected to be its second child.
			clearBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_clearbtn_text;
			
			
		}else{
			
			seqText.GetComponent<UILabel>().text = LanguageConfig.en_seq_text;
			nameText.GetComponent<UILabel>().text = LanguageConfig.en_name_text;
			shootText.GetComponent<UILabel>().text = LanguageConfig.en_shoot_text;
			ratioText.GetComponent<UILabel>().text = LanguageConfig.en_ratio_text;
			highscoreText.GetComponent<UILabel>().text = LanguageConfig.en_highscore_text;
			
			titleText.GetComponent<UILabel>().text = LanguageConfig.en_toulanji_title_text;
			clearBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_clearbtn_text;
			
		}
		
	}
}
