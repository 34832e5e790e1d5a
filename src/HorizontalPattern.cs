/*
 * Gives the object one sideways push when it starts, to the left unless isLeft is off. If it has
 * no Rigidbody2D, a non-kinematic one is added first so the force takes effect.
 */
using UnityEngine;

public class HorizontalPattern : MonoBehaviour {

	public float force=25f;
	public bool isLeft=true;
	private int coEfficent=-1;

	// Use this for initialization
	void Start () {
		if(!isLeft){
			coEfficent =1;
		}
		if(!GetComponent<Rigidbody2D>()){gameObject.AddComponent<Rigidbody2D>();}
		GetComponent<Rigidbody2D>().isKinematic=false;
		GetComponent<Rigidbody2D>().AddForce(new Vector3(coEfficent*force,0,0));
	}
	
	// Update is called once per frame
	void Update () {

	}

}
