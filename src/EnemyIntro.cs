/*
 * Once exactly one object tagged MainCamera exists, shows and plays the "AvoidIntro" animation for
 * 6 seconds and then hides it. step is 0 while waiting, 1 while showing and 2 when done.
 */
using UnityEngine;

public class EnemyIntro : MonoBehaviour
{
    int step;
    float starttime;
    
    GameObject EnemyIntroOb;
	// Use this for initialization
	void Start () 
    {
        EnemyIntroOb = GameObject.Find("AvoidIntro");
        EnemyIntroOb.active=false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if( step ==0)
        {
          GameObject[] gos =GameObject.FindGameObjectsWithTag("MainCamera");
          if(gos.Length==1)
          {
            EnemyIntroOb.active=true;
            exSpriteAnimation es=(exSpriteAnimation)EnemyIntroOb.GetComponent(typeof(exSpriteAnimation));
            es.PlayDefault();
            step=1;
            starttime=Time.fixedTime;
          }
        }
        else if(step ==1)
        {
            if(Time.fixedTime-starttime>6.0f)
            {
               EnemyIntroOb.active=false;
               step=2;
            }
        }
	}
}
