/*
 * Runs the intro scene: on load it asks the Android activity to show an ad at position 2 and keeps
 * the looping "start" music going, then handles two on-screen buttons. While the mouse is held, a
 * raycast runs every frame and keeps the pressed button highlighted; a release acts on the last
 * hit recorded while held. The first Next slides the background 600 units left (state 0 to 1).
 * Once the slide ends (state 2), a second Next, or Skip at any time, closes the ad and fades into
 * the first level of map 0.
 */
using System;
using UnityEngine;

public class Intro : MonoBehaviour
{
	private GameObject ManBg;

	private SplashScreen sps;

	private ManageData gd;

	private Sound sd;

	private IntPtr obj_Activity;

	private IntPtr cls_OurAppNameActivityClass;

	/// <summary>
	/// Intro progress: 0 waits for the first Next, 1 means the background is sliding, 2 means the
	/// slide is done and Next starts play.
	/// </summary>
	private int currentstate;

	/// <summary>
	/// Last raycast result, written by DealMouseDown and read by DealMouseUp; on the release frame
	/// GetMouseButton is already false, so DealMouseUp sees the hit from the last frame the button
	/// was held.
	/// </summary>
	private RaycastHit hitt = default(RaycastHit);

	private void Awake()
	{
		// The JNI calls that follow need the current thread attached to the Java VM.
		AndroidJNI.AttachCurrentThread();
		this.InitAndroidCall();
		this.CallAdDisplay(2);
	}

	private void Start()
	{
		this.ManBg = GameObject.Find("ManBg");
		this.sps = (base.GetComponent(typeof(SplashScreen)) as SplashScreen);
		GameObject gob = GameObject.Find("MapData");
		this.gd = (gob.GetComponent(typeof(ManageData)) as ManageData);
		gob = GameObject.Find("ManSound");
		this.sd = (gob.GetComponent(typeof(Sound)) as Sound);
		if (!this.sd.isPlaying("start"))
		{
			this.sd.PlaySource("start", true, 2);
		}
	}

	private void OnDestroy()
	{
		AndroidJNI.DeleteGlobalRef(this.obj_Activity);
		AndroidJNI.DeleteGlobalRef(this.cls_OurAppNameActivityClass);
	}

	private void InitAndroidCall()
	{
		IntPtr clsUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		IntPtr staticFieldID = AndroidJNI.GetStaticFieldID(clsUnityPlayer, "currentActivity", "Landroid/app/Activity;");
		// Global references outlive Awake for the later calls; OnDestroy deletes them.
		this.obj_Activity = AndroidJNI.NewGlobalRef(AndroidJNI.GetStaticObjectField(clsUnityPlayer, staticFieldID));
		this.cls_OurAppNameActivityClass = AndroidJNI.NewGlobalRef(AndroidJNI.FindClass("com/eltania/phisics/dino/Action_DinoActivity"));
	}

