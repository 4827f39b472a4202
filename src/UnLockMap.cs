/*
 * Plays an unlock effect for one map once the shared data marks it ready and the map is near x =
 * 0. Step 0 waits for MapState 1 and |x| below 5, sets MapState to 2, and switches the map and its
 * lock to a transparent shader. Step 1 fades both out, swaps in txtMap and hides the lock. Step 2
 * fades the map back in, and step 3 does nothing.
 */
using UnityEngine;

public class UnLockMap : MonoBehaviour
{
	ManageData gd;
	public int MapIndex=0;
	int Step=0;
	
	GameObject LockObj;
	public Texture txtMap;
	
	/// <summary>
	/// At 0.5 per second each fade takes about two seconds: alpha goes from 1 to 0 in step 1 and
	/// from 0 to 1 in step 2.
	/// </summary>
	float alpha=1;

	void Start ()
	{
		GameObject gob = GameObject.Find("MapData");
		// gd stays null when no object named MapData exists.
		gd=null;
		if (gob!=null)
			gd=(ManageData)gob.GetComponent(typeof(ManageData));
		LockObj=GameObject.Find("Lock"+(MapIndex+1));
	}
	

	void Update ()
	{
		if (Step==0)
		{
			if (gd.Map[MapIndex].MapState==1)
			{
				if(Mathf.Abs(transform.position.x)<5)
				{
					Step=1;
					gd.Map[MapIndex].MapState=2;
					Shader tranShader=Shader.Find("Transparent/Diffuse");
				
					if (LockObj)
					{
						renderer.material.shader=tranShader;
						LockObj.renderer.material.shader=tranShader;
					}
				}
			}
		}
		else if (Step==1)
		{
			DealUnlock();
		}
		else if (Step==2)
		{
			DealMapDisplay();
		}
		
	}

	void DealMapDisplay()
	{
		alpha+=0.5f*Time.deltaTime;
		Color lc=LockObj ? LockObj.renderer.material.color : renderer.material.color;
		if (alpha<1.0f)
		{
			renderer.material.color=new Color(lc.r,lc.g,lc.b,Mathf.Clamp01(alpha));
		}
		else 
		{
			renderer.material.color=new Color(lc.r,lc.g,lc.b,Mathf.Clamp01(1.0f));
			Step=3;
		}
	}
	
	void DealUnlock()
	{
		alpha+=-0.5f*Time.deltaTime;
		if (alpha<0)
		{
			alpha=0.0f;
			// The texture is swapped at alpha 0, while the map is invisible. Without a lock
			// object the map keeps its own color.
			gameObject.renderer.materials[0].mainTexture= txtMap;
			
			Color lc=LockObj ? LockObj.renderer.material.color : renderer.material.color;
			renderer.material.color=new Color(lc.r,lc.g,lc.b,Mathf.Clamp01(alpha));
			Step=2;
			if (LockObj)
				LockObj.active=false;
		}
		else 
		{
			if (LockObj!=null)
			{
				LockObj.renderer.material.color=new Color(LockObj.renderer.material.color.r,LockObj.renderer.material.color.g,LockObj.renderer.material.color.b,Mathf.Clamp01(alpha));
				renderer.material.color=new Color(LockObj.renderer.material.color.r,LockObj.renderer.material.color.g,LockObj.renderer.material.color.b,Mathf.Clamp01(alpha));
			}
		}
	}
}
