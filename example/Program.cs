using System;
using System.IO;

/// <summary>
/// The host's part: registers the scenes, then plays a session from boot through a served level
/// and prints what each step showed. The game's own log lines are hidden unless --verbose is given.
/// The saved game lives in Application.persistentDataPath (env GAME_DATA_PATH), so a second run
/// continues it.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		TextWriter output = Console.Out;
		if (Array.IndexOf(args, "--verbose") < 0)
		{
			Console.SetOut(TextWriter.Null);
		}
		output.WriteLine("Saved game: " + UnityEngine.Application.persistentDataPath);
		FirstSession session = new FirstSession();
		session.print = output.WriteLine;
		session.play();
		output.WriteLine("Session over: level " + session.levelPlayed + " won, " + session.coinsEarnedInLevel + " coins earned, level "
			+ session.levelOpenAfterwards + " open next.");
		return 0;
	}
}
