/*
 * Dresses the three rigged characters on the start menu with entries drawn from
 * StartCharacters.characters. Each drawn entry is removed, so no two rigs match. For each rig it
 * sets paint and stamp textures on six body parts and instantiates face-part prefabs under the
 * head joint. Start also builds the static idle-animation pool used by AnimateCharacterStartMenu.
 * HiddenButtonClicked destroys the face parts, clears the textures and redraws all three rigs from
 * the end of the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadCharacter_StartMenu : MonoBehaviour {
	/// <summary>
	/// idleAnimations is the shrinking pool that AnimateCharacterStartMenu draws from;
	/// orgIdleAnimations is the full set it refills from.
	/// </summary>
	public static List<Animations3DClass> idleAnimations;
	public static List<Animations3DClass> orgIdleAnimations;
	int NUM_CHARACTERS = 3;
	private UserInteraction userInteraction;
	private int charId;
	private int randValue;
	private Transform currentChar;
	private Renderer partRenderer;
	private StartCharactersClass character;	
	private bool secretButtonWasClicked = false;
	private int showCaseCount;

	// generic texture sizes
	int smallTexWidth = 256;
	int largeTexWidth = 512;

	float faceStampScale = 0.8f;

	void Start () {
		showCaseCount = StartCharacters.characters.Count-1;
		idleAnimations = new List<Animations3DClass>() {
			Animation3D.CharacterIdle1Looking[0],
			Animation3D.CharacterIdle2Scratch[0],
			Animation3D.CharacterIdle4LegScratch,
			Animation3D.CharacterIdle5Giggle,
			Animation3D.CharacterIdle6WaveRHand[0],
			Animation3D.CharacterIdle7Laugh1,
			Animation3D.CharacterIdle9Sneeze1,
			Animation3D.CharacterIdle10Singing1,
			Animation3D.CharacterIdle11Dangle1,
			Animation3D.CharacterIdle12Looking2[0],
			Animation3D.CharacterIdle13Looking3[0],
			Animation3D.CharacterIdle14Tiger,
			Animation3D.CharacterIdle15Boxing
		};

		// This is a separate list, so removals from idleAnimations never reach the refill source.
		orgIdleAnimations = new List<Animations3DClass>();
		foreach(Animations3DClass a in idleAnimations) {
			orgIdleAnimations.Add(a);
		}

		System.DateTime dt = System.DateTime.Now;

		// When the local month is 12 and the day is 24 to 31, the character list is replaced by
		// christmasCharacters.
		if (dt.Month == 12 && dt.Day >= 24 && dt.Day <= 31) {
			StartCharacters.characters = StartCharacters.christmasCharacters;
		}

		// charId is a field that LoadCharacter reads to find rigs friends_rig_low_1 to
		// friends_rig_low_3.
		for (charId = 1; charId <= NUM_CHARACTERS; charId++) {
			LoadCharacter();
		}
	}
	
	private void LoadCharacter () {
		currentChar = GameObject.Find("friends_rig_low_"+charId).transform;
		
		//Save random int
		if (secretButtonWasClicked == true) {
			randValue = StartCharacters.characters.Count-1;
		} else {
			// Integer Random.Range excludes its max, so any index from 0 to Count-1 can come out;
			// the list needs at least one entry per rig.
			randValue = Random.Range(0,StartCharacters.characters.Count);
		}
		character = StartCharacters.characters[randValue];
		// Removing the drawn entry keeps later rigs from getting the same character.
		StartCharacters.characters.RemoveAt(randValue);
		
		
		LoadTextures("Head");
		LoadTextures("Body");
		LoadTextures("ArmL");
		LoadTextures("ArmR");
		LoadTextures("LegL");
		LoadTextures("LegR");
		
		// Face parts are built after the textures, using the same character and rig.
		LoadFaceParts();

	}
	
	
	private void LoadFaceParts() {
		// partNames, partPos and partFlipX are read as parallel arrays with the same index i, so
		// each needs at least numParts entries.
		int max = character.numParts;
		for (int i = 0; i < max; i++) {
			string partName = character.partNames[i];
			Vector3 partPos = character.partPos[i];
			bool flipX = character.partFlipX[i];
			string path = "Prefabs/"+partName;
			GameObject newPart =  Instantiate(Resources.Load(path)) as GameObject;
			newPart.name = partName;
			// The prefab's rigidbody and collider are removed at once, before parenting and mesh
			// creation.
			Object.DestroyImmediate(newPart.rigidbody);
			Object.DestroyImmediate(newPart.collider);
			// 3000 is Unity's transparent render queue, so these parts draw after opaque geometry.
			newPart.renderer.material.renderQueue = 3000;
			newPart.GetComponent<FaceStampPaint>().flipX = flipX;
			newPart.GetComponent<FaceStampPaint>().maxMaxQuads = 90f;
			newPart.GetComponent<FaceStampPaint>().minMaxQuads = 36f;
			// Setup runs after the quad limits are set. CreateMesh runs only after the camera,
			// parent, position, collider, layer, scale and offset are all assigned.
			newPart.GetComponent<FaceStampPaint>().Setup();
			newPart.GetComponent<FaceStampPaint>().selectedCamera = Camera.main;
			newPart.transform.parent = currentChar.FindChild("RIG/BIND/spine1_JNT/spine2_JNT/spine3_JNT/head_JNT");
			newPart.transform.localPosition = partPos;	
			newPart.GetComponent<FaceStampPaint>().currentCollider = currentChar.FindChild("GEO/LOW/Head_LOW").collider;
			newPart.GetComponent<FaceStampPaint>().currentLayer = currentChar.FindChild("GEO/LOW/Head_LOW").gameObject.layer;
			// This scales each fresh instance's decal size by 0.8; for example, 1.0 becomes 0.8.
			newPart.GetComponent<FaceStampPaint>().decalScale *= faceStampScale;
			newPart.GetComponent<FaceStampPaint>().meshOffset = 0.001f;
			newPart.GetComponent<FaceStampPaint>().CreateMesh();
		}
	}
	
	private void LoadTextures(string part) {
		// The renderer path is built from the part name; for example, Head gives GEO/LOW/Head_LOW.
		partRenderer = currentChar.FindChild("GEO/LOW/"+part+"_LOW").renderer;
		
		// For example, id 2 and Body load Textures/Characters/Char2_Body_paint into _MainTex and
		// Char2_Body_stamps into _Current.
		var texture = Resources.Load("Textures/Characters/Char"+character.id+"_"+part+"_paint") as Texture2D;
		partRenderer.material.SetTexture("_MainTex", texture);
		
		texture = Resources.Load("Textures/Characters/Char"+character.id+"_"+part+"_stamps") as Texture2D;
		partRenderer.material.SetTexture("_Current", texture);
	}
	
	private void UnloadTextures(string part) {
		partRenderer = currentChar.FindChild("GEO/LOW/"+part+"_LOW").renderer;
		
		partRenderer.material.SetTexture("_MainTex", null);
		
		partRenderer.material.SetTexture("_Current", null);

		// Runs after both texture slots are cleared, once per part, so six times per rig.
		Resources.UnloadUnusedAssets();
	}
	
	private void UnloadFaceParts(string theTag) {
		
		// Every object in the scene with this tag is destroyed, across all three rigs at once.
		GameObject[] gos = GameObject.FindGameObjectsWithTag(theTag);
		
		foreach (GameObject go in gos)
		{
			Object.DestroyImmediate(go);
		}

	}
	
	
	/// <summary>
	/// The flag makes every LoadCharacter call in this reload take the last list entry.
	/// </summary>
	void HiddenButtonClicked() {
		secretButtonWasClicked = true;
		
		UnloadFaceParts("Eye");
		UnloadFaceParts("Mouth");
		UnloadFaceParts("Nose");
		UnloadFaceParts("Eyebrow");

		for (charId = 1; charId <= NUM_CHARACTERS; charId++) {
			
			// An empty list is refilled by calling Awake on the main camera's StartCharacters
			// before this rig is drawn.
			if (StartCharacters.characters.Count <= 0) {
				Camera.main.GetComponent<StartCharacters>().Awake();
			}

			currentChar = GameObject.Find("friends_rig_low_"+charId).transform;

			UnloadTextures("Head");
			UnloadTextures("Body");
			UnloadTextures("ArmL");
			UnloadTextures("ArmR");
			UnloadTextures("LegL");
			UnloadTextures("LegR");
			
			LoadCharacter();
		}
		// Resetting the flag returns later draws to random picks.
		secretButtonWasClicked = false;
	}
}
