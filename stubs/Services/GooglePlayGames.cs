// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform): Activate makes it
// the active social platform; nothing else is called.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static bool activated;

		public static PlayGamesPlatform Activate()
		{
			activated = true;
			return Instance;
		}
	}
}
