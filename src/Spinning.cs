using UnityEngine;

/// <summary>
/// Rotates the object about z at speed degrees per second, using a negative angle by default and a
/// positive one when isClockWise is off.
/// </summary>
public class Spinning : MonoBehaviour {
	
	public float speed=5f;
	public bool isClockWise=true;

	private float coEfficeint=-1f;
	
	// Use this for initialization
	void Start () {
		if(!isClockWise){
			coEfficeint =1f;
		}
	}

	void Update () {
		transform.Rotate(new Vector3(0,0,coEfficeint*speed*Time.deltaTime));	
	}
}
