// The figure's model as the Unity model held it: root with its Animation, the joint chain RIG/BIND/spine1..3_JNT/head_JNT and the skinned part meshes under GEO/LOW.
using UnityEngine;

namespace Player {
	/// <summary>
	/// Builds the skinned figure used by the menu and the edit scene. The arrays in here are
	/// index-aligned with Parts, so reordering one means reordering all of them.
	/// </summary>
	public static class Figure {
		/// Every clip the scripts play on the figure: Animation3D's anim3D names, the rotation and freeze poses.
		public static readonly string[] ClipNames = {
			"CharacterIdle1Looking", "CharacterIdle2Scratch", "CharacterIdle3Breathing1", "CharacterIdle4LegScratch", "CharacterIdle5Giggle",
			"CharacterIdle6WaveRHand", "CharacterIdle7Laugh1", "CharacterIdle8Breathing2", "CharacterIdle9Sneeze1", "CharacterIdle10Singing1",
			"CharacterIdle11Dangle1", "CharacterIdle12Looking2", "CharacterIdle13Looking3", "CharacterIdle14Tiger", "CharacterIdle15Boxing",
			"Intro4_Falling", "Intro5_Falling", "Intro_BowHandLap", "Intro_BowHandSide", "Intro_Namaste", "Intro_Pointing1", "Intro_Pointing2", "Intro_Pointing3",
			"Intro_StretchArms", "Intro_StretchBody", "Intro_StretchLegs", "Intro_WaveFinger", "Intro_WaveHand",
			"Ending_DoubleHandWave", "Ending_GrumpyHand", "Ending_Hand", "Ending_HandWave", "Ending_SadWave", "Ending_Salute",
			"PoseHeadStart", "PoseHeadStop", "PoseHeadLoop", "PoseHeadLoop2", "PoseHeadLoop3", "PoseHeadLoop4", "PoseHeadLoop5", "PoseHeadLoop6",
			"PoseHeadReaction", "PoseHeadReaction2", "PoseHeadFreeze",
			"PoseChestStart", "PoseChestStop", "PoseChestLoop", "PoseChestLoop2", "PoseChestReaction", "PoseChestReaction2", "PoseChestFreeze",
			"PoseLeftArmStart", "PoseLeftArmStop", "PoseLeftArmLoop", "PoseLeftArmLoop2", "PoseLeftArmLoop3", "PoseLeftArmLoop4",
			"PoseLeftArmReaction", "PoseLeftArmReaction2", "PoseLeftArmFreeze",
			"PoseRightArmStart", "PoseRightArmStop", "PoseRightArmLoop", "PoseRightArmLoop2", "PoseRightArmLoop3", "PoseRightArmLoop4",
			"PoseRightArmReaction", "PoseRightArmReaction2", "PoseRightArmFreeze",
			"PoseLegsStart", "PoseLegsStop", "PoseLegsLoop", "PoseLegsLoop2", "PoseLegsLoop3", "PoseLegsReaction", "PoseLegsFreeze",
			"PoseRightLegReaction", "PoseReactionApplause", "PoseArmsReaction1", "PoseLeftLegReaction", "PoseReactionRunDMC",
			"RotateReactionBig1", "RotateReactionBig2", "RotateReactionSmall1", "RotateReactionSmall2", "RotateReactionSmall3", "Standby",
			"Rotate1Start", "Rotate1Loop", "Rotate2Start", "Rotate2Loop", "Rotate3Start", "Rotate3Loop"
		};

		public static readonly string[] Parts = { "Head", "Body", "ArmL", "ArmR", "LegL", "LegR" };
		/// <summary>
		/// Layer per part, by index: Head 11, Body 10, ArmL 8, ArmR 9, LegL 12, LegR 13.
		/// </summary>
		public static readonly int[] PartLayers = { 11, 10, 8, 9, 12, 13 };

