/*
 * Tags a stage button with the mission and stage indices used in the unlock lookup.
 */
using UnityEngine;

public class UnLockStage : MonoBehaviour {

	public int missionIndex;
	public int stageIndex;
}
