/*
 * In the editor's Scene view only, draws red lines on a 480-by-854 frame centered on this object,
 * with horizontal guides 180 above the bottom and 70 and 150 below the top.
 */
using UnityEngine;

public class DrawBorder : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    void OnDrawGizmos()
    {
                 Gizmos.color=Color.red;
                 // The bottom edge, then a guide at y-247, which is 180 above it.
                 Gizmos.DrawLine(new Vector3(transform.position.x-240,transform.position.y-427,2),
                 new Vector3(transform.position.x+240,transform.position.y-427,2));
                 Gizmos.DrawLine(new Vector3(transform.position.x-240,transform.position.y-247,2),
                 new Vector3(transform.position.x+240,transform.position.y-247,2)); 
                 // The right edge runs from bottom to top, and the top edge follows it.
                 Gizmos.DrawLine(new Vector3(transform.position.x+240,transform.position.y-427,2),
                 new Vector3(transform.position.x+240,transform.position.y+427,2)); 
                 Gizmos.DrawLine(new Vector3(transform.position.x+240,transform.position.y+427,2),
                 new Vector3(transform.position.x-240,transform.position.y+427,2));
                 // Guides at y+357 and y+277, which are 70 and 150 below the top edge.
                 Gizmos.DrawLine(new Vector3(transform.position.x+240,transform.position.y+357,2),
                 new Vector3(transform.position.x-240,transform.position.y+357,2));
                 Gizmos.DrawLine(new Vector3(transform.position.x+240,transform.position.y+277,2),
                 new Vector3(transform.position.x-240,transform.position.y+277,2));
                 Gizmos.DrawLine(new Vector3(transform.position.x-240,transform.position.y+427,2),
                 new Vector3(transform.position.x-240,transform.position.y-427,2));
    }
}
