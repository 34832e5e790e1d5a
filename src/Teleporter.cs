/*
 * Moves a ball or bullet that enters this trigger to teleportingPoint, keeping its velocity. The y
 * velocity is flipped when inverse is set.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {

	public Transform teleportingPoint;
	public bool inverse;

	public void OnTriggerEnter2D(Collider2D other){
		
		if(teleportingPoint.gameObject){
			
			if(other.gameObject.tag=="Boll" || other.gameObject.tag=="Bullet"){
				if(!other.gameObject.GetComponent<Properties> ().isEnter)
				{					
					// The object keeps its offset from the teleporter centre. Example: teleporter
					// at (1, 0) and ball at (1.2, 0.5) give distX -0.2 and distY -0.5, so a point
					// at (-3, 4) places the ball at (-2.8, 4.5).
					float distX = transform.position.x - other.gameObject.transform.position.x;
					float distY = transform.position.y - other.gameObject.transform.position.y;
					Vector2 tempVelocity = other.gameObject.GetComponent<Rigidbody2D>().velocity;

					other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
					Vector3 tempT = teleportingPoint.position;
					tempT.x -= distX;
					tempT.y -= distY;
					other.gameObject.transform.position = tempT;
					other.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
					if(inverse){
						tempVelocity.y *=-1;
					}
					other.gameObject.GetComponent<Rigidbody2D>().velocity =tempVelocity;
				}					
				// Entries alternate: one entry teleports and sets the flag, and the next only
				// clears it. A ball landing inside another Teleporter's trigger is therefore not
				// sent straight back.
				other.gameObject.GetComponent<Properties> ().isEnter = !other.gameObject.GetComponent<Properties> ().isEnter;
			}
		}
	}

}
