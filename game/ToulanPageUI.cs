/*
 * Drives the heads-up display of a basketball-shooting screen. Each frame it copies the score and
 * remaining seconds from Data.Current into labels, pulses the timer red during the last ten
 * seconds, and lights progress slots up to progressNum. Start sets the sound volume from saved
 * settings, applies language text and records the screen mode. A pause starts from Android Escape,
 * F12 or the ToulanjiPause button, but only while the status is Play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToulanPageUI : MonoBehaviour
{
    public GameObject basketballCount;
    public GameObject timeCount;
    public GameObject basketballText;
    public GameObject timeText;
    public GameObject[] progressItems;
    /// <summary>
    /// Together with isFirst, this lets the countdown pulse fire once for each distinct second.
    /// </summary>
    private int lastSecond;
    public GameObject pauseObj;
    public float startTime;
    public GameObject mCamera;
    private bool isFirst = true;

    void Start()
    {
        if (GameData.GetBool(DataKey.Sound.ToString()))
        {
            mCamera.GetComponent<AudioSource>().volume = 1.0f;
        }
        else
        {
            mCamera.GetComponent<AudioSource>().volume = 0F;
        }

        LanguageChange();
        Config.CurScreenMode = ScreenMode.Toulanji;
        timeCount.GetComponent<UILabel>().color = Color.white;
        timeCount.transform.localScale = new Vector3(1f, 1f, 1f);
    }


    // Update is called once per frame
    void Update()
    {
        //按ESC进入暂停界面

        if ((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) ||
            Input.GetKeyDown(KeyCode.F12))
        {
            switch (Config.CurScreenMode)
            {
                case ScreenMode.Toulanji:
                    if (Config.CurGameStatusMode == GameStatusMode.Play)
                    {
                        StartCoroutine(StartPause());
                    }
                    break;
                default:
                    break;
            }
        }

        basketballCount.GetComponent<UILabel>().text = Data.Current.scoreNum.ToString();
        timeCount.GetComponent<UILabel>().text = Data.Current.second.ToString();

        //比赛最后10秒显示倒计时
        if (Data.Current.second <= 10)
        {
            // When the second drops from 8 to 7, lastSecond is still 8, so the pulse runs once and
            // then stores 7, which stops it repeating on later frames.
            if (lastSecond != Data.Current.second)
            {
                isFirst = true;
            }
            if (isFirst)
            {
                timeCount.GetComponent<UILabel>().color = Color.red;
                // The label jumps to double size, then tweens back to normal over 0.3 seconds.
                timeCount.transform.localScale = new Vector3(2f, 2f, 2f);
                TweenScale.Begin(timeCount, 0.3f, new Vector3(1f, 1f, 1f));

                lastSecond = Data.Current.second;
                isFirst = false;
            }
        }

        //设置进度框状态
        for (int i = 0; i < 10; i++)
        {
            // Only the first ten progressItems are touched, so the array needs at least ten
            // entries. For example, a progressNum of 3 shows slots 0 to 2.
            if (i < Data.Current.progressNum)
            {
                progressItems[i].SetActive(true);
            }
            else
            {
                progressItems[i].SetActive(false);
            }
        }
    }

    void UIActive(GameObject button)
    {
        // Only the ToulanjiPause name is handled; any other button does nothing.
        switch (button.name)
        {
            case "ToulanjiPause":
                //暂停游戏流程
                if (Config.CurGameStatusMode.Equals(GameStatusMode.Play))
                {
                    StartCoroutine(StartPause());
                }
                break;
        }
    }

    IEnumerator StartPause()
    {
        //进入暂停界面
        startTime = Time.time;
        // Status switches to Pause right away, so the Play checks block a second pause while the
        // panel opens.
        Config.CurGameStatusMode = GameStatusMode.Pause;
        pauseObj.SetActive(true);
        TweenScale.Begin(pauseObj, 0.5f, new Vector3(1, 1, 1));
        yield return new WaitForSeconds(0.5f);
    }

    public void LanguageChange()
    {
        // Any language other than cn falls back to the English text.
        if (Config.Language.Equals(Language.cn.ToString()))
        {
            basketballText.GetComponent<UILabel>().text = LanguageConfig.cn_toulancount_text;
            timeText.GetComponent<UILabel>().text = LanguageConfig.cn_time_text;
        }
        else
        {
            basketballText.GetComponent<UILabel>().text = LanguageConfig.en_toulancount_text;
            timeText.GetComponent<UILabel>().text = LanguageConfig.en_time_text;
        }
    }
}
