/*
 * The level's brick settings, on the BrickController object. powerUpActivate lets a broken brick
 * drop its power-up (see ActivatePowerUp). missionIndex and stageIndex tell which stage this level
 * is: the HUD shows the stage as the wave, and once no brick is left the level is completed, which
 * shows an interstitial ad and unlocks the mission's next stage.
 */
using UnityEngine;

public class LevelArrangement : MonoBehaviour {

	public bool powerUpActivate;
	public int missionIndex;
	public int stageIndex;
	public PlayAds playAds;

	private bool isCompleted;
	private ScoreLevelSetting scoreLevelSetting;
	private MissionLevelProperties missionLevelProperties;

	void Awake(){
		scoreLevelSetting = GameObject.FindGameObjectWithTag ("Temp").GetComponent<ScoreLevelSetting> ();
		missionLevelProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<MissionLevelProperties> ();
	}

	void Start(){
		scoreLevelSetting.SetLevel (stageIndex);
	}

	void Update(){
		if(isCompleted || GameObject.FindGameObjectsWithTag ("Brick").Length > 0){
			return;
		}
		isCompleted = true;
		playAds.showAd ();
		// The mission's last stage has no next one to open.
		if(stageIndex < MissionLevelProperties.NO_STAGES){
			missionLevelProperties.setStageStatus (missionIndex, stageIndex + 1, true);
		}
	}
}
