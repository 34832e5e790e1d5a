/*
 * Shows score, wave and lives on the HUD and writes score and lives through to AllProperties,
 * which holds the lasting values. The local fields are copies used for display and the getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreLevelSetting : MonoBehaviour {

	public Text scoreText;
	public Text levelText;
	public Text lifesText;
	
	private int score;
	private int level;
	private int lifes;
	
	private AllProperties allProperties;
	
	void Awake(){
		allProperties = GameObject.FindGameObjectWithTag ("Temp").GetComponent<AllProperties> ();
		lifes = allProperties.getLifes ();
	}

	void Start () {
		score = allProperties.getScore();
		lifes = allProperties.getLifes ();
		scoreText.text = "Score: "+score;
		lifesText.text = "Lifes: "+lifes;
	}
	
	public void AddScore(int s){
		score+=s;
		scoreText.text = "Score: "+score;
		allProperties.setScore(score);
	}
	
	public int getScore(){
		return score;
	}
	
	public void SetLevel(int l){
		level = l;
		levelText.text = "Wave "+level;
	}
	
	public void SetLifes(int l){
		lifes = l;
		lifesText.text = "Lifes: "+lifes;
		allProperties.setLifes(lifes);
	}
	
	public int getLifes(){
		return lifes;
	}

	/// <summary>
	/// Only raises the stored high score, never lowers it.
	/// </summary>
	public void setHighScore(int s){
		if(s>allProperties.getHighScore()){
			allProperties.setHighScore(s);
		}
	}

	public int getHighScore(){
		return allProperties.getHighScore();
	}

	/// <summary>
	/// Rereads both values after another script changes them, for example after ExtraLifes spends
	/// score on lives.
	/// </summary>
	public void refreshScoreAndLifes(){
		score = allProperties.getScore ();
		lifes = allProperties.getLifes ();
		scoreText.text = "Score: "+score;
		lifesText.text = "Lifes: "+lifes;
	}
}
