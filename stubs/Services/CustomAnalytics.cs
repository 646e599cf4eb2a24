// Stand-in for the game's analytics wrapper (design, progression and resource events of an
// analytics SDK): each event is written to the log and kept in events.
using System.Collections.Generic;
using UnityEngine;

public class CustomAnalytics
{
	public static List<string> events = new List<string>();

	static void log(string e)
	{
		events.Add(e);
		Debug.Log("CustomAnalytics: " + e);
	}

	public static void logDesignEvent(string eventName)
	{
		log(eventName);
	}

	public static void logLevelStarted(string level, string subLevel)
	{
		log("level_started:" + level + ":" + subLevel);
	}

	public static void logLevelCompleted(string level, string subLevel)
	{
		log("level_completed:" + level + ":" + subLevel);
	}

	public static void logLevelFailed(string level, string subLevel)
	{
		log("level_failed:" + level + ":" + subLevel);
	}

	public static void spent_virtual_currency(string currency, int amount)
	{
		log("spent:" + currency + ":" + amount);
	}

	public static void earn_virtual_currency(string currency, int amount)
	{
		log("earned:" + currency + ":" + amount);
	}

	public static void upgrade_item(string item, string detail)
	{
		log("upgrade:" + item + ":" + detail);
	}
}
