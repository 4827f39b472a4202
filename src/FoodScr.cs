/*
 * Listens to Click joint messages and acts on each configured pair of source object and message
 * id. Message 1 freezes z position and x/y rotation, leaving movement in the plane and spin about
 * z. Message 2 sets the FixedJoint's break force and torque to 0, so it breaks at the next physics
 * step.
 */
using UnityEngine;

public class FoodScr : MonoBehaviour 
{
    Click cks;
    public int[] MesidArray =new int[5];
    public GameObject[] SrcOjbArray=new GameObject[5];
	// Use this for initialization
	void Start () 
    {
        GameObject GM=GameObject.Find("Main Camera");
        cks=(Click)GM.GetComponent(typeof(Click));
        cks.JointMes+=new Click.JointMessageObj(JointMessage);
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    void OnDestroy()
    {
        cks.JointMes-=new Click.JointMessageObj(JointMessage);
    }
    
    void JointMessage(GameObject src,int Mesid, Vector3 pos)
    {
        // Five slots are scanned, null slots are skipped, and each matching slot applies its
        // action.
        for(int i =0;i<5;i++)
        {
          if(SrcOjbArray[i] !=null)
          {
             if(SrcOjbArray[i]==src && Mesid==MesidArray[i])
             {
                   if(Mesid ==1)
                   {
                      rigidbody.constraints=RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotationX
                                            |RigidbodyConstraints.FreezeRotationY;
                   }
                   else if(Mesid ==2)
                   {
                      FixedJoint fj =(FixedJoint)GetComponent(typeof(FixedJoint));
                      fj.breakForce=0;
                      fj.breakTorque=0;
                   }
             }
          }
        }
    }
}
