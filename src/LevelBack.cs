using UnityEngine;

/// <summary>
/// Back button on the level select; returns to the map select screen.
/// </summary>
public class LevelBack : MonoBehaviour
{
	private SplashScreen sps;

	private Sound sd;

	private void Start()
	{
		GameObject gameObject = GameObject.Find("RecvClick");
		RecvTouch recvTouch = gameObject.GetComponent(typeof(RecvTouch)) as RecvTouch;
		recvTouch.JointMes += this.JointMessage;
		gameObject = GameObject.Find("Main Camera");
		this.sps = (gameObject.GetComponent(typeof(SplashScreen)) as SplashScreen);
		gameObject = GameObject.Find("ManSound");
		this.sd = (gameObject.GetComponent(typeof(Sound)) as Sound);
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
		// Message 100 is handled as the release on this button; message 1 is the held state.
		if (src == base.gameObject && Mesid == 100)
		{
			exSprite exSprite = src.GetComponent(typeof(exSprite)) as exSprite;
			exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("ms_btn_back_down"), false);
			Application.LoadLevel("biglevel");
			return;
		}
		if (Mesid == 1)
		{
			if (src == base.gameObject)
			{
				exSprite exSprite2 = base.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName = exSprite2.atlas.GetIndexByName("ms_btn_back_down");
				// Sound plays only when the sprite first changes to down, not every held frame.
				if (exSprite2.index != indexByName)
				{
					this.sd.PlaySource("button", false, 1);
					exSprite2.SetSprite(exSprite2.atlas, indexByName, false);
					return;
				}
			}
			else
			{
				// While the press is elsewhere, the button is set back to its up sprite.
				exSprite exSprite3 = base.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName2 = exSprite3.atlas.GetIndexByName("ms_btn_back_up");
				if (exSprite3.index != indexByName2)
				{
					exSprite3.SetSprite(exSprite3.atlas, indexByName2, false);
				}
			}
		}
	}
}
