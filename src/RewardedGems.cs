/*
 * Offers gems for watching a rewarded video. Start reads the amount and whether to show the offer
 * from RemoteValues. onClick asks AdsUtility to play a video with this object as the listener, and
 * RewardedVideoComplete grants the gems, updates the menu, logs analytics and hides the offer.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardedGems : MonoBehaviour, RewardedVideoListenrer
{
    int GemsOnRewardedVideo;
    public Text _rewardText;
    public MainMenuUI _mainMenuUI;


    private void Start()
    {
        // The remote long is cast to int unchecked, so a value above int.MaxValue wraps around.
        GemsOnRewardedVideo = (int)RemoteValues.Instance.getRemoteValue("GemOnRewardedVideo").LongValue;
        _rewardText.text = "+" + GemsOnRewardedVideo.ToString();

        if (RemoteValues.Instance.getRemoteValue("ShowGemRewardedVideoOption").BooleanValue == false)
        {
            this.gameObject.SetActive(false);
        }
    }



    public void onClick()
    {




        AdsUtility.showRewardedVideo(this);
    }



    public void RewardedVideoComplete()
    {
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = GemsOnRewardedVideo;
        _mainMenuUI.showGems();
        SoundManager._instance.coinsAddSound(1);
        CustomAnalytics.logDesignEvent("ad_reward_gems");

        // Hidden after one reward, so the offer can be claimed again only once the object is
        // re-enabled.
        this.gameObject.SetActive(false);
        Dictionary<string, long> revenueOrReward = new Dictionary<string, long>();
        revenueOrReward.Add("gems", GemsOnRewardedVideo);
        revenueOrReward.Add("RewardedVideo", -1);
        GameOfWhales.Converting(revenueOrReward, "levelSelection");
        CustomAnalytics.logDesignEvent("Ad_finished");
    }
}
