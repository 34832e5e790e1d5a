/*
 * Swings the object along x or y around its starting position on a cosine wave. speed sets the
 * frequency, coEff the amplitude and degress a phase shift, so coEff 1 moves it between start-1
 * and start+1.
 */
using UnityEngine;

public class CosCurve : MonoBehaviour {

	public float speed=1f;
	public float coEff=1f;
	public float degress=0f;
	private float x;
	private float y;

	public bool isXaxis;

	// Use this for initialization
	void Start () {
		x = transform.position.x;
		y = transform.position.y;
	}

	public void LateUpdate(){
		Vector3 temp = transform.position;
		if(isXaxis){
			temp.x = x+Mathf.Cos(Time.time*speed+Mathf.Deg2Rad*degress)*coEff;
		}else{
			temp.y = y+Mathf.Cos(Time.time*speed+Mathf.Deg2Rad*degress)*coEff;	
		}
		transform.position = temp;
	}
}
