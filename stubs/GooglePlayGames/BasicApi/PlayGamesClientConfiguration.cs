// Stand-in for the games-service plugin's client configuration: built by its Builder and handed to PlayGamesPlatform.InitializeInstance (no option is set by the game).
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