	/// <summary>
	/// Calls the activity's StartAd(int) with pos; nothing is called when the current activity is
	/// not an instance of the looked-up class.
	/// </summary>
	private void CallAdDisplay(int pos)
	{
		IntPtr methodID = AndroidJNI.GetMethodID(this.cls_OurAppNameActivityClass, "StartAd", "(I)V");
		if (AndroidJNI.IsInstanceOf(this.obj_Activity, this.cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[]
			{
				new jvalue
				{
					i = pos
				}
			};
			AndroidJNI.CallVoidMethod(this.obj_Activity, methodID, args);
		}
	}

	private void CallAdClose()
	{
		IntPtr methodID = AndroidJNI.GetMethodID(this.cls_OurAppNameActivityClass, "EndAd", "()V");
		if (AndroidJNI.IsInstanceOf(this.obj_Activity, this.cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(this.obj_Activity, methodID, args);
		}
	}

	private void Update()
	{
		if (Input.GetMouseButton(0))
		{
			this.DealMouseDown();
		}
		else if (Input.GetMouseButtonUp(0))
		{
			this.DealMouseUp();
		}
		// Moves ManBg left at 600 units per second; from x = 0 that is about 10 units per frame at
		// 60 fps and about one second in all. The last step can overshoot, so x is clamped to
		// exactly -600 before the state moves to 2.
		if (this.currentstate == 1)
		{
			if (this.ManBg.transform.position.x > -600f)
			{
				this.ManBg.transform.Translate(-Time.deltaTime * 600f, 0f, 0f);
				return;
			}
			this.ManBg.transform.position = new Vector3(-600f, this.ManBg.transform.position.y, this.ManBg.transform.position.z);
			this.currentstate = 2;
		}
	}

	private void DealMouseDown()
	{
		Ray ray = base.camera.ScreenPointToRay(Input.mousePosition);
		// Mask 256 is bit 8, so only colliders on layer 8 can be hit.
		Physics.Raycast(ray, out this.hitt, float.PositiveInfinity, 256);
		if (null != this.hitt.transform)
		{
			if (this.hitt.transform.gameObject.name == "ButtonNext")
			{
				exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName = exSprite.atlas.GetIndexByName("com_btn_next_down");
				// This runs every held frame, so the index check makes the sound and sprite change
				// happen only on the first one.
				if (exSprite.index != indexByName)
				{
					this.sd.PlaySource("button", false, 1);
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
				}
				GameObject gob = GameObject.Find("ButtonSkip");
				exSprite = (gob.GetComponent(typeof(exSprite)) as exSprite);
				indexByName = exSprite.atlas.GetIndexByName("com_btn_skip_up");
				if (exSprite.index != indexByName)
				{
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
					return;
				}
			}
			else if (this.hitt.transform.gameObject.name == "ButtonSkip")
			{
				exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
				int indexByName = exSprite.atlas.GetIndexByName("com_btn_skip_down");
				if (exSprite.index != indexByName)
				{
					this.sd.PlaySource("button", false, 1);
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
				}
				GameObject gob = GameObject.Find("ButtonNext");
				exSprite = (gob.GetComponent(typeof(exSprite)) as exSprite);
				indexByName = exSprite.atlas.GetIndexByName("com_btn_next_up");
				if (exSprite.index != indexByName)
				{
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
				}
			}
			return;
		}
		// Nothing hit: both buttons go back to their up sprites, so dragging off a button cancels
		// its highlight.
		GameObject button = GameObject.Find("ButtonNext");
		exSprite buttonSprite = button.GetComponent(typeof(exSprite)) as exSprite;
		int upIndex = buttonSprite.atlas.GetIndexByName("com_btn_next_up");
		if (buttonSprite.index != upIndex)
		{
			buttonSprite.SetSprite(buttonSprite.atlas, upIndex, false);
		}
		button = GameObject.Find("ButtonSkip");
		buttonSprite = (button.GetComponent(typeof(exSprite)) as exSprite);
		upIndex = buttonSprite.atlas.GetIndexByName("com_btn_skip_up");
		if (buttonSprite.index != upIndex)
		{
			buttonSprite.SetSprite(buttonSprite.atlas, upIndex, false);
		}
	}

	private void DealMouseUp()
	{
		if (null != this.hitt.transform)
		{
			if (this.hitt.transform.gameObject.name == "ButtonNext")
			{
				// In state 0, Next only starts the slide; in state 1 a release on Next does
				// nothing.
				if (this.currentstate == 0)
				{
					exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
					int indexByName = exSprite.atlas.GetIndexByName("com_btn_next_up");
					exSprite.SetSprite(exSprite.atlas, indexByName, false);
					this.currentstate = 1;
					return;
				}
				if (this.currentstate == 2)
				{
					this.sd.StopPlay("start");
					this.gd.CurrentMap = 0;
					this.gd.CurrentLevel = 0;
					this.sps.levelToLoad = this.gd.Map[this.gd.CurrentMap].LD[this.gd.CurrentLevel].LevelName;
					this.CallAdClose();
					this.sps.StartFade();
				}
			}
			else if (this.hitt.transform.gameObject.name == "ButtonSkip")
			{
				// Skip does what Next does in state 2, whatever the current state, so the slide
				// can be bypassed.
				this.sd.StopPlay("start");
				this.gd.CurrentMap = 0;
				this.gd.CurrentLevel = 0;
				this.sps.levelToLoad = this.gd.Map[this.gd.CurrentMap].LD[this.gd.CurrentLevel].LevelName;
				this.CallAdClose();
				this.sps.StartFade();
			}
		}
	}
}
