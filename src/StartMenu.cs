/*
 * Runs the start menu. On Awake it reaches the Android activity through JNI and asks it to show an
 * ad. On Start it reads shared settings from the MapData object, starts the menu sound and
 * refreshes the star count and button sprites. Each Update first steps through an intro: the food
 * animation plays, then a tip animation plays and is hidden. Mouse input is raycast against layer
 * 8. While the button is held, the hit object is announced through MouseMes, and on release the
 * hit collider's name picks a Deal handler. OnDestroy closes the ad and frees the JNI references
 * taken in Awake.
 */
using System;
using UnityEngine;

//开始界面（菜单界面）
public class StartMenu : MonoBehaviour
{
	
	ManageData gd;	//声明一个存储总体数据的类MapDate
	
	//声明一个存储声音数据的对象sd
	Sound sd;
	//控制声音的文件
	
	//声明android中需要用到的对象
	IntPtr obj_Activity;
	/// <summary>
	/// Set once in InitAndroidCall, and used to check the activity's type before each Java call.
	/// </summary>
	IntPtr cls_OurAppNameActivityClass;//与Java对应的类对象
	
	GameObject FoodAni;	//声明食物进入画面的gameobject
	/// <summary>
	/// bPlay turns true once the food animation has started, and bTips once the tip animation has
	/// started; neither is reset, so the intro runs once per menu load.
	/// </summary>
	bool bPlay;	//声明播放进入动画的开关变量
	
	GameObject FoodTips;	//声明食物出现后提示进入游戏处换食物的gameobject（手指）
	bool bTips;
	
	RaycastHit hitt = new RaycastHit();

	public delegate void MouseDownObj(  GameObject Src,  int MessageID, Vector3 pos);
	/// <summary>
	/// Backing delegate for MouseMes; the explicit add and remove accessors combine subscribers
	/// into it.
	/// </summary>
	private MouseDownObj f;
	//声明一个事件处理函数MouseDownObj（工作中的一个对象GameObject,消息ID（消息1：鼠标的消息）,和一个坐标类型的数据pos）


	public event MouseDownObj MouseMes
	{
		add
		{
			f += value;
		}

		remove
		{
			f -= value;
		}
	}

	public void OnMouseMes(GameObject Src, int MessageID, Vector3 pos)	//触发MouseMes事件
	{
		// With no subscribers f is null, so nothing is invoked.
		if (f != null)
			f(Src, MessageID, pos);
	}

	void Awake ()	//声明一个awake程序
	{
		// InitAndroidCall must run before CallAdDisplay, because CallAdDisplay uses the references
		// it stores.
		AndroidJNI.AttachCurrentThread();
		
		InitAndroidCall();
		
		CallAdDisplay(2);
		
	}
	
	void Start() {
		GameObject MapData=GameObject.Find("MapData");
		gd = (ManageData)MapData.GetComponent(typeof(ManageData));
			
		//找到控制声音的类
		GameObject gob = GameObject.Find("ManSound");
		sd = (Sound)gob.GetComponent(typeof(Sound));
			
		//初始化声音
		if(!sd.isPlaying("start"))
			sd.PlaySource("start", true, 2);
		
		DisplayStarNum();	//显示已有的星星
		DisplaySound();	//设置声音按钮的显示
		DisplayMusic();	//设置音乐按钮的显示
			
		FoodAni = GameObject.Find("FoodAnim");
		FoodAni.active = false;
			
		FoodTips = GameObject.Find("FoodTips");
		FoodTips.active = false;
	}

	void InitAndroidCall()	//初始化一个类
	{
		//获取当前的实例
		IntPtr cls_UnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		// Reads the static currentActivity field, which holds the running Android activity.
		IntPtr fid_Activity = AndroidJNI.GetStaticFieldID(cls_UnityPlayer, "currentActivity", "Landroid/app/Activity;");
		// Global references outlive Awake for the later calls; OnDestroy deletes them.
		obj_Activity = AndroidJNI.NewGlobalRef(AndroidJNI.GetStaticObjectField(cls_UnityPlayer, fid_Activity));
		cls_OurAppNameActivityClass = AndroidJNI.NewGlobalRef(AndroidJNI.FindClass("com/eltania/phisics/dino/Action_DinoActivity"));
	}
	
