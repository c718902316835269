using UnityEngine;

/// <summary>
/// The game's shared state: one instance that lasts across scenes.
/// </summary>
public class GameManager {
	public static GameManager Instance = new GameManager ();
	// Where the item being dragged was picked up; Drag puts it back there on release.
	public Vector3 is_old_position;
	public int fruit_count;
	public int cane_int;
	public bool play_bol;
}
