/*
 * Runs a back button: Start subscribes to RecvClick's JointMes and starts the looping "start"
 * music if it isn't already playing. Message 100 for this object loads biglevel, and message 1
 * highlights or resets the button.
 */
using UnityEngine;

public class LevelBack : MonoBehaviour
{
	private SplashScreen sps;

	private Sound sd;

	private void Start()
	{
		GameObject gob = GameObject.Find("RecvClick");
		RecvTouch recvTouch = gob.GetComponent(typeof(RecvTouch)) as RecvTouch;
		recvTouch.JointMes += this.JointMessage;
		gob = GameObject.Find("Main Camera");
		this.sps = (gob.GetComponent(typeof(SplashScreen)) as SplashScreen);
		gob = GameObject.Find("ManSound");
		this.sd = (gob.GetComponent(typeof(Sound)) as Sound);
		if (!this.sd.isPlaying("start"))
		{
			this.sd.PlaySource("start", true, 2);
		}
	}

	private void Update()
	{
	}

	public void JointMessage(GameObject src, int Mesid, Vector3 pos)
	{
		if (src == base.gameObject && Mesid == 100)
		{
			exSprite exSprite = src.GetComponent(typeof(exSprite)) as exSprite;
			exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("ms_btn_back_down"), false);
			Application.LoadLevel("biglevel");
			return;
		}
		// Message 1 on this object shows the down sprite and plays the button sound only when the
		// sprite actually changes; message 1 for any other object, null included, restores the up
		// sprite.
		if (Mesid == 1)
		{
			if (src == base.gameObject)
			{
				exSprite exSprite = base.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName = exSprite.atlas.GetIndexByName("ms_btn_back_down");
				if (exSprite.index != indexByName)
				{
					this.sd.PlaySource("button", false, 1);
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
					return;
				}
			}
			else
			{
				exSprite exSprite = base.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName = exSprite.atlas.GetIndexByName("ms_btn_back_up");
				if (exSprite.index != indexByName)
				{
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
				}
			}
		}
	}
}
