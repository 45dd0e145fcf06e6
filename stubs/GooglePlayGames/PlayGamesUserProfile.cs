// Stand-in for the games-service plugin's user profile: a player known by display name (the id and avatar address are read by nothing).
namespace GooglePlayGames
{
	public class PlayGamesUserProfile
	{
		private readonly string displayName;

		internal PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
		{
			this.displayName = displayName;
		}

		public string userName
		{
			get { return this.displayName; }
		}
	}
}
