/*
 * Bounces the object up from its start height. The absolute sine keeps it at or above the start
 * and peaks coEff higher.
 */
using UnityEngine;

public class NewPattern2 : MonoBehaviour {

	public float degress=0f;
	private float y;
	public float speed=1f;
	public float coEff=1f;
	// Use this for initialization
	void Start () {
		y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 temp = transform.position;
		temp.y = y + Mathf.Abs(Mathf.Sin(Time.time*speed+Mathf.Deg2Rad*degress)*coEff);
		transform.position = temp;
	}
}
