/*
 * Keeps a short combo chain. Each doComboOn call lights one more counter image, stretches a
 * draining circle timer and pays a random multiple of the coins. When the circle empties, the
 * chain resets.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
public class Combo : MonoBehaviour {



    [Header("Manager")]
    public UiMAnager uiManager;
    
    [Header("Other Variables")]
    int comboCounter;
    public float comboTimer;
    float timeToIncrease;
    public int comboCoins;
    bool isOpened;
    [Header("UI Stuff")]
    public Image animateCircle;

    public Image[] comboCounterImages;
    // Use this for initialization
    void Start () {

        timeToIncrease = comboTimer;
        }

 

    public void doComboOn(int coins)
    {
       
        // Killing the running fill tween stops its reset callback from firing, so a hit before the
        // circle empties continues the chain.
        animateCircle.DOKill();
        if (comboCounter < comboCounterImages.Length)
        {
            comboCounterImages[comboCounter].enabled = true;
            comboCounter++;
            // Each new step adds two seconds. With comboTimer 3, the first hit drains over 5
            // seconds and the second over 7, until the completion callback restores comboTimer.
            timeToIncrease = timeToIncrease + 2;
        }
        // The upper bound is exclusive, so with comboCounter 1 the multiplier is always 0, and
        // with 3 it is 0, 1 or 2.
        int multiplier = UnityEngine.Random.Range(0, comboCounter);
        comboCoins = comboCoins + multiplier * coins;
        animateCircleOfCombo();
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = multiplier * coins;

    }
    void animateCircleOfCombo()
    {
        animateCircle.fillAmount = 1;
       animateCircle.DOFillAmount(0, timeToIncrease).OnComplete(delegate ()
        {
            timeToIncrease = comboTimer;
            comboCounter = 0;
            isOpened = false;
            for (int i =0; i< comboCounterImages.Length; i++)
            {
                comboCounterImages[i].enabled = false;
            }
        });
    }
    public int getComboCoins()
    {
        return comboCoins;
    }
    void Update () {
	}
}
