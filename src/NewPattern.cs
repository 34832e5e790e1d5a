/*
 * Places the object each frame at an offset from refCenterPoint whose direction turns by 0.01
 * radians per frame. The offset length is radius*eSpeed*Time.deltaTime, for example 100*2*0.02 = 4
 * units.
 */
using UnityEngine;

public class NewPattern : MonoBehaviour {
	
	public Transform refCenterPoint;
	
	public float eSpeed=2f;
	
	public float angle=45f;
	public float radius=100f;
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		circletop();
	}

	private void circletop(){
		float x = radius * Mathf.Cos(angle);
	    float y = radius * Mathf.Sin(angle);
		
		Vector2 pos = refCenterPoint.position;
		transform.position = pos + new Vector2(x,y)*eSpeed*Time.deltaTime;
		angle += 0.01f;
	}

}
