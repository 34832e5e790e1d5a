/*
 * Snaps this object onto trackingObj's position every frame, copying all three coordinates.
 */
using UnityEngine;

public class Tracking : MonoBehaviour {
	
	public GameObject trackingObj;
	
	void Update () {
		Vector3 temp=trackingObj.transform.position;
		transform.position=temp;
	}
	
}
