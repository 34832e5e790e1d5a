/*
 * Moves one ball. LaunchBoll sends the waiting ball up from the paddle; while it flies, Update keeps
 * its speed at BollController's bollSpeed, and its size follows bollSize, so the speed ramp and the
 * size and speed power-ups reach every ball. A hit brick breaks for score; a bomb ball also breaks
 * the bricks around it, and a passer ball breaks them as a trigger and passes through. At the
 * DeadZone the ball is lost, and with the last ball the paddle explodes. The Activate methods only
 * set flags that the next Update consumes, because BollController calls them while it loops over
 * its ball list.
 */
using UnityEngine;
using System.Collections;

public class BollMovement : MonoBehaviour {

	public GameObject bollBulletPreFab;

	public const int BRICK_SCORE = 10;
	public const float SMALL_BOLL_SIZE = 0.25f;
	public const float BIG_BOLL_SIZE = 0.5f;
	public const float SPEED_STEP = 1f;
	/// <summary>
	/// Degrees by which the two balls of the three balls power-up turn away from this ball's course.
	/// </summary>
	public const float THREE_BOLLS_ANGLE = 30f;

	private bool isThreeBolls;
	private bool isDestroy;
	private bool isSmallBoll;
	private bool isBigBoll;
	private bool isSpeedUp;
	private bool isSpeedDown;
	private bool isShoot;
	/// <summary>
	/// Lasts until the ball is lost or replaced: the ball bounces back up from the DeadZone.
	/// </summary>
	private bool isInfinate;

	private Rigidbody2D rb;
	private BollController bollController;
	private AllProperties allProperties;
	private ScoreLevelSetting scoreLevelSetting;
	private AdvPoolingSystem advPoolingSystem;

	void Awake(){
		rb = GetComponent<Rigidbody2D> ();
		bollController = GameObject.FindGameObjectWithTag ("BollController").GetComponent<BollController> ();
		allProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<AllProperties> ();
		scoreLevelSetting = GameObject.FindGameObjectWithTag ("Temp").GetComponent<ScoreLevelSetting> ();
		advPoolingSystem = GameObject.FindGameObjectWithTag ("Polling").GetComponent<AdvPoolingSystem> ();
	}

	/// <summary>
	/// A ball taken from the pool starts ordinary.
	/// </summary>
	public void OnEnable(){
		isThreeBolls = isDestroy = isSmallBoll = isBigBoll = isSpeedUp = isSpeedDown = isShoot = isInfinate = false;
	}

	void Update () {
		if(isDestroy){
			Lose ();
			return;
		}

		if(isSmallBoll || isBigBoll){
			bollController.bollSize = isSmallBoll ? SMALL_BOLL_SIZE : BIG_BOLL_SIZE;
			// Both sizes use BollController's one timer, so a second pickup restarts it.
			bollController.StopCoroutine ("BollSizeChanger");
			bollController.StartCoroutine ("BollSizeChanger", isSmallBoll ? allProperties.getSmallBollLifeTime () : allProperties.getBigBollLifeTime ());
			isSmallBoll = isBigBoll = false;
		}

		if(isSpeedUp || isSpeedDown){
			// The restarted timer takes back only the new step, so the pending one goes first.
			bollController.bollSpeed -= bollController.deltaBollSpeed;
			bollController.deltaBollSpeed = isSpeedUp ? SPEED_STEP : -SPEED_STEP;
			bollController.bollSpeed += bollController.deltaBollSpeed;
			bollController.StopCoroutine ("BollSpeedChanger");
			bollController.StartCoroutine ("BollSpeedChanger", isSpeedUp ? allProperties.getBollSpeedUpLifeTime () : allProperties.getBollSpeedDownLifeTime ());
			isSpeedUp = isSpeedDown = false;
		}

		if(isThreeBolls){
			Vector2 velocity = rb.isKinematic ? Vector2.up * bollController.bollSpeed : rb.velocity;
			GameObject bollType = bollController.bollTypes[(int)bollController.CurrentbollType];
			for(int side = -1; side <= 1; side += 2){
				GameObject boll = advPoolingSystem.instialize (bollType, transform.position, transform.rotation);
				boll.GetComponent<Rigidbody2D> ().isKinematic = false;
				boll.GetComponent<Rigidbody2D> ().velocity = Quaternion.Euler (new Vector3 (0, 0, side * THREE_BOLLS_ANGLE)) * velocity;
				bollController.AddBollToTheList (boll);
			}
			isThreeBolls = false;
		}

		if(isShoot){
			StopCoroutine ("BulletSpawn");
			StartCoroutine ("BulletSpawn");
			isShoot = false;
		}

		Vector3 temp = transform.localScale;
		temp.x = bollController.bollSize;
		temp.y = bollController.bollSize;
		transform.localScale = temp;
		if(!rb.isKinematic){
			rb.velocity = rb.velocity.normalized * bollController.bollSpeed;
		}
	}

	IEnumerator BulletSpawn(){
		for (int i = 0; i < allProperties.getSmallBulletNo (); ++i) {
			advPoolingSystem.instialize (bollBulletPreFab, transform.position, Quaternion.identity);
			yield return new WaitForSeconds (0.1f);
		}
	}

	public void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "Brick"){
			BreakBrick (other.gameObject);
		}
	}

	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "DeadZone"){
			if(isInfinate){
				Vector2 temp = rb.velocity;
				temp.y = Mathf.Abs (temp.y);
				rb.velocity = temp;
			}else{
				Lose ();
			}
		}else if(other.gameObject.tag == "Brick" && bollController.CurrentbollType == BollController.DiffBolls.passer){
			BreakBrick (other.gameObject);
		}
	}

	/// <summary>
	/// Destroying the brick lets its ActivatePowerUp drop the power-up.
	/// </summary>
	private void BreakBrick(GameObject brick){
		Vector3 center = brick.transform.position;
		Destroy (brick);
		scoreLevelSetting.AddScore (BRICK_SCORE);
		if(bollController.CurrentbollType == BollController.DiffBolls.bomb){
			foreach(GameObject other in GameObject.FindGameObjectsWithTag ("Brick")){
				if(other != brick && Vector3.Distance (other.transform.position, center) <= allProperties.getBombBollExplosionRange ()){
					Destroy (other);
					scoreLevelSetting.AddScore (BRICK_SCORE);
				}
			}
		}
	}

	/// <summary>
	/// BollController spawns the next ball, for a life, once none is left.
	/// </summary>
	private void Lose(){
		bollController.RemoveBollFromList (gameObject);
		if(!advPoolingSystem.Destroy (gameObject)){
			Destroy (gameObject);
		}
		if(bollController.transform.childCount == 0){
			GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerMovement> ().DestroyPlayer ();
		}
	}

	public void LaunchBoll(){
		rb.isKinematic = false;
		rb.velocity = Vector2.up * bollController.bollSpeed;
	}

	public void ActivateThreeBolls(){
		isThreeBolls = true;
	}

	public void ActivateInfinateBolls(){
		isInfinate = true;
	}

	public void ActivateDestroyBoll(){
		isDestroy = true;
	}

	public void ActivateSmallBoll(){
		isSmallBoll = true;
		isBigBoll = false;
	}

	public void ActivateBigBoll(){
		isBigBoll = true;
		isSmallBoll = false;
	}

	public void ActivateSpeedUp(){
		isSpeedUp = true;
		isSpeedDown = false;
	}

	public void ActivateSpeedDown(){
		isSpeedDown = true;
		isSpeedUp = false;
	}

	public void ActivateBollShoot(){
		isShoot = true;
	}
}
