/*
 * Button handler that loads the GameModeSelect scene to return.
 */
using UnityEngine;

public class GUI_Credit : MonoBehaviour {
	private void Btn_return() {
		Application.LoadLevel("GameModeSelect");
	}
}
