/*
 * Plays an intro of four sprite animations, one object after another, once the scene has exactly
 * one object tagged MainCamera. Step holds the current stage and StartTime the time that stage
 * began, and each Update checks only the current stage. Stages 1 to 3 wait until the running
 * animation has stopped and more than 1.3 seconds have passed, then show and play the next object.
 * The last stage hides the hand after its animation ends and three seconds have passed.
 */
using UnityEngine;

public class StartIntro : MonoBehaviour
{
	
	private GameObject DinoObj;	//恐龙移动的图像
	private GameObject FoodObj;	//食物移动的图像
	private GameObject GrassObj;	//絮叨移动的图像
	private GameObject HandObj;	//手指移动的图像
	private int Step;	//控制进入游戏的五个环节（0-1-2-3-4）
	private float StartTime;	//开始移动的全局时间


	void Start ()
	{
		// All four objects are looked up by name among this object's direct children and start
		// hidden.
		DinoObj = transform.FindChild("DinoIntro").gameObject;
		DinoObj.active = false;
		FoodObj = transform.FindChild("FoodIntro").gameObject;
		FoodObj.active = false;
		GrassObj = transform.FindChild("GrassIntro").gameObject;
		GrassObj.active = false;
		HandObj = transform.FindChild("HandIntro").gameObject;
		HandObj.active = false;
		StartTime = Time.fixedTime;	//记录当前的时间
	}

	void Update ()
	{
		if (Step == 0) 	//恐龙移动
		{ 
				GameObject[] cameraObject=GameObject.FindGameObjectsWithTag("MainCamera");//进入是走恐龙路线
				// Step stays 0 until exactly one MainCamera-tagged object exists; this is checked
				// again every frame.
				if (cameraObject.Length==1)
				{
					DinoObj.active = true;
					exSpriteAnimation ani = (exSpriteAnimation)DinoObj.GetComponent(typeof(exSpriteAnimation));
					ani.PlayDefault();
					Step = 1;
					StartTime = Time.fixedTime;
				}
		}
		else if (Step == 1) 	//食物移动
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)DinoObj.GetComponent(typeof(exSpriteAnimation));
			// Both tests must pass, so a clip shorter than 1.3 seconds still waits out the full
			// delay before the next object appears.
			if (!ani.IsPlaying("") && (Time.fixedTime-StartTime>1.3f))
				{
					FoodObj.active = true;
					ani = (exSpriteAnimation)FoodObj.GetComponent(typeof(exSpriteAnimation));
					ani.PlayDefault();
					Step = 2;
					StartTime = Time.fixedTime;
				}
		}
		else if (Step == 2) 	//飘动的浮萍移动
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)FoodObj.GetComponent(typeof(exSpriteAnimation));
			if (!ani.IsPlaying("") && (Time.fixedTime-StartTime>1.3f))
				{
					GrassObj.active = true;
					ani = (exSpriteAnimation)GrassObj.GetComponent(typeof(exSpriteAnimation));
					ani.PlayDefault();
					Step = 3;
					StartTime = Time.fixedTime;
				}
		}
		else if (Step == 3) 	//手指移动到菜单按钮处
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)GrassObj.GetComponent(typeof(exSpriteAnimation));
			if (!ani.IsPlaying("") && (Time.fixedTime-StartTime>1.3f))
				{
					HandObj.active = true;
					ani = (exSpriteAnimation)HandObj.GetComponent(typeof(exSpriteAnimation));
					ani.PlayDefault();
					Step = 4;
					StartTime = Time.fixedTime;
				}
		}else if (Step == 4) 	//手指触动菜单按钮
		{ 
			exSpriteAnimation ani = (exSpriteAnimation)HandObj.GetComponent(typeof(exSpriteAnimation));
			if (!ani.IsPlaying("") && (Time.fixedTime-StartTime>3f))
				{
					// Step stays 4, so this branch keeps running each frame and sets the hand
					// inactive again.
					HandObj.active = false;
				}
		}
	}
}
