/*
 * Loads each achievement's saved progress from PlayerPrefs in Awake, then takes progress reports
 * by name, either as a partial amount or as a full completion, and writes every change back
 * through GameManager. Instance is set only in Awake, so before that it returns null and logs an
 * error.
 */
using UnityEngine;

/// <summary>
/// Keeps every achievement's progress. An achievement's index in the table is its
/// achievementID, saved by GameManager.SaveAchievement as "Achiev"+id.
/// </summary>
public class AchievementManager : MonoBehaviour {

	public class Achievement {
		public string name;
		public float goal;
		public float progress;

		public Achievement(string name, float goal){
			this.name = name;
			this.goal = goal;
		}
	}

	/// <summary>
	/// Saved progress is keyed by array position, so inserting or reordering entries would attach
	/// saved values to other achievements.
	/// </summary>
	public Achievement[] achievements = new Achievement[]{
		new Achievement("stingy", 1), new Achievement("fastfingers", 1), new Achievement("cheater", 1),
		new Achievement("cake", 1), new Achievement("bigfail", 1), new Achievement("moneymaker", 1),
		new Achievement("zombie", 1), new Achievement("donuts", 1), new Achievement("coffee", 1),
		new Achievement("apology", 1), new Achievement("like", 1), new Achievement("2stars", 1),
		new Achievement("3stars", 1), new Achievement("4stars", 1), new Achievement("5stars", 1),
		new Achievement("noisemaker", 10), new Achievement("dalmatians", 101), new Achievement("spender", 10000),
		new Achievement("richie", 100000), new Achievement("businessman", 5000), new Achievement("moneytree", 50000)
	};

	private static AchievementManager instance;

	void Awake(){
		for(int i = 0; i < achievements.Length; i++){
			// A key that was never saved reads as 0.
			achievements[i].progress = PlayerPrefs.GetFloat("Achiev"+i);
		}
		instance = this;
	}

	public static AchievementManager Instance{
		get{
			if( instance == null ){
				Debug.LogError("AchievementManager script instance does not exist");
			}
			return instance;
		}
	}

	public void SetCompleteAchievement(string id){
		AddProgressToAchievement(id, GetAchievement(id).goal);
	}

	/// <summary>
	/// Progress adds up to the goal and is saved at each change; a done achievement no longer
	/// changes.
	/// </summary>
	public void AddProgressToAchievement(string id, float amount){
		// An unknown id makes GetAchievement return null, and the check below then throws.
		Achievement achievement = GetAchievement(id);
		if(achievement.progress >= achievement.goal){
			return;
		}
		// For example, spender at 9500 plus 800 is clamped to its goal of 10000, so the saved
		// value never exceeds the goal.
		achievement.progress = Mathf.Min(achievement.progress + amount, achievement.goal);
		GameManager.Instance.SaveAchievement(System.Array.IndexOf(achievements, achievement), achievement.progress);
		if(achievement.progress >= achievement.goal){
			Debug.Log("ACHIEVEMENT DONE: " + id);
		}
	}

	public void ResetAchievements(){
		for(int i = 0; i < achievements.Length; i++){
			achievements[i].progress = 0;
			GameManager.Instance.SaveAchievement(i, 0);
		}
	}

	private Achievement GetAchievement(string id){
		return System.Array.Find(achievements, achievement => achievement.name == id);
	}
}
