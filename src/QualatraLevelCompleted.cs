using UnityEngine;

/// <summary>
/// The level-end screen: it shows the score and stars of a won level, or that the level failed.
/// </summary>
public class QualatraLevelCompleted : MonoBehaviour {

	public static class LevelCompleted
	{
		public static bool success;
		public static int score;
		public static int stars;
	}

	void Start () {
		UILabel label=GetComponentInChildren<UILabel>();
		if(LevelCompleted.success)
		{
			label.text="Score " + LevelCompleted.score.ToString() + " Stars " + LevelCompleted.stars.ToString();
		}
		else
		{
			label.text="Level Failed";
		}
	}
}
