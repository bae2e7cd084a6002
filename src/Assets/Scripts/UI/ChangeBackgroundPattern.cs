/*
 * Shows one of 21 box pattern textures, loaded from Resources by index, and matches the dish light
 * colour and the box's outside colour to it. Start finds the box's boxInside material and the
 * cylinder's first material, then shows a random pattern at once. SwitchToNextBoxTexture instead
 * moves the box to a scrolling transition shader and disables the pattern button. Update then
 * moves the dish colour toward the new colorForTexture entry and advances _Scroll until it reaches
 * 0.2. At that point it restores the regular shader, unloads the old texture and re-enables the
 * button.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeBackgroundPattern : MonoBehaviour {

	/// <summary>
	/// Indices not yet drawn by SwitchToRandomBoxTexture; patterns repeat only after the pool has
	/// been refilled.
	/// </summary>
	private List<int> randomBoxTextures = new List<int>();
	/// <summary>
	/// Needs an entry for every index below numBoxTextures, because both the colour animation and
	/// the instant switch index it directly.
	/// </summary>
	private Dictionary<int, Color32> colorForTexture = new Dictionary<int, Color32>() {
		{0, new Color32(49, 42, 43, 255)},
		{1, new Color32(232, 85, 84, 255)},
		{2, new Color32(23, 134, 105, 255)},
		{3, new Color32(50, 53, 58, 255)},
		{4, new Color32(146, 150, 58, 255)},
		{5, new Color32(222, 159, 0, 255)},
		{6, new Color32(209, 50, 2, 255)},
		{7, new Color32(126, 160, 46, 255)},
		{8, new Color32(254, 169, 0, 255)},
		{9, new Color32(44, 151, 141, 255)},
		{10, new Color32(230, 141, 0, 255)},
		{11, new Color32(37, 133, 107, 255)},
		{12, new Color32(218, 39, 56, 255)},
		{13, new Color32(37, 135, 110, 255)},
		{14, new Color32(28, 111, 70, 255)},
		{15, new Color32(165, 0, 18, 255)},
		{16, new Color32(168, 186, 115, 255)},
		{17, new Color32(30, 60, 153, 255)},
		{18, new Color32(240, 201, 54, 255)},
		{19, new Color32(232, 75, 52, 255)},
		{20, new Color32(45, 61, 111, 255)}
	};
	private Dictionary<int, Color32> outsideColorForTexture = new Dictionary<int, Color32>() {
		{0, new Color32(240, 136, 0, 255)},
		{1, new Color32(248, 112, 109, 255)},
		{2, new Color32(225, 181, 5, 255)},
		{3, new Color32(197, 208, 144, 255)},
		{4, new Color32(164, 170, 67, 255)},
		{5, new Color32(255, 200, 30, 255)},
		{6, new Color32(244, 163, 105, 255)},
		{7, new Color32(134, 171, 44, 255)},
		{8, new Color32(94, 189, 198, 255)},
		{9, new Color32(254, 92, 70, 255)},
		{10, new Color32(255, 103, 29, 255)},
		{11, new Color32(255, 171, 173, 255)},
		{12, new Color32(247, 65, 80, 255)},
		{13, new Color32(59, 192, 147, 255)},
		{14, new Color32(205, 127, 50, 255)},
		{15, new Color32(18, 18, 18, 255)},
		{16, new Color32(255, 150, 0, 255)},
		{17, new Color32(79, 171, 198, 255)},
		{18, new Color32(127, 220, 210, 255)},
		{19, new Color32(94, 189, 198, 255)},
		{20, new Color32(255, 108, 107, 255)}
	};
	/// <summary>
	/// Must match the number of Pattern_N textures and the entries in both colour dictionaries.
	/// </summary>
	private int numBoxTextures = 21;
	private Texture2D oldPattern = null;
	private Texture2D newPattern = null;
	private Material boxMaterial;
	private Material dishMaterial;
	private int currentBoxPattern = 0;
	/// <summary>
	/// Update animates only while this differs from currentBoxPattern; Start makes the two equal
	/// through its instant switch.
	/// </summary>
	private int animateToBoxPattern = -1;
	/// <summary>
	/// Dish channels are kept as floats between frames, so steps of less than one per frame are not
	/// lost to byte rounding.
	/// </summary>
	private float prevR;
	private float prevG;
	private float prevB;
	private GameObject button;
	private Shader regularShader;
	private Shader transitionShader;

	private AnimateBox animateBox;

	// Use this for initialization
	void Start () {
		animateBox = GameObject.Find("root_box").GetComponent<AnimateBox>();
		regularShader = Shader.Find("Custom/BoxShader");
		transitionShader = Shader.Find("Custom/BoxScrollShader");
		
		button = GameObject.Find("Button_Pattern");

		// If several materials contain boxInside in their name, the last one wins.
		Material[] mats = GameObject.Find("box").renderer.materials;
		boxMaterial = null;
		foreach (Material mat in mats) {
			if (mat.name.Contains("boxInside")) {
				boxMaterial = mat;
			}
		}
		
		if (boxMaterial == null) {
			Debug.Log("ERROR!! Couldn't find boxInside material on box");
		}

		if (GameObject.Find("cylinder") != null) {
			mats = GameObject.Find("cylinder").renderer.materials;
			dishMaterial = mats[0];
		
			if (dishMaterial == null) {
				Debug.Log("ERROR!! Couldn't find dish material");
			}	
		}

		randomBoxTextures = new List<int>();
		ResetPatternList();

		SwitchToRandomBoxTexture();
	}
	
	// Update is called once per frame
	void Update () {
		if (animateToBoxPattern != currentBoxPattern) {
			Color32 fromColor = colorForTexture[currentBoxPattern];
			Color32 toColor = colorForTexture[animateToBoxPattern];

			// Frame time as a fraction of 0.7 seconds, the length of the scroll transition.
			float tempTime = Time.deltaTime/0.7f;

			float nextR = prevR;
			if ((byte)nextR != toColor.r) {
				// Each frame moves the channel by twice tempTime times the full difference. For
				// red from pattern 0 to 1 (49 to 232) at 60 fps, that is 183 × 2 × 0.0167 / 0.7 ≈
				// 8.7 per frame, so the colour arrives in about 0.35 seconds.
				nextR = prevR + ((toColor.r - fromColor.r) * (tempTime * 2));
			}

			float nextG = prevG;
			if ((byte)nextG != toColor.g) {
				nextG = prevG + ((toColor.g - fromColor.g) * (tempTime * 2));
			}

			float nextB = prevB;
			if ((byte)nextB != toColor.b) {
				nextB = prevB + ((toColor.b - fromColor.b) * (tempTime * 2));
			}
			
			// Color mess is here
			if (toColor.r - fromColor.r >= 0) {
				if (nextR > toColor.r) {
					nextR = toColor.r;
				}
			} else if (toColor.r - fromColor.r < 0) {
				if (nextR < toColor.r) {
					nextR = toColor.r;
				}
			} 
			if (toColor.g - fromColor.g >= 0) {
				if (nextG > toColor.g) {
					nextG = toColor.g;
				}
			} else if (toColor.g - fromColor.g < 0) {
				if (nextG < toColor.g) {
					nextG = toColor.g;
				}
			} 
			if (toColor.b - fromColor.b >= 0) {
				if (nextB > toColor.b) {
					nextB = toColor.b;
				}
			} else if (toColor.b - fromColor.b < 0) {
				if (nextB < toColor.b) {
					nextB = toColor.b;
				}
			} 
				
			Color32 nextColor = new Color32((byte)nextR, (byte)nextG, (byte)nextB, 255);

			prevR = nextR;
			prevG = nextG;
			prevB = nextB;

			if (dishMaterial != null) {
				dishMaterial.SetColor("_LightColor", nextColor);
			}
			
			// Animate the shader
			boxMaterial.SetFloat("_Scroll", boxMaterial.GetFloat("_Scroll") + (tempTime*0.5f));
			
			// When done
			if (boxMaterial.GetFloat("_Scroll") > 0.2f) {
				// Clamping to exactly 0.2 lets the equality test below detect the end of the
				// transition.
				boxMaterial.SetFloat("_Scroll", 0.2f);
			}
			
			if (boxMaterial.GetFloat("_Scroll") == 0.2f) {
				currentBoxPattern = animateToBoxPattern;
				// _Scroll is reset to its starting value for the next transition, and the new
				// texture moves into _MainTex for the regular shader.
				boxMaterial.SetFloat("_Scroll", -0.3f);
				boxMaterial.SetTexture("_MainTex", newPattern);
				boxMaterial.SetTexture("_SwitchTex", null);
				boxMaterial.shader = regularShader;
				Resources.UnloadAsset(oldPattern);
				EnableButton(true);
			}
		}
	}
	
	private void ResetPatternList() {
		randomBoxTextures.Clear();
		for (int i = 0; i < numBoxTextures; i++) {
			randomBoxTextures.Add(i);
		}
	}

	public void SwitchToRandomBoxTexture() {
		// Random.Range with ints excludes its upper bound, so any position in the pool can be
		// chosen.
		int randomIndex = Random.Range(0, randomBoxTextures.Count);
		int patternIndex = randomBoxTextures[randomIndex];
		randomBoxTextures.RemoveAt(randomIndex);
		
		// The pool is refilled as soon as it empties, so the next call always has an index; the
		// one just shown can come up again.
		if (randomBoxTextures.Count == 0) {
			ResetPatternList();
		}
		
		SwitchToBoxTexture(patternIndex, false);
	}
	
	public void SwitchToNextBoxTexture() {
		EnableButton(false);
		// A manual step refills the random pool, so random draws start again from all patterns.
		ResetPatternList();
		int nextPattern = currentBoxPattern+1;
		// Wraps from the last pattern (20) back to 0.
		if (nextPattern >= numBoxTextures) {
			nextPattern = 0;
		}
		SwitchToBoxTexture(nextPattern, true);
		audio.Play();
	}

	private void SwitchToBoxTexture(int index, bool animate) {
		// Load new texture
		if (newPattern != null) {
			oldPattern = newPattern;
		}
		newPattern = Resources.Load("Textures/BoxPatterns/Pattern_" + index) as Texture2D;
		animateToBoxPattern = index;
		
		if (!animate) {
			currentBoxPattern = index;
			if (dishMaterial != null) {
				dishMaterial.SetColor("_LightColor", colorForTexture[currentBoxPattern]);
			}
			boxMaterial.SetTexture("_MainTex", newPattern);
			// The texture is not unloaded when the same pattern is loaded again, which would free
			// the texture now in use.
			if (newPattern != oldPattern) {
				Resources.UnloadAsset(oldPattern);
			}
		} else {
			// During a transition _MainTex keeps the old pattern and _SwitchTex holds the new one,
			// starting the scroll at -0.3.
			boxMaterial.shader = transitionShader;
			boxMaterial.SetTexture("_SwitchTex", newPattern);
			boxMaterial.SetFloat("_Scroll", -0.3f);
		}
		
		// The colour animation starts from the colour the dish shows now. After an instant switch
		// this already equals the target, so Update has nothing to move.
		if (dishMaterial != null) {
			prevR = ((Color32)dishMaterial.GetColor("_LightColor")).r;
			prevG = ((Color32)dishMaterial.GetColor("_LightColor")).g;
			prevB = ((Color32)dishMaterial.GetColor("_LightColor")).b;
		}
		// The outside colour goes to AnimateBox straight away, not when the transition ends.
		ChangeBoxOutsideColor(animateToBoxPattern);
	}
	
	private void EnableButton(bool show) {
		button.GetComponent<TFButtonMessage>().enabled = show;
	}
	
	private void ChangeBoxOutsideColor(int index) {
		animateBox.SetBoxOutsideColor(outsideColorForTexture[index]);
	}
}
