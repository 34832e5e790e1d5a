/*
 * Per-object flags; Teleporter toggles isEnter so that every other trigger entry skips
 * teleporting.
 */
using UnityEngine;

public class Properties : MonoBehaviour {

	[HideInInspector]
	public bool isEnter;
	[HideInInspector]
	public bool isTeleporting;
}
