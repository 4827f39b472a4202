/*
 * Runs the dino character for one level: it tracks the food objects, keeps the score, plays a
 * looping sprite-animation state machine, reacts to trigger zones and decides when the level ends.
 * Awake uses JNI to reach the current Android activity and show an ad, and OnDestroy closes the ad
 * and releases the handles. Start finds the scene objects by name and builds one DinoState per
 * DState value, stored at the index of that value. Each frame, Update handles falling food,
 * removes far-off enemies and runs the two-phase game-over check, which fades to the "level" scene
 * three seconds after the result is recorded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Dino : SuperObject
{
    // start game time
    private float GameStartT;
    private float GameStartScore;
    /// <summary>
    /// Points added for each food eaten (EatFood) and for each other object swallowed (EatNFood).
    /// </summary>
    private int EatFood= 200;
    private int EatNFood=-100;
    /// <summary>
    /// Running total of food points; GetScore returns 0 unless this is above zero.
    /// </summary>
    private float DeScore;
    
    /// <summary>
    /// The time bonus lasts LongTime seconds and is worth SecScore points per remaining second.
    /// </summary>
    private float LongTime=120;
    private float SecScore=10.0f;
    
    /// <summary>
    /// Fixed time at which the result was recorded; the scene change waits 3 seconds after it.
    /// </summary>
    private float EndStartTime;
    
    
	private IntPtr obj_Activity;
	private IntPtr cls_OurAppNameActivityClass;
    
    //enemy parent
    private GameObject PhiGo;
    
    //manager data
    private ManageData.LevlelData ld;
    private SplashScreen sps;
    private Sound sd;
    /// <summary>
    /// Index into StateList, which is always one of the DState values.
    /// </summary>
    private int CurState;
    /// <summary>
    /// World y of the "Eat" object; food that drops below it counts as fallen.
    /// </summary>
    private float Eaty;
    private bool bOver;
    private ManageData gd;
	/// <summary>
	/// The values double as indices into StateList, so InitState must add entries in exactly this
	/// order.
	/// </summary>
	public enum DState
    {
        STAND,
        DISAPOINT,
        DIZZY1,
        DIZZY2,
        EATTING,
        HAPPY,
        HAPPY2,
        OPENMOUTH,
        TAP,
        UNWELL
    }
    /// <summary>
    /// AnimalName is the clip passed to exSpriteAnimation.Play; PlayCount counts finished loops
    /// until PlayMaxCount is reached.
    /// </summary>
    public class DinoState
    {
        public int State;
        public string AnimalName;
        public float StartTime;
        public int PlayCount;
        public int PlayMaxCount;
    }
    private List<DinoState> StateList= new List<DinoState>();
    /// <summary>
    /// State holds a ManageData.FoodState value; bNotify records that a fall has already made the
    /// dino disappointed.
    /// </summary>
    [System.Serializable]
    public class FoodStruct
    {
        [SerializeField]
        public GameObject Food;
        [SerializeField]
        public int State;
        public bool bNotify;
    }

    /// <summary>
    /// Filled in the inspector; entries leave when eaten, destroyed by an enemy or fallen off
    /// screen, and an empty list is one condition for game over.
    /// </summary>
    public List<FoodStruct> FoodList = new List<FoodStruct>();
    
    /// <summary>
    /// The thread is attached and the handles are created before the first JNI call, and an ad is
    /// requested at position 1.
    /// </summary>
    void Awake()
    {
        AndroidJNI.AttachCurrentThread();
        InitAndroidCall();
        CallAdDisplay(1);
    }
    
    void InitAndroidCall()
    {
        IntPtr clsUnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
        IntPtr fieldCurActivity = AndroidJNI.GetStaticFieldID(clsUnityPlayer,"currentActivity","Landroid/app/Activity;");
        // Both handles must be set before CallAdDisplay or CallAdClose run, and be global
        // references to outlive Awake; OnDestroy deletes them.
        obj_Activity = AndroidJNI.NewGlobalRef(AndroidJNI.GetStaticObjectField(clsUnityPlayer, fieldCurActivity));
        cls_OurAppNameActivityClass = AndroidJNI.NewGlobalRef(AndroidJNI.FindClass("com/eltania/phisics/dino/Action_DinoActivity"));
    }
    void CallAdDisplay(int pos)
    {
 		 	// The method ID is looked up on every call, and the call is made only when the
 		 	// activity is an instance of the expected class.
 		 	IntPtr methodStartAd= AndroidJNI.GetMethodID(cls_OurAppNameActivityClass,"StartAd","(I)V");
           if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
           { 
               jvalue[] jval = new jvalue[1];
               jval[0].i=pos;
               AndroidJNI.CallVoidMethod(obj_Activity, methodStartAd,jval);
 		      }
    }
    void CallAdClose()
    {
 		 	IntPtr methodEndAd = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass,"EndAd","()V");
           if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
           { 
               jvalue[] jval = new jvalue[1];
               AndroidJNI.CallVoidMethod(obj_Activity, methodEndAd,jval);
 		      }
    }
    
    /// <summary>
    /// GameStartScore is the best possible score: with 3 foods it is 120*10 + 3*200 = 1800.
    /// FoodList must already be filled when this runs.
    /// </summary>
    void InitGameScore()
    {
        GameStartT=Time.fixedTime;
        DeScore=0;
        GameStartScore=LongTime*SecScore+FoodList.Count*EatFood;
    }
    
    /// <summary>
    /// With DeScore 400 and 30 s gone, the result is (120-30)*10 + 400 = 1300, and after 120 s it
    /// is 400. A total of zero or below, for example nothing eaten or more penalties than food,
    /// returns 0 and so no time bonus.
    /// </summary>
    float GetScore()
    {
        if(DeScore>0)
        {
            if(LongTime-(Time.fixedTime-GameStartT)<=0)
                return DeScore;
            else
                return (LongTime-(Time.fixedTime-GameStartT))*SecScore+DeScore;
        }
        else
        {
           return 0; 
        }
    }
    
    void ScoreEatNFood(int count)
    {
        DeScore+=EatNFood*count;
    }
    
    void ScoreEatFood(int count)
    {
        DeScore+=EatFood*count;
    }
    /// <summary>
    /// The thresholds are fractions of the best score: with 1800, 3 stars need 1440, 2 need 1080
    /// and 1 needs 900.
    /// </summary>
    int GameStar()
    {
        float numscore=GetScore();
        if(numscore>=GameStartScore*4/5.0f)
        {
         return 3;   
        }
        if(numscore>=GameStartScore*3/5.0f)
        {
         return 2;   
        }
        if(numscore>=GameStartScore*1/2.0f)
        {
         return 1;   
        }
        return 0;
    }
    
    bool isOVerByTime()
    {
        if(Time.fixedTime-GameStartT>=LongTime)
            return true;
        else
            return false;
    }
    /// <summary>
    /// InitGameScore comes before the lookups so that its start time is taken first. Every named
    /// object must exist in the scene. The background loop starts only if it is not already
    /// playing, so a running loop carries on.
    /// </summary>
    void Start () 
    {
        InitMes();
        InitGameScore();
        GameObject gob = GameObject.Find("MapData");       
        gd=(ManageData)gob.GetComponent(typeof(ManageData));
        ld=gd.Map[gd.CurrentMap].LD[gd.CurrentLevel];
        gob = GameObject.Find ("Main Camera");
        sps=(SplashScreen)gob.GetComponent(typeof(SplashScreen));
        gob = GameObject.Find("Eat");
        Eaty= gob.transform.position.y;
        PhiGo=GameObject.Find("PhiMan");
        gob = GameObject.Find("ManSound");
        sd=(Sound)gob.GetComponent(typeof(Sound));
        if(!sd.isPlaying("scebg"))
            sd.PlaySource("scebg",true,2);
        // Runs last because SetState needs StateList and the Sound component.
        InitState();
    }
    
    /// <summary>
    /// Each entry is added at the index of its DState value. STAND loops a random 3 to 7 times
    /// (Range(0,5) gives 0..4, plus 3), DIZZY1 twice and the others once. StartTime is overwritten
    /// by SetState whenever the state is entered.
    /// </summary>
    void InitState()
    {
        DinoState tempstate= new DinoState();
        tempstate.AnimalName="stand";
        tempstate.State=(int)Dino.DState.STAND;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount= UnityEngine.Random.Range(0,5)+3;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="disapoint";
        tempstate.State=(int)Dino.DState.DISAPOINT;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="dizzy1";
        tempstate.State=(int)Dino.DState.DIZZY1;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=2;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="dizzy2";
        tempstate.State=(int)Dino.DState.DIZZY2;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="eating";
        tempstate.State=(int)Dino.DState.EATTING;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="happy";
        tempstate.State=(int)Dino.DState.HAPPY;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="happy2";
        tempstate.State=(int)Dino.DState.HAPPY2;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="openmouth";
        tempstate.State=(int)Dino.DState.OPENMOUTH;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="tap";
        tempstate.State=(int)Dino.DState.TAP;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        tempstate= new DinoState();
        tempstate.AnimalName="unwell";
        tempstate.State=(int)Dino.DState.UNWELL;
        tempstate.StartTime=Time.deltaTime;
        tempstate.PlayCount=0;
        tempstate.PlayMaxCount=1;
        StateList.Add(tempstate);
        SetState((int)Dino.DState.STAND);
    }

    /// <summary>
    /// Works in two phases. When all food is gone and every body has settled, it stores the score
    /// and stars, sets bOver and returns false. After that it returns true once 3 seconds have
    /// passed.
    /// </summary>
    bool CheckGameOver()
    {
        if(!bOver)
        {
           if(FoodList.Count==0)
           {
              if(CheckMove ())
              {
                ld.CurrentScore=(int)GetScore();
                int numstar = GameStar();
                // Adds only a rise over the level's best stars, so a replay neither counts twice
                // nor lowers the map's total.
                if(numstar>ld.BestStar)
                {
                   gd.Map[gd.CurrentMap].StarGet+=(numstar-ld.BestStar);
                   ld.BestStar=numstar;
                }
                // The star total over maps 0 to 2 unlocks map 2 and its first level at 55 or more,
                // or map 1 and its first level at 25 or more.
                int starallget = gd.Map[0].StarGet+gd.Map[1].StarGet+gd.Map[2].StarGet;
                if(starallget>=55)
                {
                  if( gd.Map[2].MapState==0)
                  {
                    gd.Map[2].MapState=1;
                    gd.Map[2].LD[0].State=1;
                  }
                }
                else if (starallget>=25)
                {
                  if( gd.Map[1].MapState==0)
                  {
                    gd.Map[1].MapState=1;
                    gd.Map[1].LD[0].State=1;
                  }
                }
                   ld.Star=numstar;
                   bOver=true;
                   EndStartTime=Time.fixedTime;
                   // Leaving OPENMOUTH here keeps Update's 5-second timeout from switching the
                   // dino to DISAPOINT after the result is in.
                   if(this.CurState==(int)Dino.DState.OPENMOUTH)
                   {
                   SetState((int)Dino.DState.HAPPY);
                   }
                 return false;
              }
           }
        }
        else
        {
            if((Time.fixedTime-EndStartTime)>=3.0f)
                return true;
         }
        return false;
    }
    
    /// <summary>
    /// Treats positions as screen-pixel units centered on the origin. With a screen 480 wide, a
    /// child is out when |x| &gt; 340. At most one child is destroyed per call.
    /// </summary>
    void CheckOutBouand() 
    {
        GameObject Game = null;
        for(int i = 0; i < PhiGo.transform.childCount; i ++)
        {
            Game=PhiGo.transform.GetChild(i).gameObject;
            if(Game!=null)
            {
               if(Mathf.Abs(Game.transform.position.x)>Screen.width/2+100 
                  || Mathf.Abs(Game.transform.position.y)>Screen.height/2+100)
               {
                    GameObject.DestroyObject(Game);
                    break;
               }
            }
        }
    }
    
    /// <summary>
    /// Returns true only when every enemy child and every remaining food has both velocity
    /// components at 0.5 or less. An empty list adds no condition.
    /// </summary>
    bool CheckMove()
    {
        GameObject Game = null;
        for(int i = 0; i < PhiGo.transform.childCount; i ++)
        {
            Game=PhiGo.transform.GetChild(i).gameObject;
            if(Game!=null)
            {
               if(Mathf.Abs(Game.rigidbody.velocity.x)>0.5f
                  ||Mathf.Abs(Game.rigidbody.velocity.y)>0.5f
                  )
               {
                   return false;
               }
            }
        }
        for(int i=0;i<FoodList.Count;i++)
        {
            Game=FoodList[i].Food;
            if(Mathf.Abs(Game.rigidbody.velocity.x)>0.5f
               ||Mathf.Abs(Game.rigidbody.velocity.y)>0.5f
                  )
            {
                return false;
            }
        }
       return true;
    }
    /// <summary>
    /// Leaving DIZZY1 stops the looping "DinoMf" sound. Entering the current state again restarts
    /// its clip and refreshes StartTime, and AnimalOver uses this to repeat loops.
    /// </summary>
    public void SetState(int state)
    {
        DinoState tempstate;
        exSpriteAnimation Anim =(exSpriteAnimation)GetComponent(typeof(exSpriteAnimation));
        if(this.CurState==(int)Dino.DState.DIZZY1 && state!=this.CurState)
        {
            if(sd.isPlaying("DinoMf"))
            {
               sd.StopPlay("DinoMf");
            }
        }
        CurState=state;
        tempstate=StateList[CurState];
        tempstate.StartTime=Time.fixedTime;
        Anim.Stop();
        Anim.Play(tempstate.AnimalName);
    }
    
    /// <summary>
    /// Runs at the end of a clip. It counts the loop and, when PlayMaxCount is reached, resets the
    /// count and moves on. STAND goes to DIZZY1 or HAPPY2 at even odds and draws a new loop count,
    /// DIZZY1 goes to STAND or DIZZY2, EATTING goes to HAPPY and every other state goes to STAND.
    /// </summary>
    void AnimalOver()
    {
        DinoState tempstate=StateList[CurState];
        switch(CurState)
        {
        case (int)DState.STAND:
            {
               tempstate.PlayCount++;
               if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                { 
                  tempstate.PlayCount=0;
                  tempstate.PlayMaxCount= UnityEngine.Random.Range(0,5)+3;
                  if(UnityEngine.Random.Range(0,2)==0)
                  {
                     SetState((int)DState.DIZZY1);
                  }
                  else
                  {
                     SetState((int)DState.HAPPY2);
                  }
                }
                else
                {
                   SetState(CurState);
                }
                break;            
            }
        case (int)DState.DISAPOINT:
            {
               tempstate.PlayCount++;
               if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                {
                  tempstate.PlayCount=0;
                  SetState((int)DState.STAND);
                }
                else
                {
                  SetState(CurState);
                }
                break;            
            }
        case (int)DState.DIZZY1:
            {
               tempstate.PlayCount++;
               if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                {
                  tempstate.PlayCount=0;
                  if(UnityEngine.Random.Range(0,2)==0)
                  {
                    SetState((int)DState.STAND);
                  }
                  else
                  {
                    SetState((int)DState.DIZZY2);
                  }
                }
                else
                {
                   SetState(CurState);
                }
                break;            
            }
         case (int)DState.DIZZY2:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.STAND);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
         case (int)DState.EATTING:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.HAPPY);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
        case (int)DState.HAPPY:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.STAND);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
        case (int)DState.HAPPY2:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.STAND);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
         case (int)DState.OPENMOUTH:
            {
                tempstate.PlayCount++;
                // OPENMOUTH sets no next state after its loop, so the mouth stays open until food
                // is eaten, a fall is seen, the timeout runs out or the level ends.
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
        case (int)DState.TAP:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.STAND);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
        case (int)DState.UNWELL:
            {
                tempstate.PlayCount++;
                if(tempstate.PlayCount>=tempstate.PlayMaxCount)
                 {
                   tempstate.PlayCount=0;
                   SetState((int)DState.STAND);
                 }
                 else
                 {
                  SetState(CurState);
                 }
                break;            
            }
        }
    }
    /// <summary>
    /// Any message of this kind makes the dino play its tap reaction.
    /// </summary>
    public override void DealMessage100(Vector3 pos)
    {
      SetState((int)Dino.DState.TAP);
    }
    /// <summary>
    /// Returns whether the collider is tracked food. With bremove it also drops the entry and
    /// destroys the object, so the food no longer counts toward FoodList or the game-over check.
    /// </summary>
    public bool isFoodCollider(Collision obj,bool bremove)
    {
       for(int i =0;i< FoodList.Count;i++)
       {
         if(obj.gameObject==FoodList[i].Food)
         {
           if(bremove)
           {
               GameObject tempfood=FoodList[i].Food;
               FoodList.RemoveAt(i);
               GameObject.DestroyObject(tempfood);
           }
           return true;
         }
       }
       return false;
    }
    /// <summary>
    /// Src is the trigger object, and its name selects the action. "Open" opens the mouth. "Eat"
    /// eats tracked food for +200 and EATTING, or destroys any other object for -100 and UNWELL.
    /// </summary>
    public void DealCollider(GameObject Src,Collider obj)
    {
             if(Src.name=="Open")
             {
               SetState((int)DState.OPENMOUTH);
             }
             else if (Src.name=="Eat")
             {
               bool bfind=false;
               for(int i =0;i< FoodList.Count;i++)
               {
                 if(obj.gameObject==FoodList[i].Food)
                 {
                   FoodList[i].State=(int)ManageData.FoodState.EATED;
                   bfind=true;
                   GameObject tempfood=FoodList[i].Food;
                   FoodList.RemoveAt(i);
                   GameObject.DestroyObject(tempfood);
                   
                   ScoreEatFood(1);
                   SetState((int)DState.EATTING);
                 }
               }
               if(!bfind)
               {
                 GameObject.DestroyObject(obj.gameObject);
                 SetState((int)DState.UNWELL);
                 ScoreEatNFood(1);
               }
             }
    }
	// Update is called once per frame
	void Update () 
	{
        // An open mouth that eats nothing for more than 5 seconds turns into disappointment.
        if(CurState==(int)Dino.DState.OPENMOUTH)
        {
             if (Time.fixedTime-StateList[CurState].StartTime>5.0f)
             {
               SetState((int)DState.DISAPOINT);
             }
        }
        if(this.FoodList.Count>0)
        {
           for(int i=0;i<FoodList.Count;i++) 
           {       
               GameObject temp=FoodList[i].Food;
                // bNotify makes each food cause disappointment only once, the first frame it is
                // below the Eat height, rather than every frame after.
                if(!FoodList[i].bNotify)
               {
                       if(temp.transform.position.y<Eaty)
                       {
                             FoodList[i].State=(int)ManageData.FoodState.FALLED;
                             FoodList[i].bNotify=true;
                              SetState((int)DState.DISAPOINT);
                       }
               }
               // Food more than 31 units below the bottom edge is dropped, and i steps back so the
               // entry that moves into slot i is not skipped.
               if(temp.transform.position.y<0-Screen.height/2-31)
               {
                   FoodList.RemoveAt(i);
                   i--;
                   GameObject.DestroyObject(temp);
                }
           }
        }
        CheckOutBouand();
        // Sounds are stopped and levelToLoad is set before the fade starts, so the fade goes to
        // the level-select scene.
        if(CheckGameOver())
        {
           if(sd.isPlaying("DinoMf"))
           {
              sd.StopPlay("DinoMf");
           }
           sd.StopPlay("scebg");
           sps.levelToLoad="level";
           sps.StartFade(); 
        }
	}
    
    /// <summary>
    /// Each of these methods plays one clip and none of them is called within this class. DinoDizzy
    /// loops "DinoMf", which DinoDizzyOver or a change out of DIZZY1 stops.
    /// </summary>
    void StartOpen()
    {
        sd.PlaySource("DinoOpen",false,1);
    }
    
    void StartEat()
    {
         sd.PlaySource("starteat",false,1);
    }
    
    void Eat1()
    {
         sd.PlaySource("eat1",false,1);
    }
    
    void Eat2()
    {
         sd.PlaySource("eat2",false,1);
    }
    
    void Eat3()
    {
         sd.PlaySource("eat3",false,1);
    }
    
    void EatOver()
    {
         sd.PlaySource("EatOver",false,1);
    }
    
    void DinoDizzy()
    {
        sd.PlaySource("DinoMf",true,1);
    }
   
   void DinoDizzyOver()
   {
        sd.StopPlay("DinoMf");
   }
   
   
   void DinoUnwell()
   {
       sd.PlaySource("DinoDis",false,1);
   }
   
   void DinoDis()
   {
      sd.PlaySource("DinoEatW",false,1);
   }
   
   void DinoFat()
   {
     sd.PlaySource("fat",false,1);
   }
   
   void DinoDizzy2()
   {
     sd.PlaySource("DinoDizzy2",false,1);
   }
   
   void DinoTap()
   {
     sd.PlaySource("DinoTap",false,1);
   }
   
   void DinoHappy2()
   {
     sd.PlaySource("happy2",false,1);
   }
   
   void DinoHappy1()
   {
     sd.PlaySource("happy1",false,1);
   }
   
   /// <summary>
   /// The ad is closed before the global references are deleted, because CallAdClose still uses
   /// them.
   /// </summary>
   void OnDestroy()
   {
      CallAdClose();
      AndroidJNI.DeleteGlobalRef(obj_Activity);
      AndroidJNI.DeleteGlobalRef(cls_OurAppNameActivityClass);
   }
}
