using UnityEngine;

/// <summary>
/// Turns the pointer into messages for the objects on layer 8 under it: 2 on the frame a press
/// starts, 1 on every frame it is held, 100 on release. src is null when nothing is hit.
/// </summary>
public class Click : MonoBehaviour
{
	public delegate void JointMessageObj(GameObject src,int Mesid,Vector3 pos);
	public event JointMessageObj JointMes;
	
	RaycastHit hitt=new RaycastHit();
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
			SendMes(2);
		if (Input.GetMouseButton(0))
			SendMes(1);
		else if (Input.GetMouseButtonUp(0))
			SendMes(100);
	}
	
	void SendMes(int Mesid)
	{
		Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray,out hitt,float.PositiveInfinity,256);
		GameObject src=null;
		if (null!=hitt.transform)
			src=hitt.transform.gameObject;
		if (JointMes!=null)
			JointMes(src,Mesid,hitt.point);
	}
}
