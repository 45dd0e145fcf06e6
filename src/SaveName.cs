/// <summary>
/// Two string constants, each equal to its own name, for volume setting keys.
/// </summary>
public class SaveName{
	public const string VolumeSFX = "VolumeSFX";
	public const string VolumeMusic = "VolumeMusic";
}
