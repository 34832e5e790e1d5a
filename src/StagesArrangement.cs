/*
 * Lists one mission's stage button objects for MissionArragement to lock or unlock.
 */
using UnityEngine;
using System.Collections.Generic;

public class StagesArrangement : MonoBehaviour {

	public List<GameObject> stageList;

}
