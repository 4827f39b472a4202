/*
 * Passes every trigger entry on this object to the Dino component on the object named "Dino",
 * handing itself over so that DealCollider can branch on this object's name.
 */
using UnityEngine;

public class DinoTrigger : MonoBehaviour 
{
    private float triggertime;
    private GameObject triggerobj;
	// Use this for initialization
	void Start () 
    {
        triggertime=Time.deltaTime;
        triggerobj=null;
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    void OnTriggerEnter(Collider obj)
    {
        if(triggerobj!=obj.gameObject)
        {
            GameObject Ob = GameObject.Find("Dino");
            Dino di=(Dino)Ob.GetComponent(typeof(Dino));
            di.DealCollider(this.gameObject,obj);
        }
    }
}
