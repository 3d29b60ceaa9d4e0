/*
 * Runs the three-point results panel. It labels the table and buttons in the configured language
 * and handles Next, Replay and Exit clicks by name. Next and Replay share one reset coroutine;
 * Next differs only by first switching Config to round two. Exit loads the home scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Three point game over user interface
/// </summary>
public class ThreePoingGameOverUI : MonoBehaviour 
{
	public GameObject threepointPageObj;
	public GameObject nextBtn;
	public GameObject replayBtn;
	public GameObject tipstext;
	public GameObject seqText;
	public GameObject nameText;
	public GameObject shootText;
	public GameObject ratioText;
	public GameObject scoreText;
	public GameObject highscoreText;
	public GameObject titleText;

	void Start()
	{
		LanguageChange();
	}

	void Update () 
	{
		
	}

	void UIActive(GameObject button)
	{
		switch(button.name)
		{
		case "NextBtn":
			// The round is switched before the reset, so InitParams runs with RoundTwo already in
			// Config.
			Config.CurRoundMode = RoundMode.RoundTwo;
			StartCoroutine(StartReplay());
			break;
		case "ReplayBtn":
			StartCoroutine(StartReplay());
			break;
		case "ExitBtn":
			Config.CurScreenMode = ScreenMode.HomePage;
			AdmobUI.HideAdmob();
			Application.LoadLevel("HomePage");
			break;
		}
	}

	IEnumerator StartReplay()
	{
		Config.CurGameStatusMode = GameStatusMode.None;
		// Status goes to None and the camera resets before the panel shrinks; the page is shown
		// again and the shooter parameters are reset only after the 0.5 s tween.
		GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitCamera();
		TweenScale.Begin(this.gameObject,0.5f,new Vector3(0.01f,0.01f,0.01f));
		yield return new WaitForSeconds(0.5f);
		threepointPageObj.SetActive(true);
		GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitParams();

		// nextBtn is set back to white with its UIButtonMessage enabled, so it can send clicks on
		// the next results panel.
		nextBtn.GetComponent<UIButton>().defaultColor = Color.white;
		nextBtn.GetComponent<UIButtonMessage>().enabled = true;
		this.gameObject.SetActive(false);
	}

	public void LanguageChange()
	{
		// All labels switch together; only the exact string for Language.cn picks the Chinese set.
		if(Config.Language.Equals(Language.cn.ToString()))
		{
			tipstext.GetComponent<UILabel>().text = LanguageConfig.cn_tip_text;
			seqText.GetComponent<UILabel>().text = LanguageConfig.cn_seq_text;
			nameText.GetComponent<UILabel>().text = LanguageConfig.cn_name_text;
			shootText.GetComponent<UILabel>().text = LanguageConfig.cn_shoot_text;
			ratioText.GetComponent<UILabel>().text = LanguageConfig.cn_ratio_text;
			scoreText.GetComponent<UILabel>().text = LanguageConfig.cn_scoretable_text;
			highscoreText.GetComponent<UILabel>().text = LanguageConfig.cn_highscore_text;
			titleText.GetComponent<UILabel>().text = LanguageConfig.cn_titletable_text;
			nextBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_round_text;
			replayBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_replayBtn_text;
		}
		else
		{
			tipstext.GetComponent<UILabel>().text = LanguageConfig.en_tip_text;
			seqText.GetComponent<UILabel>().text = LanguageConfig.en_seq_text;
			nameText.GetComponent<UILabel>().text = LanguageConfig.en_name_text;
			shootText.GetComponent<UILabel>().text = LanguageConfig.en_shoot_text;
			ratioText.GetComponent<UILabel>().text = LanguageConfig.en_ratio_text;
			scoreText.GetComponent<UILabel>().text = LanguageConfig.en_scoretable_text;
			highscoreText.GetComponent<UILabel>().text = LanguageConfig.en_highscore_text;
			titleText.GetComponent<UILabel>().text = LanguageConfig.en_titletable_text;
			nextBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_round_text;
			replayBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_replayBtn_text;
		}
	}
}
