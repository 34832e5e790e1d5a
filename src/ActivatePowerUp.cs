/*
 * Spawns powerUpPreFab from the pool where the brick was when the brick object is destroyed, but
 * only while LevelArrangement has powerUpActivate set.
 */
using UnityEngine;

public class ActivatePowerUp : MonoBehaviour {

	public GameObject powerUpPreFab;
	private LevelArrangement levelArrangement;
	private AdvPoolingSystem advPollingSystem;

	void Awake(){
		advPollingSystem = GameObject.FindGameObjectWithTag ("Polling").GetComponent<AdvPoolingSystem> ();
	}

	// Use this for initialization
	void Start () {
		levelArrangement = GameObject.FindGameObjectWithTag ("BrickController").GetComponent<LevelArrangement> ();
	}

	public void OnDestroy(){
		if(levelArrangement.powerUpActivate){
			advPollingSystem.instialize(powerUpPreFab,transform.position,Quaternion.identity);
		}
	}

}
