/*
 * Moves one bullet of the paddle or a ball. When the pool hands it out it flies straight up at
 * speed; a hit brick breaks for the same score as a ball gives (its ActivatePowerUp drops the
 * power-up), and on any collision the bullet goes back to the pool.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour {

	public float speed=6f;

	private Rigidbody2D rb;
	private ScoreLevelSetting scoreLevelSetting;
	private AdvPoolingSystem advPoolingSystem;

	void Awake(){
		rb = GetComponent<Rigidbody2D> ();
		scoreLevelSetting = GameObject.FindGameObjectWithTag ("Temp").GetComponent<ScoreLevelSetting> ();
		advPoolingSystem = GameObject.FindGameObjectWithTag ("Polling").GetComponent<AdvPoolingSystem> ();
	}

	public void OnEnable(){
		rb.velocity = Vector2.up * speed;
	}

	public void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "Brick"){
			Destroy (other.gameObject);
			scoreLevelSetting.AddScore (BollMovement.BRICK_SCORE);
		}
		if(!advPoolingSystem.Destroy (gameObject)){
			Destroy (gameObject);
		}
	}
}
