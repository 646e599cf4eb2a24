// Stand-in for the Niobium Studios Daily Rewards plugin (NiobiumStudios.DailyRewards): a calendar
// of rewards, one day offered per calendar day. Claiming gives the offered day once and fires
// onClaimPrize(day); the next day offers the next one, a missed day starts again at day 1. The last
// claimed day and its date are kept in PlayerPrefs; the reward table is plain data in rewards.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace NiobiumStudios
{
	[Serializable]
	public class Reward
	{
		public string unit;
		public int reward;
	}

	public class DailyRewards : MonoBehaviour
	{
		public static DailyRewards instance;

		public delegate void OnClaimPrize(int day);
		public OnClaimPrize onClaimPrize;

		const string LAST_REWARD_DAY = "DailyRewardsLastRewardDay";
		const string LAST_REWARD_DATE = "DailyRewardsLastRewardDate";

		public List<Reward> rewards = new List<Reward>
		{
			new Reward { unit = "coins", reward = 100 },
			new Reward { unit = "coins", reward = 200 },
			new Reward { unit = "gems", reward = 5 },
			new Reward { unit = "coins", reward = 400 },
			new Reward { unit = "coins", reward = 500 },
			new Reward { unit = "gems", reward = 10 },
			new Reward { unit = "gems", reward = 20 }
		};

		// The day offered today (1-based), 0 when today's reward is already claimed.
		public int availableReward;

		void Awake()
		{
			instance = this;
		}

		void Start()
		{
			CheckRewards();
		}

		public void CheckRewards()
		{
			string lastDate = PlayerPrefs.GetString(LAST_REWARD_DATE, "");
			int lastDay = PlayerPrefs.GetInt(LAST_REWARD_DAY, 0);
			DateTime today = DateTime.Now.Date;
			if (lastDate == "")
			{
				availableReward = 1;
			}
			else
			{
				double daysPassed = (today - DateTime.ParseExact(lastDate, "yyyy-MM-dd", CultureInfo.InvariantCulture)).TotalDays;
				if (daysPassed < 1)
				{
					availableReward = 0;
				}
				else if (daysPassed < 2)
				{
					availableReward = lastDay % rewards.Count + 1;
				}
				else
				{
					availableReward = 1;
				}
			}
		}

		public void ClaimPrize()
		{
			CheckRewards();
			if (availableReward == 0)
			{
				Debug.Log("DailyRewards: today's reward is already claimed");
				return;
			}
			int day = availableReward;
			PlayerPrefs.SetInt(LAST_REWARD_DAY, day);
			PlayerPrefs.SetString(LAST_REWARD_DATE, DateTime.Now.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			availableReward = 0;
			if (onClaimPrize != null)
			{
				onClaimPrize(day);
			}
		}

		public Reward GetReward(int day)
		{
			return rewards[day - 1];
		}
	}
}
