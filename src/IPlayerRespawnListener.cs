/// <summary>
/// Callback for objects told when a player respawns at a checkpoint.
/// </summary>
public interface IPlayerRespawnListener {
	void onPlayerRespawnInThisCheckpoint (CheckPoint checkpoint, Player player);
}
