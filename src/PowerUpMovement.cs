/*
 * Drives a falling power-up. It moves down each frame and, when it touches the Player-tagged
 * paddle, hands its effect to PlayerPowerUpsController or BollController and then removes itself.
 * The effect is chosen from inspector flag groups, and the first set flag in a fixed order wins,
 * so a prefab should set one flag. Removal goes through the pooling system first and falls back to
 * Destroy.
 */
using UnityEngine;

public class PowerUpMovement : MonoBehaviour {

	public float speed=1.5f;
	private AdvPoolingSystem advPoolingSystem;
	private BollController bollController;
	private PlayerPowerUpsController playerPowerUpsController;

	public BarChange barPowerUps;
	public BollTypes bollTypePowerUps;
	public BollChange bollPowerUps;
	public Others others;

	/// <summary>
	/// The pool, paddle and ball controller are found by tag, so objects with those tags must exist
	/// before a power-up spawns.
	/// </summary>
	void Awake(){
		advPoolingSystem = GameObject.FindGameObjectWithTag ("Polling").GetComponent<AdvPoolingSystem> ();
		playerPowerUpsController = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerPowerUpsController> ();
		bollController = GameObject.FindGameObjectWithTag ("BollController").GetComponent<BollController> ();
	}

	void Start(){
		settingSize (gameObject);
	}

	// Update is called once per frame
	void Update () {
		// Translate works in local space, so a rotated power-up falls along its own down axis.
		transform.Translate (new Vector3 (0, -speed*Time.deltaTime, 0));
	}

	/// <summary>
	/// Sets this object's local y scale to obj's world x scale and keeps obj's local x and z. Start
	/// passes the object itself.
	/// </summary>
	public void settingSize(GameObject obj){
		Vector3 temp = obj.transform.localScale;
		temp.y = GetWorldScale(obj.transform).x;
		transform.localScale = temp;
	}

	/// <summary>
	/// Multiplies local scales up the parent chain and ignores rotation. Example: local (0.5, 0.5,
	/// 1) under a parent at (2, 3, 1) gives (1, 1.5, 1).
	/// </summary>
	public static Vector3 GetWorldScale(Transform transform){
		Vector3 worldScale = transform.localScale;
		Transform parent = transform.parent;
		
		while (parent != null){
			worldScale = Vector3.Scale(worldScale,parent.localScale);
			parent = parent.parent;
		}
		
		return worldScale;
	}

	public void OnTriggerEnter2D(Collider2D other){
		
		// Only the paddle collects power-ups. If no flag is set, the power-up stays and keeps
		// falling.
		if(other.gameObject.tag == "Player"){
			
			if(barPowerUps.isBarShoot){
				playerPowerUpsController.ActivateBarShoot();
				// When the pool's Destroy returns false, the object is destroyed outright. The
				// return also stops any later flags from firing.
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(barPowerUps.isBigBar){
				playerPowerUpsController.ActivateBigBar();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(barPowerUps.isInverseMovement){
				playerPowerUpsController.ActivateBarInverse();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(barPowerUps.isSmallBar){
				playerPowerUpsController.ActivateSmallBar();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollTypePowerUps.isBombBoll){
				bollController.ActivateBombBoll();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollTypePowerUps.isPasserBoll){
				bollController.ActivatePasserBoll();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isBigBoll){
				bollController.ActivateBigBoll();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isBollShoot){
				bollController.ActivateBollShoot();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isDeadBoll){
				bollController.ActivateDestroyBoll();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
		
			if(bollPowerUps.isInfinteBoll){
				bollController.ActivateInfinateBolls();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isSmallBoll){
				bollController.ActivateSmallBoll();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isSpeedDown){
				bollController.ActivateSpeedDown();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isSpeedUp){
				bollController.ActivateSpeedUp();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(bollPowerUps.isThreeBolls){
				bollController.ActivateThreeBolls();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
			
			if(others.isOneUp){
				bollController.ActivateExtraLife();
				if(!advPoolingSystem.Destroy(gameObject))
					Destroy(gameObject);
				return;
			}
		}
	}

	/// <summary>
	/// Serializable, so each flag group appears as a foldout in the inspector.
	/// </summary>
	[System.Serializable]
	public class BarChange{
		public bool isBarShoot ;
		public bool isBigBar ;
		public bool isInverseMovement ;
		public bool isSmallBar ;
	}

	[System.Serializable]
	public class BollTypes{
		public bool isBombBoll ;
		public bool isPasserBoll ;
	}

	[System.Serializable]
	public class BollChange{
		public bool isBigBoll ;
		public bool isBollShoot ;
		public bool isDeadBoll ;
		public bool isInfinteBoll ;
		public bool isSmallBoll ;
		public bool isSpeedDown ;
		public bool isSpeedUp ;
		public bool isThreeBolls ;
	}

	[System.Serializable]
	public class Others{
		public bool isOneUp ;
	}

}
