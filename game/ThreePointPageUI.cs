/*
 * Runs the three-point play page: it applies the saved sound setting, labels the player and score
 * headings, and sets the screen mode to ThreePoint. The back key and the Pause button both start
 * StartPause, which records startTime for PauseUI to measure the pause length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Three point game page
/// </summary>
public class ThreePointPageUI : MonoBehaviour 
{
	public GameObject pauseObj;
	public GameObject nameText;
	public GameObject scoreText;
	public float startTime;
	public GameObject mCamera;

	void Start()
	{
		if(GameData.GetBool(DataKey.Sound.ToString()))
		{
			mCamera.GetComponent<AudioSource>().volume = 1;
		}
		else
		{	
			mCamera.GetComponent<AudioSource>().volume = 0;
		}

		LanguageChange();
		Config.CurScreenMode = ScreenMode.ThreePoint;
	}

	void Update () 
	{
		// The back key pauses only when the game is not already paused, so repeated presses do not
		// reset startTime.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F12))
		{
			switch (Config.CurScreenMode)
			{
			case ScreenMode.ThreePoint:
				if(Config.CurGameStatusMode != GameStatusMode.Pause)
				{
					StartCoroutine(StartPause());
				}
				break;
			}
		}
	}

	void UIActive(GameObject button)
	{
		// Pause and Skip respond only during Play.
		if(Config.CurGameStatusMode == GameStatusMode.Play)
		{
			switch(button.name)
			{
			case "Pause":
				StartCoroutine(StartPause());
				break;
			case "Skip":
				GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().Skip();
				break;
			}
		}
	}

	IEnumerator StartPause()
	{
		// startTime is the pause moment that PauseUI subtracts from the resume time.
		startTime = Time.time;
		Config.CurGameStatusMode = GameStatusMode.Pause;
		pauseObj.SetActive(true);
		TweenScale.Begin(pauseObj,0.5f,new Vector3(1f,1f,1f));
		yield return new WaitForSeconds(0.5f);
	}
	
	public void LanguageChange()
	{
		if(Config.Language.Equals(Language.cn.ToString()))
		{
			nameText.GetComponent<UILabel>().text = LanguageConfig.cn_player_text;
			scoreText.GetComponent<UILabel>().text = LanguageConfig.cn_scoretoulan_text;
		}
		else
		{
			nameText.GetComponent<UILabel>().text = LanguageConfig.en_player_text;
			scoreText.GetComponent<UILabel>().text = LanguageConfig.en_score_text;
		}
	}
}
