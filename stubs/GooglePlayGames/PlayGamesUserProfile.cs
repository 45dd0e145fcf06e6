// Stand-in for the games-service plugin's user profile: a player's display name, id and avatar address.
namespace GooglePlayGames
{
	public class PlayGamesUserProfile
	{
		private readonly string displayName;
		private readonly string playerId;
		private readonly string avatarUrl;

		internal PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
		{
			this.displayName = displayName;
			this.playerId = playerId;
			this.avatarUrl = avatarUrl;
		}

		public string userName
		{
			get { return this.displayName; }
		}

		public string id
		{
			get { return this.playerId; }
		}

		public string AvatarURL
		{
			get { return this.avatarUrl; }
		}
	}
}
