/*
 * Runs the in-level interface: the pause, Escape and exit dialogs, and scene loading with a
 * progress bar. Each dialog pops with a two-step DOTween scale to 1.2 and back. Game time is
 * frozen by setting Time.timeScale to 0 only after a pop finishes, and it is set back to 1 before
 * a dialog closes or the level is left. isEscapedPressed stops the Escape key from opening a
 * dialog again until Continue clears it. The remaining methods forward target, timer, customer and
 * combo updates to their scripts.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UiMAnager : MonoBehaviour
{
	[Header("Managers")]
	public GameManager gameManager;

	[Header("GameObjects")]
	public GameObject pauseDialogue;

	public GameObject energyDialogue;

	public GameObject loading;

	[Header("Scripts")]
	public TargetedScript targetedScript;

	public TimerOrCustomer timerOrCustomer;

	public Combo combo;

	public Image fillLoadingImage;

	/// <summary>
	/// Set when the pause or Escape dialog opens and cleared only by clickOnContineuButton; while
	/// it is true, Update ignores Escape.
	/// </summary>
	private bool isEscapedPressed;

	private void Start()
	{
	}

	public void clickOnPauseButton()
	{
		isEscapedPressed = true;
		gameManager.gamePlayUI.SetActive(value: false);
		SoundManager._instance.buttonSound(1f);
		SoundManager._instance.popUpSound(1f);
		AdsUtility.showAd(false, false);
		CustomAnalytics.logDesignEvent("pause_dialog_open");
		pauseDialogue.transform.parent.gameObject.SetActive(value: true);
		pauseDialogue.SetActive(value: true);
		pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				// Time stops only after the 0.4 seconds of scaling, so the pop itself plays on
				// normal time.
				Time.timeScale = 0f;
			});
		});
	}


	public void adComboCoins(int coins)
    {
		combo.doComboOn(coins);
    }

	public int getComboCoins()
    {
		return combo.getComboCoins();
    }

	public void clickOnContineuButton(GameObject dialogue)
	{
		gameManager.gamePlayUI.SetActive(value: true);
		SoundManager._instance.buttonSound(1f);
		SoundManager._instance.popDownSound(1f);
		isEscapedPressed = false;
		// Restored before the closing tweens start, because those tweens run on scaled time and
		// would not advance while it is 0.
		Time.timeScale = 1f;
		dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				// Once the level is completed, the parent panel stays active and only the dialog
				// itself is hidden.
				if (!gameManager.isGameCompleted)
				{
					dialogue.transform.parent.gameObject.SetActive(value: false);
				}
				timerOrCustomer.resumeClockTime();
				dialogue.SetActive(value: false);
			});
		});
	}

	public void clickOnExitButton()
	{
		CustomAnalytics.logDesignEvent("exit_from_pause");
		SoundManager._instance.buttonSound(1f);
		gameManager.gamePlayUI.SetActive(value: false);
		Time.timeScale = 1f;
		pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				pauseDialogue.SetActive(value: false);
				// When the key holds 0, which is also the default when it is unset, leaving asks
				// for the energy confirmation. Any other value goes straight to the main menu.
				if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
				{
					energyDialogue.SetActive(value: true);
					energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
					{
						energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
						{
							Time.timeScale = 0f;
						});
					});
				}
				else
				{
					loadScene(0);
				}
			});
		});
	}

	public void clickOnYesEnergyButton()
	{
		SoundManager._instance.buttonSound(1f);
		SoundManager._instance.popDownSound(1f);
		// Leaving through this dialog costs one unit of energy and resets boosts before returning
		// to the main menu.
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
		AdsUtility.showAd(false, false);
		CustomAnalytics.logDesignEvent("exit_from_energylose");
		Time.timeScale = 1f;
		gameManager.resetBoosts();
		loadScene(0);
	}

	public void setTargetIconAndTextForCustomerOrTime(int iconNumber, int totalTarget)
	{
		timerOrCustomer.setTargetIconAndText(iconNumber, totalTarget);
	}

	private void Update()
	{
		// Escape opens the energy dialog, not the pause dialog. It is ignored once the level is
		// completed or while a dialog is already open.
		if (Input.GetKeyDown(KeyCode.Escape) && !gameManager.isGameCompleted && !isEscapedPressed)
		{
			isEscapedPressed = true;
			gameManager.gamePlayUI.SetActive(value: false);
			SoundManager._instance.buttonSound(1f);
			SoundManager._instance.popUpSound(1f);
			energyDialogue.transform.parent.gameObject.SetActive(value: true);
			energyDialogue.SetActive(value: true);
			energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
			{
				energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
				{
					Time.timeScale = 0f;
				});
			});
		}
	}

	public void stopTimer()
	{
		timerOrCustomer.stopTime();
	}

	public void setTotalTarget(int currentTask, int targetTotal, int sideTarget)
	{
		targetedScript.setTargetIconAndText(currentTask, targetTotal, sideTarget);
	}

	public void descreaseCustomerCounter()
	{
		timerOrCustomer.subtractCustomer();
	}

	public void timeEndOfLevel()
	{
		if (gameManager != null)
		{
			gameManager.timeEndOfLevel();
		}
	}

	public void updateTargetedBar(int numberForUpdateBar)
	{
		targetedScript.addToTarget(numberForUpdateBar);
	}

	private IEnumerator Load(int number)
	{
		loading.SetActive(value: true);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// 0 loads the Main Menu scene and any other number loads GamePlay. All tweens are cleared
	/// first so none outlive the scene they animate.
	/// </summary>
	public void loadScene(int number)
	{
		loading.SetActive(value: true);
		DOTween.Clear(true);
		if (number == 0)
		{
			StartCoroutine(loadAsync("Main Menu"));
		}
		else
		{
			StartCoroutine(loadAsync("GamePlay"));
		}
	}

	private IEnumerator loadAsync(string levelName)
	{
		AsyncOperation operation = Application.LoadLevelAsync(levelName);
		// Yielding a non-null value resumes the coroutine on the next frame, so the fill image
		// tracks load progress from 0 to 1 once per frame.
		while (!operation.isDone)
		{
			yield return operation.isDone;
			fillLoadingImage.fillAmount = operation.progress;
			Debug.Log("loading progress: " + operation.progress);
		}
		Debug.Log("load done");
	}

	public void addSecondsTime()
	{
		timerOrCustomer.addSecondsTime();
	}

	public void decreaseCustomer()
	{
		timerOrCustomer.decreaseCustomer();
	}
}
