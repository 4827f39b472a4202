using UnityEngine;

/// <summary>
/// Plays the game's sounds on the "ManSound" object, kept across scene loads: one AudioSource per
/// clip, found by the clip's name.
/// </summary>
public class Sound : MonoBehaviour
{
	ManageData gd;
	
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Start ()
	{
		GameObject gob=GameObject.Find("MapData");
		gd=(ManageData)gob.GetComponent(typeof(ManageData));
	}
	
	AudioSource GetSource(string name)
	{
		foreach (AudioSource au in GetComponents(typeof(AudioSource)))
		{
			if (au.clip.name==name)
				return au;
		}
		return null;
	}
	
	/// <summary>
	/// Type 2 is music and plays only while EnableMusic is 1; type 1 is an effect and plays only
	/// while EnableSound is 1.
	/// </summary>
	public void PlaySource(string name,bool loop,int type)
	{
		if ((type==2 && gd.EnableMusic!=1) || (type==1 && gd.EnableSound!=1))
			return;
		AudioSource au=GetSource(name);
		au.loop=loop;
		au.Play();
	}
	
	public bool isPlaying(string name)
	{
		return GetSource(name).isPlaying;
	}
	
	public void StopPlay(string name)
	{
		GetSource(name).Stop();
	}
}
