/*
 * Lets the player trade score for extra lives. AddLife and SubtractLife build a pending purchase
 * in lifes and score, and Submit commits it to AllProperties, closes the panel and refreshes the
 * HUD. OnEnable clears any pending purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraLifes : MonoBehaviour {

	public Text extraLifesText;
	public Text extraScoreText;
	public Text nextLifeScoreText;
	public WindowPanelManager windowPanelManger;

	private int score;
	private int lifes;
	private int currLifes;
	private int nextLifeScore;
	private const int MAX_MAINTAINABLE_LIFES = 20;
	/// <summary>
	/// Each life costs 30 times the number of lives above the minimum it would give. With 3 current
	/// lives and a minimum of 3, the first costs 30 and the second 60, 90 in total.
	/// </summary>
	private const int SCORE_MULTI_FACTOR = 30;
	private AllProperties allProperties;
	private ScoreLevelSetting scoreLevelSetting;

	void Awake(){
		allProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<AllProperties> ();
		scoreLevelSetting = GameObject.FindGameObjectWithTag("Temp").GetComponent<ScoreLevelSetting>();
		currLifes = allProperties.getLifes ();
	}

	public void OnEnable(){
		score = 0;
		lifes = 0;
		currLifes = allProperties.getLifes ();
		CalculateNextLifeScore ();
		refreshText ();
	}

	private void CalculateNextLifeScore(){
		nextLifeScore = (currLifes + lifes - allProperties.getMinLifes()+1) * SCORE_MULTI_FACTOR;
		nextLifeScoreText.text = nextLifeScore.ToString ();
	}

	public void AddLife(){
		// Owned plus pending lives never go past 20.
		if (currLifes + lifes >= MAX_MAINTAINABLE_LIFES)
			return;
		lifes++;
		score += (currLifes + lifes - allProperties.getMinLifes ()) * SCORE_MULTI_FACTOR;
		// A purchase that would cost more than the stored score is undone at once.
		if (score > allProperties.getScore ()) {
			SubtractLife();			
		}
		CalculateNextLifeScore ();
		refreshText ();
	}

	public void SubtractLife(){
		if (lifes <= 0)
			return;
		
		// Refunds the cost of the most recently added life, matching the charge AddLife made.
		score -= (currLifes + lifes - allProperties.getMinLifes ()) * SCORE_MULTI_FACTOR;
		lifes--;
		CalculateNextLifeScore ();
		refreshText ();
	}

	private void refreshText(){
		extraLifesText.text = lifes.ToString ();
		extraScoreText.text = score.ToString ();
	}

	public void Submit(){
		allProperties.setLifes (allProperties.getLifes () + lifes);
		allProperties.setScore (allProperties.getScore () - score);
		lifes = 0;
		score = 0;
		currLifes = allProperties.getLifes ();
		refreshText ();
		
		if(GetComponent<Animator>()){
			windowPanelManger.CloseCurrent ();
		}else{
			gameObject.SetActive(false);
		}
		scoreLevelSetting.refreshScoreAndLifes();
	}

}
