/*
 * Refreshes the mission menu's stage buttons every time the menu is enabled, asking
 * MissionLevelProperties whether each stage is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MissionArragement : MonoBehaviour {

	public List<GameObject> missionsList;

	private MissionLevelProperties missionLevelProperties;

	void Awake(){
		missionLevelProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<MissionLevelProperties> ();
	}

	public void OnEnable(){
		for (int i = 0; i < missionsList.Count; ++i) {
			// Every mission needs a StagesArrangement, and every stage needs an UnLockStage, a
			// Button and at least two children.
			StagesArrangement sa = missionsList[i].GetComponent<StagesArrangement>();
			for (int j = 0; j < sa.stageList.Count; ++j) {
				UnLockStage u = sa.stageList[j].GetComponent<UnLockStage>();
				bool status = missionLevelProperties.getStageStatus(u.missionIndex,u.stageIndex);
				Button b = sa.stageList[j].GetComponent<Button>();
				// Child 0 shows for an unlocked stage and child 1 for a locked one. The button
				// accepts clicks only when the stage is unlocked.
				if(status){
					sa.stageList[j].transform.GetChild(0).gameObject.SetActive(true);
					sa.stageList[j].transform.GetChild(1).gameObject.SetActive(false);
				}else{
					sa.stageList[j].transform.GetChild(0).gameObject.SetActive(false);
					sa.stageList[j].transform.GetChild(1).gameObject.SetActive(true);
				}
				b.interactable = status;
			}
		}
	}
}
