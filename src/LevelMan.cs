using UnityEngine;

/// <summary>
/// The rate panel on the results screen. While it is up (state 1) Level holds its buttons, and a
/// release on "RateButton" or "LaterButton" closes it.
/// </summary>
public class LevelMan : MonoBehaviour
{
	/// <summary>
	/// 0 normal, 1 rate panel up.
	/// </summary>
	public int state=0;
	
	GameObject RatePanel;
	ManageData gd;
	RaycastHit hitt=new RaycastHit();
	
	void Start ()
	{
		GameObject gob=GameObject.Find("MapData");
		gd=(ManageData)gob.GetComponent(typeof(ManageData));
		RatePanel=GameObject.Find("RatePanel");
		RatePanel.SetActiveRecursively(false);
	}
	
	public void Deactivelevel()
	{
		RatePanel.SetActiveRecursively(true);
		state=1;
	}
	
	void Update ()
	{
		if (state!=1 || !Input.GetMouseButtonUp(0))
			return;
		Ray ray=camera.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray,out hitt,float.PositiveInfinity,256);
		if (null==hitt.transform)
			return;
		if (hitt.transform.gameObject.name=="RateButton")
		{
			Level lv=(Level)GetComponent(typeof(Level));
			if (lv.ShowRateDlg())
				gd.bRate=1;
		}
		else if (hitt.transform.gameObject.name!="LaterButton")
		{
			return;
		}
		RatePanel.SetActiveRecursively(false);
		state=0;
	}
}
