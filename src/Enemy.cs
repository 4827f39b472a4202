/*
 * When tracked food hits this enemy, it removes the food through Dino, places a copy of the
 * particle prefab 30 units below the food and plays a sound; AttackOver returns the sprite to its
 * default animation.
 */
using UnityEngine;

public class Enemy : MonoBehaviour 
{
    //剪切动画的资源
    
    public GameObject particle;
    
    private Sound sd;
	void Start () 
    {
        GameObject ob = GameObject.Find("ManSound");
        sd= (Sound)ob.GetComponent(typeof(Sound));
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    void OnCollisionEnter(Collision obj)
    {
        GameObject Ob = GameObject.Find("Dino");
        Dino di=(Dino)Ob.GetComponent(typeof(Dino));
        // bremove is true, so the food leaves Dino's list here; Unity destroys objects at the end
        // of the frame, so its position can still be read.
        if(di.isFoodCollider(obj,true))
        {
             GameObject CpyC =Instantiate(particle) as GameObject;
             GameObject foodGo = obj.gameObject;
             CpyC.transform.position =new Vector3(foodGo.transform.position.x,foodGo.transform.position.y-30,foodGo.transform.position.z);
             sd.PlaySource("FoodDis",false,1);
        }
    }
    void AttackOver()
    {
         exSpriteAnimation ea= (exSpriteAnimation)GetComponent(typeof(exSpriteAnimation));
        
         ea.Stop();
         ea.PlayDefault();
    }
}
