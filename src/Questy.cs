/*
 * Tracks one quest at a time, either a total-score target or a high-score target, and keeps its
 * progress in PlayerPrefs. Start restores the saved quest number, targets, XP, level and label
 * texts. updateQuests reads the current scores from Boat's static fields, updates the top label,
 * picks a new quest with new targets once a goal is met, and saves everything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Questy : MonoBehaviour {
	//deklaracja zmiennych
	public Boat mainScript;
	public Text QuestTop;
	public Text QuestMiddle;
	public Text QuestBottom;

	public static int Xp;
	public static int level;
	private float multiplier;
	private string xpKey = "xp";
	private string levelKey = "level";
	private string questTopKey = "QuestTop";
	private string questMiddleKey = "QuestMiddle";
	private string questBottomKey = "QuestBottom";

	/// <summary>
	/// Both values are copied from Boat's statics when the component is created. updateQuests
	/// refreshes them first, so GenerateNewQuest sets targets from current scores when called from
	/// there.
	/// </summary>
	private int total = Boat.totalScore ;
	private int high = Boat.Highscore;
	private int targetTotalScore;
	private int targetHighScore;
	private int quest;
	private string questKey = "i";
	private string targetTotalScoreKey = "targetTotalScore";
	private string targetHighScoreKey = "targetHighScore";

	// Use this for initialization
	void Start () 
	{
		multiplier = PlayerPrefs.GetInt (levelKey, 1);
		quest = PlayerPrefs.GetInt (questKey, 1);
		Xp = PlayerPrefs.GetInt (xpKey, 1);
		// Uses the same key as multiplier. When the key is absent, level keeps its current static
		// value.
		level = PlayerPrefs.GetInt (levelKey, level);
		QuestTop.text = PlayerPrefs.GetString (questTopKey);
		QuestMiddle.text = PlayerPrefs.GetString (questMiddleKey);
		QuestBottom.text = PlayerPrefs.GetString (questBottomKey);
		targetTotalScore = PlayerPrefs.GetInt (targetTotalScoreKey, 100);
		targetHighScore = PlayerPrefs.GetInt (targetHighScoreKey, 10);

	}


	private void GenerateNewQuest()
	{
		// The integer overload of Random.Range excludes the upper bound, so quest falls in 1..3, the
		// quests handled in updateQuests. The targets lie ahead of the current scores.
		quest=Random.Range(1,4);
		PlayerPrefs.SetInt (questKey, quest);
		targetTotalScore = total + 100;
		targetHighScore = high + 10;
		PlayerPrefs.SetInt (targetTotalScoreKey, targetTotalScore);
		PlayerPrefs.SetInt (targetHighScoreKey, targetHighScore);

	}

	public void updateQuests()
	{
		total = Boat.totalScore ;
		high = Boat.Highscore;
		if (quest==1){
			QuestTop.text = "reach " + targetTotalScore + " total score";
			if (total>=targetTotalScore){
				GenerateNewQuest();

			}
		}
		if (quest == 2){
			QuestTop.text = "reach " + targetHighScore + " highscore";
			// The high score must pass the target strictly: with a target of 20, a high score of
			// 20 does not complete the quest.
			if (high > targetHighScore){
				GenerateNewQuest();
			}	
		}
		if (quest==3) {

			PlayerPrefs.SetInt (xpKey, Xp);

		}

				PlayerPrefs.SetInt (levelKey, level);
				PlayerPrefs.SetString (questTopKey, QuestTop.text);
				PlayerPrefs.SetString (questMiddleKey, QuestMiddle.text);
				PlayerPrefs.SetString (questBottomKey, QuestBottom.text);
				PlayerPrefs.Save ();
			
	}

}
