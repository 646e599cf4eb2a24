// Stand-in for the game's Firebase Remote Config wrapper. There is no Firebase project here: the
// values come from the settings file RemoteValues.json next to the program (copied to the output),
// read on first use and read again by iniliaze, as a fetch would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Firebase.RemoteConfig;
using UnityEngine;

public class RemoteValues
{
	static RemoteValues _instance;

	public static string settingsPath = Path.Combine(AppContext.BaseDirectory, "RemoteValues.json");

	Dictionary<string, string> values = new Dictionary<string, string>();

	public static RemoteValues Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new RemoteValues();
				_instance.fetch();
			}
			return _instance;
		}
	}

	public void iniliaze()
	{
		fetch();
	}

	void fetch()
	{
		values.Clear();
		if (!File.Exists(settingsPath))
		{
			Debug.LogError("RemoteValues: no settings file at " + settingsPath);
			return;
		}
		using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(settingsPath)))
		{
			foreach (JsonProperty property in document.RootElement.EnumerateObject())
			{
				values[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
			}
		}
	}

	public ConfigValue getRemoteValue(string key)
	{
		string text;
		values.TryGetValue(key, out text);
		return new ConfigValue(text);
	}
}
