// Stand-in for 2D Toolkit's tk2dSprite and its sprite definitions (headless: the data, no mesh).
using UnityEngine;

public class tk2dSpriteDefinition {
	public string name;
	/// Corners in the texture, 0..1: bottom-left, bottom-right, top-left, top-right.
	public Vector2[] uvs;
	/// The drawn (trimmed) part, in local units.
	public Bounds bounds;
	/// The whole sprite with its trimmed-away margin, in local units.
	public Bounds untrimmedBounds;
}

public class tk2dSprite : MonoBehaviour {
	/// The sprites this sprite can show (its collection); the prefab sets them.
	public tk2dSpriteDefinition[] spriteDefinitions;
	/// Size of the collection's texture in pixels.
	public Vector2 textureSize;
	public int spriteId;

	tk2dSpriteDefinition CurrentDef { get { return spriteDefinitions[spriteId]; } }

	public Vector2[] GetSpriteUVs() { return CurrentDef.uvs; }
	public Bounds GetBounds() { return CurrentDef.bounds; }
	public Bounds GetUntrimmedBounds() { return CurrentDef.untrimmedBounds; }
	public Vector2 GetTextureSize() { return textureSize; }

	/// The trimmed bounds of all the sprites together: room for any of them.
	public Bounds GetMaxTrimmedBounds() {
		Bounds b = spriteDefinitions[0].bounds;
		foreach (tk2dSpriteDefinition d in spriteDefinitions) b.Encapsulate(d.bounds);
		return b;
	}
}
