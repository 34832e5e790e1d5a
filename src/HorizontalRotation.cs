/*
 * Starts the object spinning about its own forward axis once at start. Gravity is off, position
 * and x/y rotation are frozen and angular drag is zero, so only a z spin remains and drag does not
 * slow it.
 */
using UnityEngine;

public class HorizontalRotation : MonoBehaviour {

	public float force=500f;
	public bool isLeft=true;
	private int coEfficent=-1;
	
	// Use this for initialization
	void Start () {
		if(!isLeft){
			coEfficent =1;
		}
		if(!GetComponent<Rigidbody>()){gameObject.AddComponent<Rigidbody>();}
		GetComponent<Rigidbody>().useGravity=false;
		GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		GetComponent<Rigidbody>().angularDrag=0f;
		GetComponent<Rigidbody>().AddTorque(transform.forward*force*coEfficent,ForceMode.VelocityChange);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
