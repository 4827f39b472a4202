/*
 * Base class for objects that react to messages from the Click component on the Main Camera. Start
 * subscribes JointMessage to Click's JointMes event. JointMessage passes a message on only when
 * its source and ID match one of the five slots in RecvOjbArray and RecvMesidArray, then calls the
 * DealMessage override for ID 100, 1 or 2.
 */
using UnityEngine;

//一个超类
public class SuperObject : MonoBehaviour
{
	
	protected Click cks;
	public int[] MesArray = new int[5];	//声明消息数组的最大长度为5
	public int[] RecvMesidArray = new int[5];	//消息ID数组的数值为5
	public GameObject[] RecvOjbArray = new GameObject[5];	//企图获得的操作对象的最大值为5
	
	public void Start ()	//注册消息处理程序
	{
		GameObject gob=GameObject.Find("Main Camera");	//找到摄像机找到button的碰撞点，通过碰撞点知道object
		cks=(Click)gob.GetComponent(typeof(Click));	//处理鼠标的一个类
		cks.JointMes += new Click.JointMessageObj(JointMessage);	//委托给JointMessage
	}
	
	public void InitMes()	//初始化消息
	{
		GameObject gob=GameObject.Find("Main Camera");
		cks=(Click)gob.GetComponent(typeof(Click));	//处理鼠标的一个类
		// Each call adds another subscription, so calling both Start and InitMes makes
		// JointMessage run twice per message.
		cks.JointMes += new Click.JointMessageObj(JointMessage);	//委托
	}
	
	void Update ()
	{

	}
	
	public void JointMessage(GameObject src,int Mesid,Vector3 pos)	//pos为获得的点击碰撞点的位置
		//该方法判断消息的来源和消息类型是否合法，合法的话交给DealMessage处理
	{
		for (int i=0;i<5;i++)
		{
			// Slots are checked independently, so a source and ID that match two slots dispatch
			// twice.
			if (RecvOjbArray[i]!=null&&RecvOjbArray[i]==src && Mesid==RecvMesidArray[i]) {	//判断消息来源和消息类型
				if (Mesid==100)
				{
					DealMessage100(pos);
				}
				else if (Mesid==1)
				{
					DealMessage1();
				}
				else if (Mesid==2)
				{
					DealMessage2();
				}	
			}
		}		
	}

	public virtual void DealMessage100(Vector3 pos)	//处理虚鼠标100消息
	{

	}
	
	public virtual void DealMessage1()	//处理虚鼠标1消息
	{
	}

	public virtual void DealMessage2()	//处理虚鼠标2消息
	{
	}
}
