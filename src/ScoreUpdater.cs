/*
 * Every frame sums both placers' scores and shows the total as two digits. It saves the total as
 * "Current" and raises "Highscore" when the total beats it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUpdater : MonoBehaviour {

	public Foodplacer food,food1;
	public Text text;
	int score;

	void Update () 
	{
		score=food.score+food1.score;
		text.text=score.ToString("00");
		PlayerPrefs.SetInt("Current",score);
		if(PlayerPrefs.GetInt ("Highscore")<score)
		{
			PlayerPrefs.SetInt ("Highscore",score);
		}
	}
}
