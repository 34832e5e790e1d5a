/*
 * Applies paddle power-ups. The Activate methods only set flags; the next Update consumes each
 * flag, changes the paddle and starts a named timer coroutine that undoes the change after a
 * lifetime read from AllProperties. Size effects go through barSize, which Update copies into the
 * x scale whenever they differ. Shooting fires pooled bullets from the bulletPos points, and
 * inversion flips PlayerMovement.inverseVariable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerPowerUpsController : MonoBehaviour {

	public GameObject barBulletPreFab;
	public List<GameObject> bulletPos;

	/// <summary>
	/// One-frame request flags. The Activate methods set them and Update clears each one once it
	/// has handled it.
	/// </summary>
	private bool isBigBar;
	private bool isSmallBar;
	private bool isShoot;
	private bool isBarInverse;

	/// <summary>
	/// Target x scale. BarSizeChanger resets it to medium when time is up, and Update copies it
	/// into the transform.
	/// </summary>
	private float barSize;
	public const float DEFAULT_MEDIUM_BAR_SIZE=1f;
	public const float DEFAULT_BIG_BAR_SIZE=1.3f;
	public const float DEFAULT_SMALL_BAR_SIZE=0.7f;

	private AllProperties allProperties;
	private PlayerMovement playerMovement;
	private AdvPoolingSystem advPoolingSystem;

	void Awake(){
		allProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<AllProperties> ();
		playerMovement = GetComponent<PlayerMovement> ();
		advPoolingSystem = GameObject.FindGameObjectWithTag ("Polling").GetComponent<AdvPoolingSystem> ();
	}

	/// <summary>
	/// Deactivating the paddle stops the timers, so the paddle of a new life starts normal.
	/// </summary>
	void OnEnable ()
	{
		barSize = DEFAULT_MEDIUM_BAR_SIZE;
		playerMovement.inverseVariable = 1;
	}
	
	void Update () {

		if(isBigBar || isSmallBar){

			if(isBigBar){
				barSize = DEFAULT_BIG_BAR_SIZE;
				Vector3 temp = transform.localScale;
				temp.x = barSize;
				transform.localScale = temp;
				
				// Both sizes use the same coroutine name, so picking up either size cancels any
				// pending reset and restarts the lifetime from zero.
				StopCoroutine ("BarSizeChanger");
				StartCoroutine ("BarSizeChanger",allProperties.getBigBarLifeTime());
				isBigBar = false;
			}

			if(isSmallBar){
				barSize = DEFAULT_SMALL_BAR_SIZE;
				Vector3 temp = transform.localScale;
				temp.x = barSize;
				transform.localScale = temp;

				StopCoroutine ("BarSizeChanger");
				StartCoroutine ("BarSizeChanger",allProperties.getSmallBarLifeTime());
				isSmallBar = false;
			}
		}
		else{
			// Applies the reset that BarSizeChanger made once its time ran out.
			if(barSize!=transform.localScale.x){
				Vector3 temp = transform.localScale;
				temp.x = barSize;
				transform.localScale = temp;
			}
		}

		if(isShoot){
			// Stopping first means a second shoot pickup restarts the volley instead of running
			// two volleys at once.
			StopCoroutine ("BulletSpawn");
			StartCoroutine ("BulletSpawn");
			isShoot = false;
		}

		if(isBarInverse){
			playerMovement.inverseVariable =-1;
			StopCoroutine ("BarMovementChanger");
			StartCoroutine ("BarMovementChanger",allProperties.getBarInverseMovementLifeTime());
			isBarInverse = false;
		}
	}
	
	IEnumerator BarSizeChanger(float time)
	{
		yield return new WaitForSeconds (time);
		barSize = DEFAULT_MEDIUM_BAR_SIZE;
		yield return null;
	}	

	IEnumerator BulletSpawn()
	{
		// Bullets cycle through the spawn points. With 3 bullets and 2 points they use points 0, 1
		// and 0, spaced 0.1 s apart.
		for (int i = 0; i <allProperties.getBarBulletNo (); ++i) {
			advPoolingSystem.instialize(barBulletPreFab,bulletPos[(int)Mathf.Repeat(i,bulletPos.Count)].transform.position,
			                            bulletPos[(int)Mathf.Repeat(i,bulletPos.Count)].transform.rotation);
			yield return new WaitForSeconds(0.1f);
		}

		yield return null;
	}
	
	IEnumerator BarMovementChanger(float time)
	{
		yield return new WaitForSeconds (time);
		playerMovement.inverseVariable =1;
		yield return null;
	}

	/// <summary>
	/// Clearing the other size flag means only the latest size pickup counts when both arrive
	/// before the same Update.
	/// </summary>
	public void ActivateBigBar(){
		isBigBar = true;
		isSmallBar = false;
	}

	public void ActivateSmallBar(){
		isSmallBar = true;
		isBigBar = false;
	}

	public void ActivateBarShoot(){
		isShoot = true;
	}

	public void ActivateBarInverse(){
		isBarInverse = true;
	}

}
