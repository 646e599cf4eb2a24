/*
 * Adds each claimed daily reward amount to a running total kept in PlayerPrefs, subscribing to the
 * DailyRewards claim event only while this component is enabled.
 */
using NiobiumStudios;
using UnityEngine;

public class IntegrationDailyRewards : MonoBehaviour
{
  void OnEnable(){
    DailyRewards.instance.onClaimPrize +=OnClaimPrizeDailyRewards;
  }
  void OnDisable(){
    DailyRewards.instance.onClaimPrize -= OnClaimPrizeDailyRewards;

  }
  public void OnClaimPrizeDailyRewards(int day){
    Reward reward = DailyRewards.instance.GetReward(day);
    print(reward.unit);
    print(reward.reward);


    // A missing key starts the total at 0, so the first claim stores just that reward.
    int totalReward=  PlayerPrefs.GetInt("MY_REWARD_KEY",0);
    totalReward+= reward.reward;
    PlayerPrefs.SetInt("MY_REWARD_KEY",totalReward);
     PlayerPrefs.Save();
  }
}
