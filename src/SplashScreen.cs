using UnityEngine;

/// <summary>
/// Fades the screen out for about a second, then loads levelToLoad.
/// </summary>
public class SplashScreen : MonoBehaviour
{
	public string levelToLoad;
	public float fadeTime=1.0f;
	float FadeStart=-1;
	
	/// <summary>
	/// A fade already running is not restarted, so callers may ask for it every frame.
	/// </summary>
	public void StartFade()
	{
		if (FadeStart<0)
			FadeStart=Time.fixedTime;
	}
	
	void Update ()
	{
		if (FadeStart>=0 && Time.fixedTime-FadeStart>=fadeTime)
		{
			FadeStart=-1;
			Application.LoadLevel(levelToLoad);
		}
	}
}
