using UnityEngine;

/// <summary>
/// Map select screen: the maps stand side by side with the current map at x 0. A release on another
/// map makes it current and slides the maps until it stands at x 0; a release on the centred map
/// opens its level select unless it is locked. A release on the back button returns to the menu.
/// </summary>
public class BigLevel : MonoBehaviour
{
	public float MapSpace=400;
	public float MapSpeed=960;
	
	ManageData gd;
	Sound sd;
	SplashScreen sps;
	GameObject[] MapObj=new GameObject[3];
	GameObject BackObj;
	
	void Start ()
	{
		GameObject gob=GameObject.Find("MapData");
		gd=(ManageData)gob.GetComponent(typeof(ManageData));
		for (int i=0;i<3;i++)
		{
			MapObj[i]=GameObject.Find("Map"+(i+1));
			MapObj[i].transform.position=new Vector3((i-gd.CurrentMap)*MapSpace,MapObj[i].transform.position.y,MapObj[i].transform.position.z);
		}
		BackObj=GameObject.Find("BackButton");
		sps=(SplashScreen)GetComponent(typeof(SplashScreen));
		gob=GameObject.Find("RecvClick");
		RecvTouch rt=(RecvTouch)gob.GetComponent(typeof(RecvTouch));
		rt.JointMes+=new Click.JointMessageObj(JointMessage);
		gob=GameObject.Find("ManSound");
		sd=(Sound)gob.GetComponent(typeof(Sound));
		if (!sd.isPlaying("start"))
			sd.PlaySource("start",true,2);
	}
	
	void Update ()
	{
		float x=Mathf.MoveTowards(MapObj[0].transform.position.x,-gd.CurrentMap*MapSpace,MapSpeed*Time.deltaTime);
		for (int i=0;i<3;i++)
			MapObj[i].transform.position=new Vector3(x+i*MapSpace,MapObj[i].transform.position.y,MapObj[i].transform.position.z);
	}
	
	public void JointMessage(GameObject src,int Mesid,Vector3 pos)
	{
		if (Mesid!=100)
			return;
		if (src==BackObj)
		{
			sd.PlaySource("button",false,1);
			Application.LoadLevel("start");
		}
		for (int i=0;i<3;i++)
		{
			if (src==MapObj[i])
			{
				if (i!=gd.CurrentMap)
				{
					gd.CurrentMap=i;
				}
				else if (MapObj[i].transform.position.x==0 && gd.Map[i].MapState>0)
				{
					sps.levelToLoad="smalllevel";
					sps.StartFade();
				}
			}
		}
	}
}
