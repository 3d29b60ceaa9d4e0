/*
 * Drives the home menu scene. On start it applies the saved sound setting, picks the player's
 * title from the stored cup count, labels the screen in the configured language and slides the
 * widgets into place with staggered tweens. Button clicks reach UIActive by object name and either
 * load another scene or open an overlay page as a coroutine. Config.CurScreenMode is the shared
 * state that tells Update what the back key or F12 should do, so each page sets it when it opens
 * or closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Home page user interface.
/// </summary>
public class HomePageUI : MonoBehaviour 
{	


	public GameObject highScoreBtn;
    public GameObject toulanjiBtn;
    public GameObject threePointBtn;
	public GameObject titleBtn;
	public GameObject playToPlay;
	public GameObject playToComputer;

	public GameObject title;
	public GameObject soundBtn ;
    public GameObject cup;
    public GameObject cupCount;
    public GameObject highScoreLocal;
    public GameObject initObj;
    public GameObject titlelist_text;
    public GameObject titlelist_cup;

    public GameObject titleBgObj;
    /// <summary>
    /// Its AudioSource carries the volume that the sound toggle sets to 0 or 1.
    /// </summary>
    public GameObject mCamera;

    public GameObject[] titleItemObjs;

	/// <summary>
	/// True while the two play-mode sub buttons are shown; each ThreePointBtn click flips it and
	/// runs the matching slide coroutine.
	/// </summary>
	bool isEnter = false;
	/// <summary>
	/// Loaded in Start and compared against the cup count; StartTitlePage loads its own copy.
	/// </summary>
	private List<TitleModel> titleList;
	/// <summary>
	/// Title earned for the stored cup count; set in Start and shown on the title label.
	/// </summary>
	private TitleModel curTitleModel;

	/// <summary>
	/// Start this instance.
	/// Set SleepTime and UI Content
	/// </summary>
	void Start()
	{
		// -1 is Unity's never-sleep value, so the screen stays on while the menu is open.
		Screen.sleepTimeout = -1;

		// Setting whether to open the sound
		if(GameData.GetBool(DataKey.Sound.ToString()))
		{
			mCamera.GetComponent<AudioSource>().volume = 1;
			soundBtn.transform.GetChild(0).GetComponent<UISprite>().spriteName = "soundOn";
		}
		else
		{	
			mCamera.GetComponent<AudioSource>().volume = 0;
			soundBtn.transform.GetChild(0).GetComponent<UISprite>().spriteName = "soundOff";
		}

        // The loop keeps overwriting curTitleModel, so the last entry in list order whose cup
        // threshold is reached wins: with thresholds 0, 10 and 30 and 12 cups, the 0 and 10
        // entries match and the 10 entry is kept.
        titleList = GetTitleData();
        int cupNum = GameData.GetInt(DataKey.CupCount.ToString(), 0);
        for (int i = 0; i < titleList.Count; i++) {
            if (cupNum >= titleList[i].cup) {
                curTitleModel = titleList[i];
            }
        }
        // Only the exact string for Language.cn selects the Chinese title; any other language
        // value shows the English one.
        if (Config.Language.Equals(Language.cn.ToString())) {
            title.transform.GetChild(1).GetComponent<UILabel>().text = curTitleModel.title;
        } else {
            title.transform.GetChild(1).GetComponent<UILabel>().text = curTitleModel.title_en;
        }
        // The cupCount label shows the stored number, e.g. "X 12".
        cupCount.transform.GetComponent<UILabel>().text = "X "+cupNum;

        // Set before the intro coroutine starts, so the back key in Update already treats this as
        // the home page.
        Config.CurScreenMode = ScreenMode.HomePage;	
		StartCoroutine(StartHomePage());
	}

	/// <summary>
	/// Update this instance.
	/// Exit Activity
	/// </summary>
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F12))
		{
			switch (Config.CurScreenMode)
			{
			case ScreenMode.TitlePage:
				AdmobUI.HideAdmob();
				StartCoroutine(ExitTitlePage());
				break;
			// On the home page the back key hands off to the Java activity's gameExit method
			// instead of quitting from Unity; only Android has that activity, so F12 elsewhere does
			// nothing here.
			case ScreenMode.HomePage:
				if(Application.platform != RuntimePlatform.Android) break;
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			    jo.Call("gameExit");
				break;
			}
		}
	}

    /// <summary>
    /// Button click event
    /// </summary>
	/// <param name="button">Button.</param>
	void UIActive(GameObject button)
	{
		// Dispatch is by the clicked object's name, so renaming a button in the scene drops its
		// behaviour without any error.
		switch (button.name) 
		{
		case "SoundBtn":
			// The stored flag, not the current volume, decides which way the toggle goes; the
			// camera volume, the icon and initObj's AudioSource all follow it, and Flush writes
			// the new value out.
			if(GameData.GetBool(DataKey.Sound.ToString()))
			{
				mCamera.GetComponent<AudioSource>().volume = 0;
				button.transform.GetChild(0).GetComponent<UISprite>().spriteName = "soundOff";
				GameData.SetBool(DataKey.Sound.ToString(),false);
				initObj.GetComponent<AudioSource>().Stop();
			}
			else
			{
				mCamera.GetComponent<AudioSource>().volume = 1;
				button.transform.GetChild(0).GetComponent<UISprite>().spriteName = "soundOn";
				GameData.SetBool(DataKey.Sound.ToString(),true);
				initObj.GetComponent<AudioSource>().Play();
			}	
			GameData.Flush();
			break;
		case "HighScoreBtn":
			AdmobUI.ShowAdmob();
			StartCoroutine(StartHighScorePage());
			break;
        case "ToulanjiBtn":
            AdmobUI.ShowAdmob();
            Application.LoadLevel("Scene1");
            break;
        case "ThreePointBtn":
			if(isEnter)
			{
				isEnter = false;
				StartCoroutine(ExitSub());
			}
			else
			{
				isEnter = true;
				StartCoroutine(EnterSub());
			}
			break;
		// Play and round modes are written to Config before LoadLevel, so they are already in
		// place when Scene2 loads.
		case "PlayToComputerBtn":
			AdmobUI.ShowAdmob();
			Config.CurPlayMode = PlayMode.PlayerToComputer;
            Config.CurRoundMode = RoundMode.RoundOne;
            Application.LoadLevel("Scene2");
			break;
		case "PlayToPlayBtn":
            AdmobUI.ShowAdmob();
            Config.CurRoundMode = RoundMode.RoundOne;
            Config.CurPlayMode = PlayMode.PlayerToPlayer;
			Application.LoadLevel("Scene2");
			break;
		case "TitleBtn":
			AdmobUI.ShowAdmob();
			StartCoroutine(StartTitlePage());
			break;
		case "ExitBtn":
			AdmobUI.HideAdmob();
			StartCoroutine(ExitTitlePage());
			break;
		}
	}

	/// <summary>
	/// home page start movement
	/// </summary>
	/// <returns>The home page.</returns>
	IEnumerator StartHomePage()
	{
		// Labels are set before any tween, so the widgets slide in already translated.
		LanguageChange();
		TweenPosition.Begin(soundBtn,0.3f,new Vector3(-333.4f,579.35f,0));
		TweenPosition.Begin(title,0.3f,new Vector3(-160.37f,-602.42f,0));
        TweenPosition.Begin(cup, 0.3f, new Vector3(217.5f, -556.6f, 0));
        TweenPosition.Begin(cupCount, 0.3f, new Vector3(311.7f, -593.69f, 0));

        // Header widgets move first; after a 0.5 s pause the menu buttons follow one at a time,
        // each starting 0.2 to 0.3 s after the one before.
        yield return new WaitForSeconds(0.5f);

        TweenPosition.Begin(highScoreBtn, 0.2f,new Vector3(-226.7f,-109.5f,0));
        yield return new WaitForSeconds(0.3f);
        TweenPosition.Begin(toulanjiBtn, 0.2f, new Vector3(-226.7f, -197.6f, 0));
        yield return new WaitForSeconds(0.2f);
        TweenPosition.Begin(threePointBtn, 0.2f,new Vector3(-168.7f,-295.3f,0));
		yield return new WaitForSeconds(0.2f);
		TweenPosition.Begin(titleBtn, 0.2f,new Vector3(-12.2f,-594.3f,0));
		yield return new WaitForSeconds(0.2f);
		
	}

	/// <summary>
	/// three point sub button animation
	/// </summary>
	/// <returns>The sub.</returns>
	IEnumerator EnterSub()
	{
		// Sub buttons slide in top to bottom to x -242.9; ExitSub moves them back to x -558.75 in
		// the reverse order.
		TweenPosition.Begin(playToComputer, 0.2f,new Vector3(-242.9f,-381.19f,0));
		yield return new WaitForSeconds(0.2f);
		TweenPosition.Begin(playToPlay, 0.2f,new Vector3(-242.9f,-435.7f,0));
		yield return new WaitForSeconds(0.2f);
	}
	
	/// <summary>
	/// three point sub button animation
	/// </summary>
	/// <returns>The sub.</returns>
	IEnumerator ExitSub()
	{
		TweenPosition.Begin(playToPlay, 0.2f,new Vector3(-558.75f,-435.7f,0));
		yield return new WaitForSeconds(0.2f);
		TweenPosition.Begin(playToComputer, 0.2f,new Vector3(-558.75f,-381.19f,0));
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	///  get title model
	/// </summary>
	/// <returns>The title data.</returns>
	List<TitleModel> GetTitleData()
	{
		return DataManager.GetInstance().LoadTitleModel();
	}

	/// <summary>
	/// title list animation
	/// </summary>
	/// <returns>The title page.</returns>
	IEnumerator StartTitlePage()
	{
		// Setting TitlePage first makes the back key in Update close this page instead of taking
		// the home-page exit path.
		Config.CurScreenMode = ScreenMode.TitlePage;
		titleBgObj.SetActive(true);
		List<TitleModel> titleList = GetTitleData();
		// Each item slot reads the entry at the same index, so the loaded list needs at least as
		// many entries as titleItemObjs.
		for(int i=0; i< titleItemObjs.Length;i++)
		{
			if(Config.Language.Equals(Language.cn.ToString()))
			{
				titleItemObjs[i].transform.FindChild("name").GetComponent<UILabel>().text = titleList[i].title;
			}
			else
			{
				titleItemObjs[i].transform.FindChild("name").GetComponent<UILabel>().text = titleList[i].title_en;
			}
			titleItemObjs[i].transform.FindChild("count").GetComponent<UILabel>().text = titleList[i].cup+"";
		}
		// Home widgets are hidden before the panel grows to full scale over 0.3 s.
		HomePageActiveFalse();
		TweenScale.Begin(titleBgObj, 0.3f,new Vector3(1f,1f,1f));
		yield return new WaitForSeconds(0.3f);
	}

	IEnumerator ExitTitlePage()
	{
		// Home widgets come back at once while the panel shrinks to 0.01. It is deactivated only
		// after the 0.3 s tween, so the shrink stays visible.
		Config.CurScreenMode = ScreenMode.HomePage;
		HomePageActiveTrue();
		TweenScale.Begin(titleBgObj, 0.3f,new Vector3(0.01f,0.01f,0.01f));
		yield return new WaitForSeconds(0.3f);
		titleBgObj.SetActive(false);
	}

	void HomePageActiveFalse()
	{
		soundBtn.SetActive(false);
        title.SetActive(false);
        cup.SetActive(false);
        cupCount.SetActive(false);
        highScoreBtn.SetActive(false);
        toulanjiBtn.SetActive(false);
        threePointBtn.SetActive(false);
		titleBtn.SetActive(false);
        playToPlay.SetActive(false);
		playToComputer.SetActive(false);
	}

	public void HomePageActiveTrue()
	{
		soundBtn.SetActive(true);
		title.SetActive(true);
        cup.SetActive(true);
        cupCount.SetActive(true);
        highScoreBtn.SetActive(true);
        toulanjiBtn.SetActive(true);
        threePointBtn.SetActive(true);
        titleBtn.SetActive(true);
		playToPlay.SetActive(true);
		playToComputer.SetActive(true);
	}

	/// <summary>
	/// high score animation
	/// </summary>
	/// <returns>The high score page.</returns>
	IEnumerator StartHighScorePage()
	{
		// Update has no case for HighScorePage, so the back key does nothing while this page is
		// open.
		Config.CurScreenMode = ScreenMode.HighScorePage;
		TweenScale.Begin(highScoreLocal, 0.3f,new Vector3(1f,1f,1f));
		yield return new WaitForSeconds(0.3f);
		// The home widgets stay visible during the 0.3 s grow and are hidden only afterwards.
		HomePageActiveFalse();
        highScoreLocal.SetActive(true);
	}

	public void LanguageChange()
	{
		// Sets every menu label, including the two title-list headings, from either the Chinese or
		// the English constants in one pass.
		if(Config.Language.Equals(Language.cn.ToString()))
		{
			highScoreBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_highscoreBtn_text;
            toulanjiBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_toulanjiBtn_text;
            threePointBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_threepointBtn_text;
            playToPlay.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_playertoplayer_text;
			playToComputer.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_playertocomputer_text;
			titleBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_title_text;
            titlelist_text.GetComponent<UILabel>().text = LanguageConfig.cn_titlelist_text;
            titlelist_cup.GetComponent<UILabel>().text = LanguageConfig.cn_cupcount_text;
        }
        else
		{
			highScoreBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_highscoreBtn_text;
            toulanjiBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_toulanjiBtn_text;
            threePointBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_threepointBtn_text;
            playToPlay.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_playertoplayer_text;
			playToComputer.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_playertocomputer_text;
			titleBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_title_text;
            titlelist_text.GetComponent<UILabel>().text = LanguageConfig.en_titlelist_text;
            titlelist_cup.GetComponent<UILabel>().text = LanguageConfig.en_cupcount_text;
        }
	}

	
}
