/*
 * Points the SplashScreen component at the "start" scene and begins its fade.
 */
using UnityEngine;

public class TestCama : MonoBehaviour
{
	void Start ()
	{
		SplashScreen ss=(SplashScreen)GetComponent(typeof(SplashScreen));
		ss.levelToLoad="start";
		ss.StartFade();
	}
  

	void Update ()
	{
		
	}
}
