/*
 * Drives the level-result screen. Start takes the current level's record from ManageData, unlocks
 * the following level when at least one star was earned, keeps the best score, and lays out panel,
 * buttons, numbers and hidden stars. Update reveals the first earned star and starover reveals
 * each further one; input is ignored until every earned star is shown, and also while levman.state
 * is 1. After that, held presses are broadcast through MouseMes, and a release on Retry, Next or
 * LevMenu reloads, advances or leaves the level, with a rate panel on some menu presses.
 */
using System;
using UnityEngine;

public class Level : MonoBehaviour
{
	public event MouseDownObj MouseMes;

	/// <summary>
	/// Raises MouseMes only when it has subscribers; Update sends id 1 on every frame the button is
	/// held.
	/// </summary>
	public void OnMouseMes(GameObject Src, int MessageID, Vector3 pos)
	{
		if (this.MouseMes != null)
		{
			this.MouseMes(Src, MessageID, pos);
		}
	}

	private void Awake()
	{
		AndroidJNI.AttachCurrentThread();
		this.InitAndroidCall();
		this.CallAdDisplay(2);
	}

	private void Start()
	{
		GameObject gob = GameObject.Find("MapData");
		this.gd = (gob.GetComponent(typeof(ManageData)) as ManageData);
		this.MainCam = GameObject.Find("Main Camera");
		this.sps = (this.MainCam.GetComponent(typeof(SplashScreen)) as SplashScreen);
		this.levman = (this.MainCam.GetComponent(typeof(LevelMan)) as LevelMan);
		this.ld = this.gd.Map[this.gd.CurrentMap].LD[this.gd.CurrentLevel];
		// Unlocking assumes 12 levels per map and 3 maps. Example: map 0, level 11 with stars
		// gives 11 + 1 = 12, which is not below 12; map 0 + 1 = 1 is below 3, so level 0 of map 1
		// is unlocked, but only if map 1's MapState is above 0. Finishing map 2, level 11 unlocks
		// nothing.
		if (this.ld.Star > 0)
		{
			if (this.gd.CurrentLevel + 1 < 12)
			{
				this.gd.Map[this.gd.CurrentMap].LD[this.gd.CurrentLevel + 1].State = 1;
			}
			else if (this.gd.CurrentLevel + 1 >= 12 && this.gd.CurrentMap + 1 < 3)
			{
				if (this.gd.Map[this.gd.CurrentMap + 1].MapState > 0)
				{
					this.gd.Map[this.gd.CurrentMap + 1].LD[0].State = 1;
				}
			}
		}
		if (this.ld.CurrentScore > this.ld.BestScore)
		{
			this.ld.BestScore = this.ld.CurrentScore;
		}
		this.DisplayPanel();
		this.DisplayButton();
		this.DisplayLevel();
		this.DisableStar();
		this.DisplayBestScore();
		this.DisplayCurrentScore();
		gob = GameObject.Find("ManSound");
		this.sd = (gob.GetComponent(typeof(Sound)) as Sound);
		if (!this.sd.isPlaying("LevelCompelte"))
		{
			this.sd.PlaySource("LevelCompelte", false, 1);
		}
		this.ObjBg = GameObject.Find("bg");
	}

