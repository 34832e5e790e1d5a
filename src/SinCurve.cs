/*
 * Moves the object up and down around its starting height on a sine wave in LateUpdate. coEff is
 * the amplitude and degress shifts the phase.
 */
using UnityEngine;

public class SinCurve : MonoBehaviour {

	public float speed=1f;
	public float coEff=1f;
	public float degress=0f;
	private float y;
	
	// Use this for initialization
	void Start () {
		y = transform.position.y;
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		Vector3 temp = transform.position;
		temp.y = y+Mathf.Sin(Time.time*speed+Mathf.Deg2Rad*degress)*coEff;
		transform.position = temp;
	}
}
