/*
 * Drives the level limit shown beside the target. Icon 0 makes it a one-second countdown that
 * calls uiManager.timeEndOfLevel when it runs out; otherwise it is a customer count lowered by
 * subtractCustomer. stopTime, resumeClockTime and addSecondsTime pause, resume and extend the
 * countdown, and bonus levels show "--" instead of a number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
public class TimerOrCustomer : MonoBehaviour {

    [Header("Managers")]
    public UiMAnager uiManager;

    [Header("UI Stuff")]
    public Text textOfTask;
    public Image customerOfTimer;
    public Sprite[] customerOrTimerSprite;

    [Header("Variables")]
    public Coroutine timeCoroutine;
    public bool isTimeRunning;
    public int iconNumberActive;
    public int totalToDecrease;
    public int timeToAdd;

    public void setTargetIconAndText(int iconNumber, int totalTarget)
    {
        iconNumberActive = iconNumber;
        totalToDecrease = totalTarget;

        for (int i = 0; i < customerOrTimerSprite.Length; i++)
        {
            if (i == iconNumber)
            {
                customerOfTimer.sprite = customerOrTimerSprite[i];
            }
        }

        if (iconNumber == 0)
        {
            runClock();
        }
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            textOfTask.text = "--";
        }
        else
        {
            textOfTask.text = totalToDecrease.ToString();
        }
    }
    public void subtractCustomer()
    {
        // Customers are counted only while no countdown is running.
        if (!isTimeRunning)
        {
            totalToDecrease--;
            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }

        }
    }
    public void runClock()
    {
        // Stopping the old coroutine first keeps two countdowns from ticking at once.
        if (timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
        timeCoroutine = StartCoroutine(tikkingClock());
    }

    public void resumeClockTime()
    {
        // stopTime clears isTimeRunning, so this restarts the clock only if it was halted without
        // going through stopTime.
        if (isTimeRunning)
        {
            runClock();
        }
    }
    public void stopTime()
    {
        if (isTimeRunning)
        {
            isTimeRunning = false;
            if (timeCoroutine != null)
            {
                StopCoroutine(timeCoroutine);
            }

        }
    }


    IEnumerator tikkingClock()
    {
        isTimeRunning = true;
        // The wait comes before each decrement and the check after it. So the first second is
        // counted in full, and at least one tick happens even from 0; starting at 60, the level
        // ends after about 60 seconds.
        do
        {
            yield return new WaitForSeconds(1);
            totalToDecrease--;
            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }
        }
        while (totalToDecrease > 0);
        isTimeRunning = false;

        uiManager.timeEndOfLevel();

    }


    public void addSecondsTime()
    {
        stopTime();
        // Restarting begins a new one-second wait. With 10 seconds left and timeToAdd 15, the
        // clock shows 25 and the part-second already waited is dropped.
        totalToDecrease = totalToDecrease + timeToAdd;
        runClock();

    }
    public void decreaseCustomer()
    {
        // Sets the count to 4 rather than subtracting from it.
        totalToDecrease = 4;
    }
}
