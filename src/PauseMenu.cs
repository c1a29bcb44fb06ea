using UnityEngine;

public class PauseMenu : MonoBehaviour {

	/// <summary> True while the game is paused.
	/// </summary>
	public static bool pausebool;
}