	void CallAdDisplay(int pos)	//声明显示广告的程序
	{
		//android.广告调用
		IntPtr method_javaMethodDisplayAd = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "StartAd", "(I)V");
		// The Java method is looked up by name and signature (one int, no return value) on every
		// call. It is invoked only when the activity is an instance of the app's class; otherwise
		// nothing happens.
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] jarrays = new jvalue[1];	//需要传送给Java的参数
			jarrays[0].i = pos;
			AndroidJNI.CallVoidMethod(obj_Activity, method_javaMethodDisplayAd, jarrays);
		}	
	}
	
	void CallAdClose()	//声明关闭广告的程序
	{
		IntPtr method_javaMethodClose = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "EndAd", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] jarrays = new jvalue[1];
			// The "()V" signature declares no parameters; the array's single element is left at
			// its default.
			AndroidJNI.CallVoidMethod(obj_Activity, method_javaMethodClose, jarrays);
		}	
	}
	
	void CallMoreActivity()	//声明显示MoreGame的活动程序
	{
		//android.广告调用
		IntPtr method_javaMethodMoreGame = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "gaShowMoreGame", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] jarrays = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_javaMethodMoreGame, jarrays);
		}
	}
	
	void CallAdSplash()	//声明显示启动界面广告的活动程序
	{
		//android.广告调用
		IntPtr method_javaMethodadsplash = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "adsplashActivty", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] jarrays = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_javaMethodadsplash, jarrays);
		}
	}
	 
	void OnDestroy ()	//声明一个销毁函数
	{
		//rm ad
		CallAdClose();
		// CallAdClose must come first, because it still uses both references deleted here.
		AndroidJNI.DeleteGlobalRef(obj_Activity);
		AndroidJNI.DeleteGlobalRef(cls_OurAppNameActivityClass);
	}
	
	void Update ()
	{
		// The food animation starts once exactly one MainCamera-tagged object exists, and bPlay
		// stops it from being started again.
		if (!bPlay && GameObject.FindGameObjectsWithTag("MainCamera").Length==1)	//开始进入时显示的食物游动画面
		{ 
				FoodAni.active = true;
				exSpriteAnimation ani = (exSpriteAnimation)FoodAni.GetComponent(typeof(exSpriteAnimation));
				// FoodType runs from 1 to 3, so it maps to clip index 0 to 2; for example,
				// FoodType 2 plays animations[1].
				ani.defaultAnimation = ani.animations[gd.FoodType - 1];	//设置食物图像为上一关选择的图像
				ani.PlayDefault();
				bPlay = true;
		}
		if (bPlay && !bTips)	//等待食物游动画面结束
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)FoodAni.GetComponent(typeof(exSpriteAnimation));
			// Once the food animation is no longer playing, the tip object is shown and its
			// animation started.
			if (!ani.IsPlaying(""))
			{
				FoodTips.active = true;
				ani = (exSpriteAnimation)FoodTips.GetComponent(typeof(exSpriteAnimation));
				ani.PlayDefault();
				bTips = true;
			}
		}
		// After the tip finishes, FoodTips is inactive, so this block is skipped from then on.
		if (bTips && FoodTips.active) //等待食物游动画面结束	,显示食物可更换
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)FoodTips.GetComponent(typeof(exSpriteAnimation));
			if (!ani.IsPlaying(""))
			{
				FoodTips.active = false;
			}
		}
		
		// GetMouseButton is true on every frame the button is held, so MouseMes fires repeatedly
		// during a press. On the release frame it is false, so that frame falls through to the
		// GetMouseButtonUp branch.
		if (Input.GetMouseButton(0))	//鼠标摁下
		{
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			// Mask 256 is 1 << 8, so only colliders on layer 8 can be hit.
			Physics.Raycast(ray, out hitt, float.PositiveInfinity, 256); 	//设置为发射射线的碰撞体为layer为8（点击碰撞）的物体
			if (null != hitt.transform)	
			{
				// Maps the hit collider to the object to report. The play, more and exit boxes
				// report their separate button objects, and any name not listed reports null.
				GameObject Ojb = null;
				if (hitt.transform.gameObject.name == "boxplay")
				{
					Ojb = GameObject.Find("PlayGame");
				}
				else if (hitt.transform.gameObject.name == "BoxMore")
				{
					Ojb = GameObject.Find("MoreGame");
				}
				else if (hitt.transform.gameObject.name == "BoxExit")
				{
					Ojb = GameObject.Find("ExitButton");
				}
				else if (hitt.transform.gameObject.name == "SoundButton")
				{
					Ojb = GameObject.Find("SoundButton");
				}
				else if (hitt.transform.gameObject.name == "MusicButton")
				{
					Ojb = GameObject.Find("MusicButton");
				}
				else if (hitt.transform.gameObject.name == "HelpButton")
				{
					Ojb = hitt.transform.gameObject;
				}
				else if (hitt.transform.gameObject.name == "FoodAnim")
				{
					Ojb = hitt.transform.gameObject;
				}
				OnMouseMes(Ojb,1,hitt.point);	
			}
			else 
			{
				// A press that hits nothing is still announced, with a null source.
				OnMouseMes(null,1,hitt.point);
			}
		}
		else if (Input.GetMouseButtonUp(0))	//鼠标起来
		{
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray, out hitt, float.PositiveInfinity, 256); 	//设置为发射射线的碰撞体为layer为8（点击碰撞）的物体
			if (null != hitt.transform)	
			{
				MonoBehaviour.print("Click Obj Name=" + hitt.transform.gameObject.name);
				// Release actions are chosen by the same collider names as the press mapping
				// above.
				if (hitt.transform.gameObject.name == "boxplay")
				{
					DealPlay();
				}
				else if (hitt.transform.gameObject.name == "BoxMore")
				{
					DealMore();
				}
				else if (hitt.transform.gameObject.name == "BoxExit")
				{
					DealExit();
				}
				else if (hitt.transform.gameObject.name == "SoundButton")
				{
					DealSound();
				}
				else if (hitt.transform.gameObject.name == "MusicButton")
				{
					DealMusic();
				}
				else if (hitt.transform.gameObject.name == "HelpButton")
				{
					DealHelp();
				}
				else if (hitt.transform.gameObject.name == "FoodAnim")
				{
					DealFood(hitt.transform.gameObject);
				}
			}	
		}
	}

	void DisplayStarNum()	//显示已有的星星
	{
		// The total is summed over the first three maps and stored back in gd.TotalStar.
		gd.TotalStar=gd.Map[0].StarGet+gd.Map[1].StarGet+gd.Map[2].StarGet;
		string str=string.Empty+gd.TotalStar;
		// StarNum1 to StarNum3 are digit slots, and slots past the number's length are hidden. For
		// example, a total of 7 gives "7", hides StarNum2 and StarNum3, and sets StarNum1 to the
		// sprite "nums4_7".
		for (int i=str.Length;i<3;i++)
		{
			GameObject Ojb=GameObject.Find("StarNum"+(i+1));
			Ojb.active=false;
		}
		for (int i=0;i<str.Length;i++)
		{
			GameObject obj=GameObject.Find("StarNum"+(i+1));
			exSprite numa=(exSprite)obj.GetComponent(typeof(exSprite));	
			numa.SetSprite(numa.atlas,numa.atlas.GetIndexByName("nums4_"+str.Substring(i,1)),false);
		}
	}
	

	void DealPlay()
	{
		GameObject Ojb=GameObject.Find("PlayGame");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		// Shows the play button's up sprite, then loads the level-select scene.
		int index3 = ex2d.atlas.GetIndexByName("m_btn_playgame_up");
		ex2d.SetSprite(ex2d.atlas,index3,false);
		
		Application.LoadLevel("biglevel");	//进入选关界面
	}

	void DealMore()
	{
		GameObject Ojb=GameObject.Find("MoreGame");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		int index3 = ex2d.atlas.GetIndexByName("m_btn_moregame_up");
		ex2d.SetSprite(ex2d.atlas,index3,false);
		CallMoreActivity();	//显示MoreGame活动
	}

	void DealExit()
	{
		GameObject Ojb=GameObject.Find("ExitButton");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		int index3 = ex2d.atlas.GetIndexByName("m_btn_exit_up");
		ex2d.SetSprite(ex2d.atlas,index3,false);
		// The splash call runs only when the activity matches the app's class, but the MapData
		// object is destroyed either way.
		CallAdSplash();
		//退出游戏时数据全部重置
		Ojb=GameObject.Find("MapData");
		DestroyObject(Ojb);	//销毁存储数据的文件MapData
	}

	void DisplaySound()	//设置声音按钮在为关闭时关闭
	{
		GameObject Ojb=GameObject.Find("SoundButton");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		int index3;
		// EnableSound 1 shows the up sprite; any other value shows the down sprite.
		if (gd.EnableSound==1)
			index3 = ex2d.atlas.GetIndexByName("m_btn_BGM_up");
		else
			index3 = ex2d.atlas.GetIndexByName("m_btn_BGM_down");
		ex2d.SetSprite(ex2d.atlas,index3,false);
	
	}

	void DealSound()
	{
		// Only the flag and the sprite change here; no sound is started or stopped.
		if (gd.EnableSound==1)
			gd.EnableSound=0;
		else
			gd.EnableSound=1;
		DisplaySound();	//更新声音按钮的显示
	}

	void DisplayMusic()	//设置音乐按钮的显示
	{
		GameObject Ojb=GameObject.Find("MusicButton");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		int index3;
		if (gd.EnableMusic==1)
			index3 = ex2d.atlas.GetIndexByName("m_btn_soundeffect_up");
		else
			index3 = ex2d.atlas.GetIndexByName("m_btn_soundeffect_down");
		ex2d.SetSprite(ex2d.atlas,index3,false);
	}

	
	void DealMusic()
	{
		GameObject Ojb=GameObject.Find("MusicButton");
		exSprite ex2d=(exSprite)Ojb.GetComponent(typeof(exSprite));
		int index3;
		// Unlike DealSound, this also stops or restarts the "start" sound, and it sets the sprite
		// itself instead of calling DisplayMusic.
		if (gd.EnableMusic==1)
		{
			index3 = ex2d.atlas.GetIndexByName("m_btn_soundeffect_down");
			gd.EnableMusic=0;
			sd.StopPlay("start");	//如果摁下扬声器则结束
		}
		else
		{
			index3 = ex2d.atlas.GetIndexByName("m_btn_soundeffect_up");
			gd.EnableMusic=1;
			if(!sd.isPlaying("start"))
				sd.PlaySource("start", true, 2);	//没有音乐的时候接着播放
		}
		ex2d.SetSprite(ex2d.atlas,index3,false);
	}

	void DealHelp()	//未作任何修改
	{
	}
	
	void DealFood(GameObject FoodOb)	//换食物
	{
		// The tapped object's scale is reset to 1 on each tap.
		FoodOb.transform.localScale = new Vector3(1f, 1f, 1f);
		// For example, FoodType 3 becomes 4, which wraps back to 1.
		gd.FoodType++;
		if (gd.FoodType>3)
		gd.FoodType=1;	//食物类型从1-3循环跳
		
		exSpriteAnimation ani = (exSpriteAnimation)FoodOb.GetComponent(typeof(exSpriteAnimation));	//设置为进入时第二个动作
		exSpriteAnimClip aClip=ani.animations[gd.FoodType-1];
		// The last frame of the chosen clip is shown as a still sprite; the clip itself is not
		// played.
		exSpriteAnimClip.FrameInfo fi=aClip.frameInfos[aClip.frameInfos.Count-1];
		exSprite ex2d=(exSprite)FoodOb.GetComponent(typeof(exSprite));
		ex2d.SetSprite(fi.atlas,fi.index,false);
		
	}

}
