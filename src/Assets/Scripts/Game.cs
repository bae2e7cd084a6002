/*
 * Holds the edit scene's shared state as statics: the zoomed view, the open menu and the edited
 * part's name. The alias names share value 0 with EditCharacter and None.
 */
using UnityEngine;

public enum GameState {
	EditCharacter,
	GameStateGeneral = EditCharacter,
	Head = EditCharacter,
	ZoomedInHead,
	ZoomedInBody,
	ZoomedInLeftArm,
	ZoomedInRightArm,
	ZoomedInLegs
}

public enum MenuState {
	None,
	Paint = None,
	GameStateGeneral = None,
	Stamps,
	Faceparts,
	Accessories,
	Headparts,
	Painting
}

public class Game : MonoBehaviour {
	public static GameState gameState = GameState.EditCharacter;
	public static MenuState menuState = MenuState.None;
	public static string editedBodyPart = "None";
}
