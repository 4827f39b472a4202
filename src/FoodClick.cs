/*
 * Listens to StartMenu mouse messages: a click on this object plays a button sound and scales it
 * to 1.1, and a click elsewhere resets "FoodAnim" to scale 1. OnDestroy unsubscribes.
 */
using UnityEngine;

public class FoodClick : MonoBehaviour 
{
    StartMenu sms;
    int state;
    
    private Sound sd;
	// Use this for initialization
	void Start () 
    {
        state=0;
        GameObject Gm=GameObject.Find("Main Camera");
        sms=(StartMenu)Gm.GetComponent(typeof(StartMenu));
        sms.MouseMes+=new StartMenu.MouseDownObj(MouseMessage);
        Gm=GameObject.Find("ManSound");
        sd=(Sound)Gm.GetComponent(typeof(Sound));
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    void OnDestroy()
    {
        // A new delegate for the same target and method compares equal, so this removes the
        // handler that Start added.
        sms.MouseMes-=new StartMenu.MouseDownObj(MouseMessage);
    }
    
   public void MouseMessage(GameObject src,int Mesid,Vector3 pos)
   {
        if(src==this.gameObject)
        {
            // The scale test keeps a repeated click from playing the sound again.
            if(this.gameObject.transform.localScale.x!=1.1f)
            {
                sd.PlaySource("button",false,1);
                this.gameObject.transform.localScale=new Vector3(1.1f,1.1f,1);
                state=1;
            }
        }
        else
        {
             if(this.gameObject.transform.localScale.x!=1.0f)
             {
                  GameObject OBjDown=GameObject.Find("FoodAnim");
                  OBjDown.transform.localScale=new Vector3(1,1,1);
                  state=0;
             }
        }
   }
   
	
    

}
