/*
 * The level's brick settings, on the BrickController object. powerUpActivate lets a broken brick
 * drop its power-up (see ActivatePowerUp).
 */
using UnityEngine;

public class LevelArrangement : MonoBehaviour {

	public bool powerUpActivate;
}
