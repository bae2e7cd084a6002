/*
 * Forwards touch gestures from a face-part menu icon to a FaceStampPaint that it spawns from
 * Resources on a long press or drag start. The stamp is kept in faceStamp until GestureEnded.
 * After that, drags, pinches and twists do nothing until another stamp is spawned. A tap only
 * bounces the icon.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;

public class FaceStampDrag : MonoBehaviour
{
	private FaceStampPaint faceStamp;
	private UserInteraction userInteraction;
	private List<string> faceStampsToFlip;
	
	public void Awake()
	{
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		// These are the icon names that HideIconInMenu mirrors horizontally and that Tap may leave
		// at an x scale of -1.
		faceStampsToFlip = new List<string>(new string[]{"Eye_3","Eye_5","Eye_6","Eye_7","Eye_8","Eye_9","Eye_10",
			"Eyebrow_1","Eyebrow_2","Eyebrow_3","Eyebrow_4","Eyebrow_5","Eyebrow_6","Eyebrow_7","Eyebrow_8","Eyebrow_9",
			"Eyebrow_10","Eyebrow_11","Eyebrow_12"});
	}

	public void Drag(TFDragEvent touchEvent)
	{
		if(faceStamp != null)
		{
			faceStamp.Drag(touchEvent);
		}
	}
	
	public void Pinch(TFPinchEvent touchEvent)
	{
		if(faceStamp != null)
		{
			faceStamp.Pinch(touchEvent);
		}
	}
	
	public void Twist(TFTwistEvent touchEvent)
	{
		if(faceStamp != null)
		{
			faceStamp.Twist( touchEvent);
		}
	}
	
	public void LongPress(TFLongPressEvent touchEvent)
	{
		// This can leave faceStamp null when the face-part limit is reached, in which case the
		// stamp calls below are skipped.
		SelectedStampWithName(touchEvent.item.name);

		if(faceStamp != null)
		{
			HideIconInMenu();
			faceStamp.LongPress(touchEvent);
		}
	}
	
	public void DragStarted(TFDragEvent touchEvent)
	{
		SelectedStampWithName(touchEvent.item.name);
		
		if(faceStamp != null)
		{
			HideIconInMenu();
			faceStamp.DragStarted(touchEvent.gesture.Position);
		}
	}
	
	public void GestureEnded()
	{
		if(faceStamp != null)
		{
			faceStamp.GestureEnded();
		}
		
		// The reference is cleared so that later gestures are ignored until a new stamp is
		// selected.
		faceStamp = null;
		Resources.UnloadUnusedAssets();
	}
	
	public void DragEnded()
	{
		if(faceStamp != null)
		{
			faceStamp.DragEnded();
		}
	}
	
	private void SelectedStampWithName(string name)
	{
		//Check max
		if(userInteraction.CheckMaxFaceparts(name))
		{
			faceStamp = null;
			return;
		}
		
		//Select and instantiate stamp
		string prefabName = "Prefabs/" + name;
		// The prefab path is "Prefabs/" plus the icon name, so each icon name must match a prefab
		// name.
		GameObject selectedStamp = Instantiate(Resources.Load(prefabName)) as GameObject;
		selectedStamp.name = name;
		faceStamp = selectedStamp.GetComponent<FaceStampPaint>();
		Camera.main.audio.PlayOneShot(userInteraction.facepartTakeClip);
		faceStamp.Setup();
		
		// The stamp is flipped when this icon has already been mirrored to an x scale of -1.
		if(gameObject.transform.localScale.x == -1)
			faceStamp.ShouldFlipX(true);
		else
			faceStamp.ShouldFlipX(false);
		
		//Change scale and animate
		Vector3 cacheScale = faceStamp.gameObject.transform.localScale;
		// The stamp starts at 70% of its prefab scale in x and y, then grows back to full size
		// over 0.15 seconds.
		faceStamp.gameObject.transform.localScale = new Vector3(0.7f*cacheScale.x,0.7f*cacheScale.y,cacheScale.z);
		Sequence mySeq = new Sequence(new SequenceParms());
		mySeq.Append(HOTween.To(faceStamp.gameObject.transform,0.15f,new TweenParms().Prop("localScale", cacheScale, false).Ease(EaseType.EaseInOutSine)));
		mySeq.Play();
	}
	
	public void Tap(TFTapEvent touchEvent)
	{
		Sequence mySeq = new Sequence(new SequenceParms());
			
		Vector3 cacheScale = new Vector3(1,1,1);
		// The tapped item bounces to 1.3 times its size and back. A listed icon with a positive x
		// scale ends at x = -1, so the tap also mirrors it.
		if(touchEvent.item.transform.localScale.x > 0 && faceStampsToFlip.Contains(gameObject.name))
			cacheScale = new Vector3(-1,1,1);
		Camera.main.audio.PlayOneShot(userInteraction.stickerJump);
		mySeq.Append(HOTween.To(touchEvent.item.transform, 0.15f, new TweenParms().Prop("localScale", new Vector3(1.3f* cacheScale.x ,1.3f,1.3f), false).Ease(EaseType.Linear)));
		mySeq.Append(HOTween.To(touchEvent.item.transform, 0.15f, new TweenParms().Prop("localScale", cacheScale, false).Ease(EaseType.Linear)));

		mySeq.Play();
	}
	
	private void HideIconInMenu()
	{
		// Hides the icon's background sprite once a stamp has been taken from it.
		gameObject.transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.0f;
		
		if(faceStampsToFlip.Contains(gameObject.name))
		{
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x*-1,1,1);
		}
	}
}
