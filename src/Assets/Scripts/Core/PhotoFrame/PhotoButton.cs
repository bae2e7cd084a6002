/*
 * Drives the photo button. A click shows the photo frame, disables the button's collider and
 * starts the frame's flash. ActuallyTakeScreenshot copies the screenshot camera's render texture,
 * stamps the logo on it and puts it on the frame's plane. AnimatePhotoFrame then runs the move-in,
 * saves the image if snapshot saving is enabled, and waits for PhotoFrame.isDone before
 * re-enabling the button.
 */
using UnityEngine;
using System.Collections;

public class PhotoButton : MonoBehaviour
{
	private Color[] logoColors;
	private int logoWidth;
	private int logoHeight;
	private PhotoFrame frame;
	private GameObject photoFrame;
	public bool isTakingScreenshot = false;
	private Texture2D screenshotTexture;
	private float disableTime = 0;
	
	// Use this for initialization
	void Start()
	{
		// Only the logo's pixels and size are kept, for blending later.
		Texture2D logo = (Texture2D)Instantiate(Resources.Load("Textures/ScreenshotLogotype", typeof(Texture2D)));
		logoWidth = logo.width;
		logoHeight = logo.height;
		logoColors = logo.GetPixels();
		
		photoFrame = GameObject.Find("Photo");
		
		// The frame starts hidden and is shown on each click.
		photoFrame.SetActive(false);
	}
	
	public void Clicked()
	{
		// Clicks are ignored during the countdown set by DisableTemporarily.
		if(disableTime > 0)
		{
			return;
		}

		photoFrame.SetActive(true);
		
		gameObject.GetComponent<BoxCollider>().enabled = false;
		TakeScreenshot();
	}
	
	public void DisableTemporarily()
	{
		disableTime = 2.5f;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		
		// Restarts the countdown. This also stops an AnimatePhotoFrame coroutine running on this
		// component.
		StopAllCoroutines();
		StartCoroutine(WaitForEnable());
	}

	private IEnumerator WaitForEnable()
	{
		while(disableTime > 0)
		{
			disableTime -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	private void TakeScreenshot()
	{
		
		// Moves the frame far away in local space before the flash.
		photoFrame.transform.localPosition = new Vector3(0, -1000f, -500f);
		frame = photoFrame.GetComponent<PhotoFrame>();
		
		frame.Flash();
		
		isTakingScreenshot = true;

	}
	
	public void ActuallyTakeScreenshot()
	{
		ScreenShotCamera screenshotCamera = GameObject.Find("ScreenShotCamera").GetComponent<ScreenShotCamera>();
		RenderTexture rt = screenshotCamera.ReturnScreenshot();
		
		Destroy(screenshotTexture);
		screenshotTexture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);

		RenderTexture.active = rt;
		screenshotTexture.ReadPixels(new Rect(0, 0, rt.width, rt.height),0,0);	
		RenderTexture.active = null;
		
		
		// Places the logo 28 pixels from the right edge and 20 above the bottom, since texture
		// pixel coordinates start at the bottom left.
		int x = screenshotTexture.width - logoWidth - 28;
		int y = 20;
		
		for (int x0 = 0; x0 < logoWidth; x0++)
		{
			for (int y0 = 0; y0 < logoHeight; y0++)
			{
				Color logoColor = logoColors[y0 * logoWidth + x0];
				Color bgColor = screenshotTexture.GetPixel(x+x0, y+y0);
				
				// Standard alpha blend. Example: a logo alpha of 0.25 gives 25% logo color and 75%
				// screenshot color.
				screenshotTexture.SetPixel(x+x0, y+y0, ((logoColor * logoColor.a) + (bgColor * (1 - logoColor.a))));
			}
		}
		
		screenshotTexture.Apply();
		
		if (frame.photoPlane.renderer.material.mainTexture != null)
		{
			Destroy(frame.photoPlane.renderer.material.mainTexture);
		}
		
		frame.photoPlane.renderer.material.mainTexture = screenshotTexture;

		Destroy(rt);
		

	}
	

	
	public void StartAnimatingPhotoFrame()
	{
		StartCoroutine(AnimatePhotoFrame());
	}
	
	private IEnumerator AnimatePhotoFrame()
	{
		
		//SET UP MOVE IN
		yield return new WaitForSeconds(0.01f);
		frame.Animate();
		
		while (frame.moveIn.enabled == true)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Saving is on unless the preference is set to 0 or less.
		int saveScreenshot = PlayerPrefs.GetInt("save_snapshots_enabled", 1);
		if (saveScreenshot > 0)
		{
			SaveToAlbum();
		}
		
		//TOUCH TO TAKE A PICTURE	
		frame.EnablePress();
		// Waits on a static flag of PhotoFrame, which ends the session.
		while (PhotoFrame.isDone == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		frame = null;
		gameObject.GetComponent<BoxCollider>().enabled = true;
		isTakingScreenshot = false;
		
		Resources.UnloadUnusedAssets();
	}
	
	public void SaveToAlbum()
	{
		Screenshot.SaveScreenshot(screenshotTexture);
	}
}
