/*
 * An asset holding one starting character's id and its parts' names, positions and horizontal
 * flips.
 */
using UnityEngine;

public class StartCharactersClass : ScriptableObject {
	public int id;
	public int numParts;
	public string[] partNames;
	public Vector3[] partPos;
	public bool[] partFlipX;
}
