/*
 * Controls the pause overlay for the three-point and toulanji modes. UIActive accepts clicks only
 * while the game status is Pause. Resume shrinks the overlay and hands the pause length to the
 * active mode's shooter, Replay resets that mode, and Exit loads the home scene. The pause start
 * is read from the page object's startTime field, which ThreePointPageUI sets when it pauses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// User interface for game pause
/// </summary>
public class PauseUI : MonoBehaviour 
{
	/// <summary>
	/// The end time. Used for timing records
	/// </summary>
	public float endTime;

	/// <summary>
	/// Game page whose startTime marks when the pause began; which component is read depends on
	/// Config.CurScreenMode.
	/// </summary>
	public GameObject pageObj;

	public GameObject resumeBtn;
	public GameObject exitBtn;
	public GameObject replayBtn;
	
	void Start()
	{
		LanguageChange();
	}

	void Update () 
	{
		
	}

    //Pause tab pop-up button
	void UIActive(GameObject button)
	{
		// Clicks are ignored unless the game is paused.
		if(Config.CurGameStatusMode == GameStatusMode.Pause)
		{
			switch(button.name)
			{
			case "Resume":
				StartCoroutine(StartResume());
				break;
			case "Replay":
				StartCoroutine(StartReplay());
				break;
			case "Exit":
				AdmobUI.HideAdmob();
				Config.CurScreenMode = ScreenMode.HomePage;
				Application.LoadLevel("HomePage");
				break;
			}
		}
	}


    /// <summary>
    /// Coroutine GameResume
    /// </summary>
    /// <returns>The resume.</returns>
    IEnumerator StartResume()
	{
		// The overlay shrinks before the timing is read.
		TweenScale.Begin(this.gameObject,0.5f,new Vector3(0.1f,0.1f,0.1f));
		yield return new WaitForSeconds(0.5f);

		//Used for recording game time
		float startTime = Time.time;
		// endTime minus the page's startTime is the paused span: paused at 40.0 s and resumed at
		// 52.5 s passes 12.5 to ReplayGameTime. In any other screen mode no shooter is told.
		endTime = Time.time;
		switch(Config.CurScreenMode)
		{
		case ScreenMode.ThreePoint:
			startTime = pageObj.GetComponent<ThreePointPageUI>().startTime;
			GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().ReplayGameTime(endTime-startTime);
			break;
		case ScreenMode.Toulanji:
			startTime = pageObj.GetComponent<ToulanPageUI>().startTime;
			GameObject.Find("BallManager").GetComponent<ToulanjiShoot>().ReplayGameTime(endTime-startTime);
			break;
		}
		
		// Play is restored only after the shooter is updated, and the overlay is hidden last.
		Config.CurGameStatusMode = GameStatusMode.Play;
		this.gameObject.SetActive(false);
	}

    /// <summary>
    /// Replay
    /// </summary>
    /// <returns>The replay.</returns>
    IEnumerator StartReplay()
	{
		Config.CurGameStatusMode = GameStatusMode.None;
		switch(Config.CurScreenMode)
		{
		case ScreenMode.ThreePoint:
			// For three-point, the camera is reset before the 0.5 s shrink and the parameters
			// after it. For toulanji, the parameters are reset first, the page is shown again with
			// its TimeCount label set back to white, and the overlay scales to full size before
			// being hidden.
			GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitCamera();
			TweenScale.Begin(this.gameObject,0.5f,new Vector3(0.1f,0.1f,0.1f));
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitParams();
			break;
		case ScreenMode.Toulanji:

			GameObject.FindGameObjectWithTag(ElementTag.BallManager.ToString()).GetComponent<ToulanjiShoot>().InitParams();
			pageObj.SetActive(true);
			pageObj.transform.FindChild("TimeCount").gameObject.GetComponent<UILabel>().color = Color.white;

			Config.CurGameStatusMode = GameStatusMode.None;
			TweenScale.Begin(this.gameObject,0.5f,new Vector3(1f,1f,1f));
			yield return new WaitForSeconds(0.5f);
			break;
		}
		
		this.gameObject.SetActive(false);
	}

	public void LanguageChange()
	{
		if(Config.Language.Equals(Language.cn.ToString()))
		{
			resumeBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_resumeBtn_text;

			// The replay label is set only in three-point mode.
			if(Config.CurScreenMode == ScreenMode.ThreePoint)
			{
				replayBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_replayBtn_text;
			}

			exitBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.cn_exitBtn_text;
		}
		else
		{
			resumeBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_resumeBtn_text;

			if(Config.CurScreenMode == ScreenMode.ThreePoint)
			{
				replayBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_replayBtn_text;
			}
			
			exitBtn.transform.GetChild(1).GetComponent<UILabel>().text = LanguageConfig.en_exitBtn_text;
		}
	}
}
