namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Represents a player.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GooglePlayGames.BasicApi.Multiplayer.Player"/> class.
        /// This is used internally when inflating players from the native layer.
        /// </summary>
        /// <param name="displayName">Display name.</param>
        /// <param name="playerId">User ID.</param>
        /// <param name="avatarUrl">Avatar URL.</param>
        internal Player(string displayName, string playerId, string avatarUrl) : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