		/// Builds the figure under parent (null: at the root). It faces its own +z (the face parts sit at z ~0.06 in head_JNT space) with its feet at y 0
		/// and head_JNT at y 0.32: turn its parent 180 degrees about y to face a camera looking along +z. Part meshes are named "<Part>_LOW" when rootName
		/// holds "low" (the start menu's friends_rig_low_N), else "<Part>" (EditCharacter, AnimationMaker), tagged BodyPart, on layers 8-13.
		public static GameObject Build(string rootName, GameObject parent) {
			GameObject root = Scenes.Make(rootName, parent);
			Animation anim = root.AddComponent<Animation>();
			// Nothing plays on its own. clip is only the default that a bare Play() would start.
			anim.playAutomatically = false;
			// Each clip is stored under its own name, which is the key the anim3D strings in
			// Animation3D look up.
			foreach (string n in ClipNames) anim.AddClip(Assets.AnimClip(n), n);
			anim.clip = anim.GetClip("CharacterIdle3Breathing1");

			GameObject bind = Scenes.Make("BIND", Scenes.Make("RIG", root));
			// The joint heights add up: 0.13 + 0.05 + 0.06 + 0.08 puts head_JNT at y 0.32.
			GameObject spine1 = Scenes.Make("spine1_JNT", bind, new Vector3(0f, 0.13f, 0f));
			GameObject spine2 = Scenes.Make("spine2_JNT", spine1, new Vector3(0f, 0.05f, 0f));
			GameObject spine3 = Scenes.Make("spine3_JNT", spine2, new Vector3(0f, 0.06f, 0f));
			GameObject head = Scenes.Make("head_JNT", spine3, new Vector3(0f, 0.08f, 0f));
			// Root bone per part, in Parts order: the head joint for Head, spine2 for Body, spine3
			// for both arms and spine1 for both legs.
			GameObject[] bones = { head, spine2, spine3, spine3, spine1, spine1 };
			// Centre and size of each part's box in the figure's space (its left is -x).
			Vector3[] centres = { new Vector3(0f, 0.355f, 0f), new Vector3(0f, 0.19f, 0f), new Vector3(-0.1f, 0.19f, 0f), new Vector3(0.1f, 0.19f, 0f), new Vector3(-0.035f, 0.07f, 0f), new Vector3(0.035f, 0.07f, 0f) };
			Vector3[] sizes = { new Vector3(0.17f, 0.15f, 0.12f), new Vector3(0.14f, 0.14f, 0.1f), new Vector3(0.05f, 0.12f, 0.05f), new Vector3(0.05f, 0.12f, 0.05f), new Vector3(0.05f, 0.1f, 0.05f), new Vector3(0.05f, 0.1f, 0.05f) };

			// "friends_rig_low_2" gives true and "friends_rig" gives false. EditCharacter finds
			// the parts by their bare names, so it depends on the false case.
			bool low = rootName.ToLower().Contains("low");
			GameObject geo = Scenes.Make("LOW", Scenes.Make("GEO", root));
			for (int i = 0; i < Parts.Length; i++) {
				GameObject part = Scenes.Make(Parts[i] + (low ? "_LOW" : ""), geo, Vector3.zero, PartLayers[i], "BodyPart");
				Mesh mesh = Assets.BoxMesh(centres[i], sizes[i]);
				// The mesh keeps the "_LOW" name whichever name the GameObject got.
				mesh.name = Parts[i] + "_LOW";
				SkinnedMeshRenderer r = part.AddComponent<SkinnedMeshRenderer>();
				r.sharedMesh = mesh;
				r.rootBone = bones[i].transform;
				// Each part gets a new material, so a texture set on one part leaves the others
				// alone.
				Material m = new Material(Shader.Find("Custom/CharacterShader")) { name = "Character_" + Parts[i] };
				// Relies on Head and Body being the first two Parts: they get 512 textures and the
				// limbs get 256.
				int size = i < 2 ? 512 : 256;
				m.SetTexture("_MainTex", Assets.Tex(size, size, Color.white));
				r.sharedMaterial = m;
				part.AddComponent<MeshCollider>().sharedMesh = mesh;
			}
			return root;
		}
	}
}
