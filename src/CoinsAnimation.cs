/*
 * Shows a coin reward and lets the player collect it with one tap. giveCoins shows the coins and
 * plays their animation; the first click after that hides them, starts the particle effect and
 * plays the add sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
public class CoinsAnimation : MonoBehaviour,IPointerClickHandler {

    [Header("Managers")]    
    [Header("GameObjects")]
    public GameObject coins;
    [Header("Animations")]    
    public Animation coinAnimation;
    public Animation coinsAnimation;
    [Header("Other Variables")]
    public int customerReward;
    public int customerNumber;
    public float waitTime;
    public bool isTimeOutCustomer;
    public bool isClicked;
    [Header("Particles")]
    public ParticleSystem coinsParticles;
    void Start () {
        
    }
	
   public void giveCoins()
    {
      SoundManager._instance.coinsThroughSound(1);
      coins.SetActive(true);
      this.gameObject.SetActive(true);
        coinAnimation.Play();
        isClicked = false;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // isClicked is cleared only in giveCoins, so each shown reward is collected once and later
        // taps do nothing.
        if (!isClicked)
        {
            isClicked = true;
            animateCoins();
        }
        
    }
    public void animateCoins()
    {
        coins.SetActive(false);
        coinsParticles.gameObject.SetActive(true);
        SoundManager._instance.coinsAddSound(1);

    }

    IEnumerator runSoundOfCoins()
    {
        // Plays one add sound every 0.1 seconds while the counter, cut by 0.1 each pass, stays
        // above zero, about one second in all.
        float counter = 1;
        do
        {
            counter -= 0.1f;         
            SoundManager._instance.coinsAddSound(1);

            yield return new WaitForSeconds(0.1f);
        }
        while (counter > 0);
    }
}
