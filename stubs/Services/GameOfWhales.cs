// Stand-in for the Game of Whales SDK (in-game economy analytics): each Converting report is
// written to the log and kept in conversions.
using System.Collections.Generic;
using UnityEngine;

public class GameOfWhales
{
	public class Conversion
	{
		public Dictionary<string, long> resources;
		public string place;
	}

	public static List<Conversion> conversions = new List<Conversion>();

	public static void Converting(IDictionary<string, long> resources, string place)
	{
		conversions.Add(new Conversion { resources = new Dictionary<string, long>(resources), place = place });
		string text = "";
		foreach (KeyValuePair<string, long> resource in resources)
		{
			text += " " + resource.Key + "=" + resource.Value;
		}
		Debug.Log("GameOfWhales: Converting at " + place + ":" + text);
	}
}
