/*
 * The level's game-over state, on the Canvas object. ActiveGameOver pauses the game, shows the
 * game-over panel and records the score as high score; Resume hides the panel and ends the pause.
 */
using UnityEngine;

public class UiController : MonoBehaviour {

	public GameObject gameOverPanel;

	private bool isPause;
	private ScoreLevelSetting scoreLevelSetting;

	void Awake(){
		scoreLevelSetting = GameObject.FindGameObjectWithTag ("Temp").GetComponent<ScoreLevelSetting> ();
	}

	public bool getPause(){
		return isPause;
	}

	public void ActiveGameOver(){
		isPause = true;
		gameOverPanel.SetActive (true);
		scoreLevelSetting.setHighScore (scoreLevelSetting.getScore ());
	}

	public void Resume(){
		isPause = false;
		gameOverPanel.SetActive (false);
	}
}
