/// <summary>
/// String constants shared as event names and keys, including the pause phases, a daily key, a
/// current-character key and a relative file path.
/// </summary>
public static class Events 
{
	public const string Start = "Start";
	public const string StartGame = "StartGame";
	public const string Restart = "Restart";
	public const string GameOver = "GameOver";
	public const string PauseOn = "PauseOn";
	public const string PauseOff = "PauseOff";

    public const string PostPauseOn = "PostPauseOn";

    public const string Daily = "Daily";

    public const string INITIAL = "Initial";
    public const string CURRENTCHAR = "CurrentPersId";

    public const string FILEPATH = "/temp.png";
}
