/*
 * Plays the upgrade button's animation while upgradeItemManager reports any recommendation
 * available; otherwise it deactivates this object and stops the animation.
 */
using UnityEngine;

public class ExclaimationAnimationHandler : MonoBehaviour
{

    [Header("Managers")]
    public UpgradeItemsManager upgradeItemManager;

    [Header("Animation")]
    public Animation animationOfUpgradeButton;
    void Start()
    {
        
    }

    public void shouldUpgradeButtonAnimate()
    {
       if(upgradeItemManager.isAnyRecomendationAvailabe())
        {
            animationOfUpgradeButton.Play();
        }

       else
        {
            gameObject.SetActive(false);
            animationOfUpgradeButton.Stop();
        }
    }
    void Update()
    {
        
    }
}
