/*
 * Fades this object's white material over about one second. Start fades it out and then disables
 * the renderer. FadeToWhite fades it back in and, when music is enabled in PlayerPrefs, lowers the
 * music volume as alpha rises.
 */
using UnityEngine;
using Holoville.HOTween;

public class FadeIn : MonoBehaviour 
{
	private float alpha = 1;
	private bool shouldFadeOut = false;
	private bool shouldFadeIn = false;
	private AudioSource musicSource;

	// Use this for initialization
	void Start () 
	{
		musicSource = GameObject.Find("Music").audio;
		FadeOutFromWhite();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(shouldFadeOut)
		{
			if(alpha > 0f)
			{
				alpha -= Time.deltaTime * 1f;
				renderer.material.SetColor("_Color", new Color(1,1,1,alpha));
			}
			else
			{
				renderer.material.SetColor("_Color", new Color(1,1,1,0));
				shouldFadeOut = false;
				renderer.enabled = false;
			}
		}
		else if(shouldFadeIn)
		{
			if(alpha < 1f)
			{
				alpha += Time.deltaTime * 1f;
				renderer.material.SetColor("_Color", new Color(1,1,1,alpha));
				if(PlayerPrefs.GetInt("music_enabled",1) == 1)
				{
					// The music volume is the inverse of the fade; for example, alpha 0.25 gives a
					// volume of 0.75.
					musicSource.volume = 1 - alpha;
				}
			}
			else
			{
				renderer.material.SetColor("_Color", new Color(1,1,1,1));
				shouldFadeOut = false;
			}
		}
	}
	
	public void FadeToWhite()
	{
		renderer.enabled = true;
		shouldFadeIn = true;
		shouldFadeOut = false;
		alpha = 0;
	}

	public void FadeOutFromWhite()
	{
		renderer.enabled = true;
		shouldFadeIn = false;
		shouldFadeOut = true;
		alpha = 1;
	}
}
