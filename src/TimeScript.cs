/*
 * Counts TimerVal down by one each second while Stop is false, shows it as plain seconds or as
 * mm:ss, turns the text red below 30, and checks twice a second for the level-fail condition. Both
 * loops restart themselves as new coroutines and begin from OnEnable, which Unity runs before
 * Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{

    float minutes, seconds;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    private float val = 1;
    public bool Stop;
    public bool initalized;
    void Start()
    {
        val = 1 / TimerVal;


        TimerText.text = TimerVal.ToString();
    }


    private void OnEnable()
    {
        StartCoroutine(TimeCounter());
        StartCoroutine(delayedLevelFail());
    }

    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3f);
        StartCoroutine(TimeCounter());
    }

    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1f);

        if (!Stop)
        {
            TimerVal = TimerVal - 1f;
        }

        if (mm_ss)
        {
            // With mm_ss set, 125 gives 2 minutes and 5 seconds, shown as 02:05.
            minutes = Mathf.Floor(TimerVal / 60);
            seconds = TimerVal % 60;
            if (!Stop)
            {
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        else
        {
            if (!Stop)
                TimerText.text = TimerVal.ToString();

        }

        // Once the value drops below 30, the red color is applied again on every tick.
        if (TimerVal < 30)
        {
            TimerText.color = Color.red;
            print("ye chalata" + TimerVal);
        }
        StartCoroutine(TimeCounter());

    }

    IEnumerator delayedLevelFail()
    {
        yield return new WaitForSeconds(0.5f);

        if (TimerVal <= 0)
        {
            Gameplay_Script_Handler.gsh.level_fail_dailoug();
        }

        StartCoroutine(delayedLevelFail());
    }
}
