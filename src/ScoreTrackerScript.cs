/*
 * Keeps the running score and close-dribble count for one game, shows the score in a GUIText, and
 * reports Social achievements as thresholds are crossed. Score is stored in fine units: each
 * defender reward adds one and each close dribble adds DefendersPerPoint, while the displayed
 * score divides by DefendersPerPoint. Every score change runs the threshold check, which reports
 * reached, unreported thresholds in ascending order. Awake must find the tagged player before any
 * score call, and adds are ignored once that player reports game over. The best score persists in
 * PlayerPrefs.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System;

public class ScoreTrackerScript : MonoBehaviour {
	
	public GUIText scoreTextObject;
	private PlayerScript _player;

	private int score;
	private int closeDribbles;
	private bool gameOver = false;
	/// <summary>
	/// Thresholds must stay in ascending order, because the check loops stop at the first one not
	/// yet reached. Each must also be a key in the matching id dictionary, or the lookup throws.
	/// </summary>
	int[] totalScoreMap = {5, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 400, 500, 1000, 10000};
	/// <summary>
	/// Holds the thresholds already reported by this instance. A threshold is added as soon as it
	/// is reported, whatever the callback later says, so it is never sent twice.
	/// </summary>
	HashSet<int> totalScoresReported = new HashSet<int>();
	int[] closeCallMap = {1, 5, 10, 15, 20, 25, 30, 35, 40, 50, 60, 70, 80, 90, 100, 1000};
	HashSet<int> closeCallsReported = new HashSet<int>();
	Dictionary<int, string> androidAchievementTotalScoreToIdMap = new Dictionary<int, string>(){
		{5,"ACHIEVEMENT_ID_TOTAL_SCORE_5"},
		{10,"ACHIEVEMENT_ID_TOTAL_SCORE_10"},
		{20,"ACHIEVEMENT_ID_TOTAL_SCORE_20"},
		{30,"ACHIEVEMENT_ID_TOTAL_SCORE_30"},
		{40,"ACHIEVEMENT_ID_TOTAL_SCORE_40"},
		{50,"ACHIEVEMENT_ID_TOTAL_SCORE_50"},
		{60,"ACHIEVEMENT_ID_TOTAL_SCORE_60"},
		{70,"ACHIEVEMENT_ID_TOTAL_SCORE_70"},
		{80,"ACHIEVEMENT_ID_TOTAL_SCORE_80"},
		{90,"ACHIEVEMENT_ID_TOTAL_SCORE_90"},
		{100,"ACHIEVEMENT_ID_TOTAL_SCORE_100"},
		{120,"ACHIEVEMENT_ID_TOTAL_SCORE_120"},
		{140,"ACHIEVEMENT_ID_TOTAL_SCORE_140"},
		{160,"ACHIEVEMENT_ID_TOTAL_SCORE_160"},
		{180,"ACHIEVEMENT_ID_TOTAL_SCORE_180"},
		{200,"ACHIEVEMENT_ID_TOTAL_SCORE_200"},
		{250,"ACHIEVEMENT_ID_TOTAL_SCORE_250"},
		{300,"ACHIEVEMENT_ID_TOTAL_SCORE_300"},
		{400,"ACHIEVEMENT_ID_TOTAL_SCORE_400"},
		{500,"ACHIEVEMENT_ID_TOTAL_SCORE_500"},
		{1000,"ACHIEVEMENT_ID_TOTAL_SCORE_1000"},
		{10000,"ACHIEVEMENT_ID_TOTAL_SCORE_10000"},
	};
	Dictionary<int, string> androidAchievementDribbleToIdMap = new Dictionary<int, string>(){
		{1,"ACHIEVEMENT_ID_DRIBBLES_1"},
		{5,"ACHIEVEMENT_ID_DRIBBLES_5"},
		{10,"ACHIEVEMENT_ID_DRIBBLES_10"},
		{15,"ACHIEVEMENT_ID_DRIBBLES_15"},
		{20,"ACHIEVEMENT_ID_DRIBBLES_20"},
		{25,"ACHIEVEMENT_ID_DRIBBLES_25"},
		{30,"ACHIEVEMENT_ID_DRIBBLES_30"},
		{35,"ACHIEVEMENT_ID_DRIBBLES_35"},
		{40,"ACHIEVEMENT_ID_DRIBBLES_40"},
		{50,"ACHIEVEMENT_ID_DRIBBLES_50"},
		{60,"ACHIEVEMENT_ID_DRIBBLES_60"},
		{70,"ACHIEVEMENT_ID_DRIBBLES_70"},
		{80,"ACHIEVEMENT_ID_DRIBBLES_80"},
		{90,"ACHIEVEMENT_ID_DRIBBLES_90"},
		{100,"ACHIEVEMENT_ID_DRIBBLES_100"},
		{1000,"ACHIEVEMENT_ID_DRIBBLES_1000"},
	};
	/// <summary>
	/// Internal units per shown point; with 4, three defender rewards show 0 and the fourth shows
	/// 1.
	/// </summary>
	public int DefendersPerPoint = 4;



	// Use this for initialization
	void Awake () {
		_player = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerScript> ();
	}

	public void RewardDefender ()
	{
		addScore (1);
	}

	public void addScore (int amount) {
		if (_player.IsGameOver ()) {
			return;
		}
		score += amount;
		int uiScore = getScore ();
		scoreTextObject.text = uiScore + "";
		CheckScoreAchievements ();

	}

	public void CheckScoreAchievements (bool best = false) {
		if (Social.localUser.authenticated) {
			// With best set, thresholds are checked against the stored best score instead of the
			// current run.
			int score = best ? GetBestScore () : getScore ();
			foreach (int totalScore in totalScoreMap) {
				if (totalScoresReported.Contains(totalScore)) {
					continue;
				}
				if (score >= totalScore){
					Social.ReportProgress (getTotalScoreAchievement(totalScore), 100, (bool success) => {
						//do nothing
					});
					totalScoresReported.Add(totalScore);
				} else {
					break;
				}
			}
		}
	}
	private string getTotalScoreAchievement (int totalScore) {
		return androidAchievementTotalScoreToIdMap [totalScore];
	}
	private string getDribblesAchievement (int dribbles) {
		return androidAchievementDribbleToIdMap [dribbles];
	}
	public void CheckDribbleAchievements () {
		if (Social.localUser.authenticated) {
			int score = getCloseDribbles ();
			foreach (int closeCallBracket in closeCallMap) {
				if (closeCallsReported.Contains(closeCallBracket)) {
					continue;
				}
				if (score >= closeCallBracket){
					Social.ReportProgress (getDribblesAchievement(closeCallBracket), 100, (bool success) => {
						//do nothing
					});
					closeCallsReported.Add(closeCallBracket);
				} else {
					break;
				}
			}
		}
	}
	public void addCloseDribble () {
		if (_player.IsGameOver ()) {
			return;
		}
		// One shown point.
		addScore (DefendersPerPoint);
		closeDribbles++;
		CheckDribbleAchievements ();
	}


	public int getScore(){
		// Integer division truncates, so 11 units with 4 per point shows 2.
		return score / DefendersPerPoint;
	}

	public int getCloseDribbles () {
		return closeDribbles;
	}

	public int GetBestScore () {
		return PlayerPrefs.GetInt ("High Score 2", 0);
	}
	public void UpdateBestScore () 
	{
		// Overwrites the stored value with the current run's shown score, without comparing it to
		// the old best.
		PlayerPrefs.SetInt ("High Score 2", score / DefendersPerPoint);
	}
}
