// Stand-in for 2D Toolkit's tk2dAnimatedSprite and tk2dSpriteAnimationClip (headless: frames switch the sprite id).
using UnityEngine;

public class tk2dSpriteAnimationClip {
	public enum WrapMode { Loop, Once }
	public string name;
	/// Sprite ids (into the sprite's spriteDefinitions), one per frame.
	public int[] frames;
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dAnimatedSprite : tk2dSprite {
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
	public AnimationCompleteDelegate animationCompleteDelegate;
	/// The named clips; the prefab sets them.
	public tk2dSpriteAnimationClip[] clips;
	public int clipId;

	tk2dSpriteAnimationClip currentClip;
	float clipTime;

	public tk2dSpriteAnimationClip CurrentClip { get { return currentClip; } }
	public bool Playing { get; private set; }

	public tk2dSpriteAnimationClip GetClipByName(string name) {
		if (clips != null) foreach (tk2dSpriteAnimationClip c in clips) if (c.name == name) return c;
		return null;
	}

	/// Plays the named clip from its first frame; a missing clip stops the sprite.
	public void Play(string name) {
		currentClip = GetClipByName(name);
		Playing = currentClip != null;
		if (!Playing) return;
		clipId = System.Array.IndexOf(clips, currentClip);
		clipTime = 0f;
		spriteId = currentClip.frames[0];
	}

	void Update() {
		if (!Playing) return;
		clipTime += Time.deltaTime;
		int n = currentClip.frames.Length, frame = (int)(clipTime * currentClip.fps);
		if (currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop) {
			spriteId = currentClip.frames[frame % n];
			return;
		}
		spriteId = currentClip.frames[Mathf.Min(frame, n - 1)];
		if (frame < n) return;
		Playing = false;
		if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
	}
}
