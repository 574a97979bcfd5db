/// <summary>
/// The sound effects ManagerSfx can play; each needs a SoundEntry with its clip.
/// </summary>
public enum Sounds
{
	increase,
	debug,
	click,
	invalid,
	earnPoint,
}
