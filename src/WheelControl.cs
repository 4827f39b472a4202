/*
 * Gives this object's WheelCollider a fixed motor torque of 10000 on Awake.
 */
using UnityEngine;

public class WheelControl : MonoBehaviour
{
	public void Awake ()	//本程序声明的是关于轮子的控制
	{
		WheelCollider wc= (WheelCollider)GetComponent(typeof(WheelCollider));	//WheelCollider 碰撞体用于地面的行车物理效果，车体稳定、速度加快
		wc.motorTorque=10000f;	//轮子的转矩
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
