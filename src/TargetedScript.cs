/*
 * Shows the level target. setTargetIconAndText sets the total, the target icon and the optional
 * side target, and resets the bar and count; addToTarget then moves the fill bar and count to the
 * new running amount. On bonus levels the bonus text replaces the normal current and total texts.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
public class TargetedScript : MonoBehaviour
{
    [Header("Managers")]
    public UiMAnager uiManager;

    [Header("UI Stuff")]
    public Text targetTotalText;
    public Text targetCurrentText;
    public Text bonus_TargetCurrentText;
    public Image targetedIcon;
    public Image sideTargetImage;
    public Sprite[] targetIconSprite;
    public Sprite[] sideTargetSprites;
    public Image fillBar;


    [Header("Variables")]
    public int iconNumberActive;
    public float totalTargetSet;
    public float difference;
    public int targetCurrent;


    void Start()
    {
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {

            bonus_TargetCurrentText.gameObject.SetActive(true);
            targetCurrentText.gameObject.SetActive(false);
            targetTotalText.gameObject.SetActive(false);
        }
    }
    public void setTargetIconAndText(int iconNumber, int totalTarget, int sideTarget)
    {

        totalTargetSet = totalTarget;
        iconNumberActive = iconNumber;
        // A side target of 0 hides its image. Any other value picks the sprite at that index and
        // sends a tutorial id ending in the number.
        if (sideTarget != 0)
        {
			Tutorial.instance.sendIDForTutorial("UseForSidetutprial" + sideTarget.ToString());
            sideTargetImage.sprite = sideTargetSprites[sideTarget];
            sideTargetImage.enabled = true;
        }
        else
        {
            sideTargetImage.enabled = false;
        }


        // Only the matching index sets the icon, so an iconNumber outside the array leaves the
        // previous sprite in place.
        for (int i = 0; i < targetIconSprite.Length; i++)
        {
            if (i == iconNumber)
            {
                targetedIcon.sprite = targetIconSprite[i];
            }
        }

        fillBar.fillAmount = 0;
        targetTotalText.text = "/" + totalTarget;


        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.text = "0";

        }
        else
        {
            targetCurrentText.text = "0";
        }

    }
    public void addToTarget(int amount)
    {
        // amount is the running total, not an increment. totalTargetSet is a float, so the ratio
        // keeps its fraction: 5 of 20 fills the bar to 0.25. This relies on setTargetIconAndText
        // having set the total first.
        difference = amount / totalTargetSet;

        fillBar.DOFillAmount(difference, 0.2f);
        targetedIcon.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(delegate () {
            targetedIcon.transform.DOScale(Vector3.one, 0.1f);
        });

        targetCurrent = amount;

        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {

            bonus_TargetCurrentText.text = targetCurrent.ToString();


        }
        else
        {
            targetCurrentText.text = targetCurrent.ToString();
        }


    }

}