	private void OnDestroy()
	{
		// The ad is closed while the global references are still valid; deleting them first would
		// leave the EndAd call without its activity and class references.
		this.CallAdClose();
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

	/// <summary>
	/// Calls StartRateDlg(int) with 10000 and returns its boolean result; returns false without
	/// calling when the activity is not an instance of the class.
	/// </summary>
	public bool ShowRateDlg()
	{
		bool result = false;
		IntPtr methodID = AndroidJNI.GetMethodID(this.cls_OurAppNameActivityClass, "StartRateDlg", "(I)Z");
		if (AndroidJNI.IsInstanceOf(this.obj_Activity, this.cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[]
			{
				new jvalue
				{
					i = 10000
				}
			};
			result = AndroidJNI.CallBooleanMethod(this.obj_Activity, methodID, args);
		}
		return result;
	}

	/// <summary>
	/// Each call reveals the next earned star. Example with Star 2: StartIndex goes 1 to 2 and
	/// shows star 2; the next call makes it 3, shows nothing, and Update stops returning early.
	/// </summary>
	public void starover()
	{
		this.StartIndex++;
		if (this.StartIndex <= this.ld.Star)
		{
			this.gostararray[this.StartIndex - 1].active = true;
			exSpriteAnimation exSpriteAnimation = this.gostararray[this.StartIndex - 1].GetComponent(typeof(exSpriteAnimation)) as exSpriteAnimation;
			exSpriteAnimation.PlayDefault();
			GameObject burst = UnityEngine.Object.Instantiate(this.bomb) as GameObject;
			burst.transform.position = new Vector3(this.gostararray[this.StartIndex - 1].transform.position.x, this.gostararray[this.StartIndex - 1].transform.position.y, this.gostararray[this.StartIndex - 1].transform.position.z - 2f);
			this.sd.PlaySource("star", false, 1);
		}
		// The particles and the ShotPs sound start only when the third star of a three-star result
		// is revealed.
		if (this.StartIndex == 3 && this.ld.Star == 3)
		{
			GameObject gob = GameObject.Find("Particle System Left");
			ParticleEmitter particleEmitter = gob.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			particleEmitter.emit = true;
			gob = GameObject.Find("Particle System Right B2");
			particleEmitter = (gob.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter);
			particleEmitter.emit = true;
			gob = GameObject.Find("Particle System Right B1");
			particleEmitter = (gob.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter);
			particleEmitter.emit = true;
			gob = GameObject.Find("Particle System Right B21");
			particleEmitter = (gob.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter);
			particleEmitter.emit = true;
			this.sd.PlaySource("ShotPs", false, 1);
		}
	}

	private void Update()
	{
		// On the first frame with exactly one MainCamera-tagged object, star 1 is shown;
		// StartIndex stays 1, so starover handles stars 2 and 3.
		if (!this.bStart && GameObject.FindGameObjectsWithTag("MainCamera").Length == 1)
		{
			this.bStart = true;
			if (this.ld.Star > 0)
			{
				this.gostararray[0].active = true;
				exSpriteAnimation exSpriteAnimation = this.gostararray[0].GetComponent(typeof(exSpriteAnimation)) as exSpriteAnimation;
				exSpriteAnimation.PlayDefault();
				GameObject burst = UnityEngine.Object.Instantiate(this.bomb) as GameObject;
				burst.transform.position = new Vector3(this.gostararray[0].transform.position.x, this.gostararray[0].transform.position.y, this.gostararray[0].transform.position.z - 2f);
				this.sd.PlaySource("star", false, 1);
			}
		}
		// Input stays locked until StartIndex passes Star; with Star 0, StartIndex 1 is already
		// above it and input works at once.
		if (this.StartIndex <= this.ld.Star)
		{
			return;
		}
		if (this.levman.state == 1)
		{
			return;
		}
		// Whenever input is handled, the background is forced back to z 800; the LevMenu branch
		// moves it to 120, so that offset lasts only while the levman.state check above keeps
		// returning early.
		if (this.ObjBg.transform.position.z != 800f)
		{
			this.ObjBg.transform.position = new Vector3(this.ObjBg.transform.position.x, this.ObjBg.transform.position.y, 800f);
		}
		if (Input.GetMouseButton(0))
		{
			Ray ray = this.MainCam.camera.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray, out this.hitt, float.PositiveInfinity, 256);
			if (null != this.hitt.transform)
			{
				this.OnMouseMes(this.hitt.transform.gameObject, 1, this.hitt.point);
				return;
			}
			// On a miss Src is null and pos comes from a ray that hit nothing.
			this.OnMouseMes(null, 1, this.hitt.point);
			return;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Unlike the held branch, the release casts a new ray, so the button acted on is the
			// one under the pointer at release.
			Ray ray = this.MainCam.camera.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray, out this.hitt, float.PositiveInfinity, 256);
			if (null != this.hitt.transform)
			{
				if (this.hitt.transform.gameObject.name == "RetryButton")
				{
					exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
					exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("lcf_btn_retry_down"), false);
					this.sd.StopPlay("start");
					this.sps.levelToLoad = this.ld.LevelName;
					this.sps.StartFade();
					return;
				}
				if (this.hitt.transform.gameObject.name == "NextButton")
				{
					// A result above 0 means map 1 or 2 has MapState 1; a result of 0 (map 0) or
					// -1 falls through. CurrentMap is incremented by one rather than set to the
					// found index.
					if (this.GetUnlockMap() > 0)
					{
						this.gd.CurrentMap++;
						this.gd.CurrentLevel = 0;
						Application.LoadLevel("biglevel");
						return;
					}
					// CurrentLevel 0 to 10 moves to the next level, at most 11; level 11 is the
					// last of a map and goes on below.
					if (this.gd.CurrentLevel <= 10)
					{
						this.sd.StopPlay("start");
						exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
						exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("lcf_btn_next_down"), false);
						this.gd.CurrentLevel++;
						this.sps.levelToLoad = this.gd.Map[this.gd.CurrentMap].LD[this.gd.CurrentLevel].LevelName;
						this.sps.StartFade();
						return;
					}
					exSprite nextSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
					nextSprite.SetSprite(nextSprite.atlas, nextSprite.atlas.GetIndexByName("lcf_btn_next_down"), false);
					// After the last level, maps 0 and 1 move to the first level of the next map
					// through biglevel; map 2 goes to smalllevel.
					if (this.gd.CurrentMap <= 1)
					{
						this.gd.CurrentMap++;
						this.gd.CurrentLevel = 0;
						Application.LoadLevel("biglevel");
						return;
					}
					Application.LoadLevel("smalllevel");
				}
				else if (this.hitt.transform.gameObject.name == "LevMenu")
				{
					bool bRatePanel = false;
					if (this.levman == null)
					{
						this.levman = (this.MainCam.GetComponent(typeof(LevelMan)) as LevelMan);
					}
					if (this.levman != null)
					{
						// The rate panel shows when bRate is 0 and RateCount is a multiple of 4:
						// counts 0, 4 and 8 show it, while 1 to 3 leave for smalllevel, because
						// RateCount rises on every press that reaches this point. Showing the
						// panel keeps the scene, moves the background to z 120 and deactivates the
						// level.
						if (this.gd.bRate == 0 && this.gd.RateCount % 4 == 0)
						{
							this.ObjBg.transform.position = new Vector3(this.ObjBg.transform.position.x, this.ObjBg.transform.position.y, 120f);
							this.levman.Deactivelevel();
							bRatePanel = true;
						}
						this.gd.RateCount++;
						exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
						exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("lcf_btn_menu_up"), false);
					}
					// If no LevelMan could be found, the press goes straight to smalllevel with no
					// rate check.
					if (!bRatePanel)
					{
						exSprite exSprite = this.hitt.transform.gameObject.GetComponent(typeof(exSprite)) as exSprite;
						exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("lcf_btn_menu_down"), false);
						Application.LoadLevel("smalllevel");
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the index of the first of the 3 maps whose MapState is exactly 1, or -1 if none is.
	/// </summary>
	private int GetUnlockMap()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.gd.Map[i].MapState == 1)
			{
				return i;
			}
		}
		return -1;
	}

	private void DisplayPanel()
	{
		if (this.ld.Star == 0)
		{
			GameObject gob = GameObject.Find("LevPanel");
			exSprite exSprite = gob.GetComponent(typeof(exSprite)) as exSprite;
			exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("lcf_panel_failed"), false);
		}
	}

	private void DisplayLevel()
	{
		// D2 pads to two digits: CurrentLevel 4 gives "05", so LevNum1 shows nums1_0 and LevNum2
		// shows nums1_5.
		string text = string.Format("{0:D2}", this.gd.CurrentLevel + 1);
		for (int i = 0; i < text.Length; i++)
		{
			GameObject gob = GameObject.Find("LevNum" + (i + 1));
			exSprite exSprite = gob.GetComponent(typeof(exSprite)) as exSprite;
			exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("nums1_" + text.Substring(i, 1)), false);
		}
		GameObject mapNum = GameObject.Find("LevMNum");
		exSprite mapSprite = mapNum.GetComponent(typeof(exSprite)) as exSprite;
		mapSprite.SetSprite(mapSprite.atlas, mapSprite.atlas.GetIndexByName("nums1_" + (this.gd.CurrentMap + 1)), false);
	}

	private void DisableStar()
	{
		// Fills gostararray, which Update and starover index into; all three stars start hidden
		// and are switched on one at a time.
		this.gostararray[0] = GameObject.Find("LevStar1");
		this.gostararray[1] = GameObject.Find("LevStar2");
		this.gostararray[2] = GameObject.Find("LevStar3");
		this.gostararray[0].active = false;
		this.gostararray[1].active = false;
		this.gostararray[2].active = false;
	}

	private void DisplayBestScore()
	{
		// Digits fill LevBNum1 to LevBNum4 from the left: a best score of 250 sets three slots and
		// deactivates LevBNum4. Only the first four digits of a longer score are shown.
		string text = string.Empty + this.ld.BestScore;
		for (int i = 0; i < 4; i++)
		{
			GameObject gob = GameObject.Find("LevBNum" + (i + 1));
			exSprite exSprite = gob.GetComponent(typeof(exSprite)) as exSprite;
			if (text.Length > i)
			{
				exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("nums2_" + text.Substring(i, 1)), false);
			}
			else
			{
				gob.active = false;
			}
		}
	}

	private void DisplayCurrentScore()
	{
		string text = string.Empty + this.ld.CurrentScore;
		for (int i = 0; i < 4; i++)
		{
			GameObject gob = GameObject.Find("LevSNum" + (i + 1));
			exSprite exSprite = gob.GetComponent(typeof(exSprite)) as exSprite;
			if (text.Length > i)
			{
				exSprite.SetSprite(exSprite.atlas, exSprite.atlas.GetIndexByName("nums2_" + text.Substring(i, 1)), false);
			}
			else
			{
				gob.active = false;
			}
		}
	}

	private void DisplayButton()
	{
		// A failed result hides Next and moves Retry to x 0.
		if (this.ld.Star == 0)
		{
			GameObject gob = GameObject.Find("NextButton");
			gob.active = false;
			gob = GameObject.Find("RetryButton");
			gob.transform.position = new Vector3(0f, gob.transform.position.y, gob.transform.position.z);
		}
	}

	public GameObject bomb;

	private ManageData gd;

	private ManageData.LevlelData ld;

	private GameObject MainCam;

	private SplashScreen sps;

	private Sound sd;

	private bool bStart;

	private bool bLeaveFade;

	private GameObject ObjBg;

	private LevelMan levman;

	private IntPtr obj_Activity;

	private IntPtr cls_OurAppNameActivityClass;

	/// <summary>
	/// Counts the stars revealed so far; it starts at 1 because Update reveals the first star
	/// itself.
	/// </summary>
	private int StartIndex = 1;

	private GameObject[] gostararray = new GameObject[3];

	private RaycastHit hitt = default(RaycastHit);

	public delegate void MouseDownObj(GameObject Src, int MessageID, Vector3 pos);
}
