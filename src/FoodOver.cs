/*
 * Sets this sprite to the atlas entry "food" plus MapData's FoodType, and plays a fall sound when
 * it hits anything whose name lacks "PlateEnemy", at most once every 0.5 seconds.
 */
using UnityEngine;

public class FoodOver : MonoBehaviour 
{
    private Sound sd;
    private float PlayStart;
	// Use this for initialization
	void Start () 
    {
        GameObject ob = GameObject.Find("ManSound");
        sd= (Sound)ob.GetComponent(typeof(Sound));
        // Starting the timer here also mutes any collision in the first 0.5 seconds.
        PlayStart=Time.fixedTime;
        ob = GameObject.Find("MapData");
        ManageData ack = (ManageData)ob.GetComponent(typeof(ManageData));
       exSprite sp=(exSprite)this.gameObject.GetComponent(typeof(exSprite));
       int index= sp.atlas.GetIndexByName("food"+ack.FoodType);
       sp.SetSprite(sp.atlas,index,false); 
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    void OnCollisionEnter(Collision obj) 
    {
       if(obj.gameObject.name.IndexOf("PlateEnemy")<0 
          && Time.fixedTime-PlayStart>0.5f)
        {
           sd.PlaySource("fall2",false,1);
           PlayStart=Time.fixedTime;
        }
    }
}
