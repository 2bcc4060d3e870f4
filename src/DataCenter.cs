using UnityEngine;

/// <summary>
/// Static hub for points and game-over events; the handlers are shared by every scene object.
/// </summary>
public class DataCenter : MonoBehaviour {

	public delegate void ExtraPointsGainDelegate(int points);
	public static event ExtraPointsGainDelegate onPointsGain;		///will call when ever character can gain extra points

	public delegate void GameOverDelegte();
	public static event GameOverDelegte onGameOver;					//will call when game end 

	/// <summary>
	/// Static, so the value lasts across scene reloads unless it is reset.
	/// </summary>
	public static int CurrentPoints=0;								//hold current coins
	public static int oldHighScore;									//hold best points

	void Start () {
	}

	void Update () {
	
	}

	public static void PointsGain(int points)				//invoke on which any time need add points
	{
		// An event with no subscribers is null, so it is checked before it is raised.
		if(onPointsGain!=null)
		{
			onPointsGain(points);
		}
	}

	public static void GameOver()							//call while game game we have to invoke this
	{
		if(onGameOver!=null)
		{
			onGameOver();
		}

	}
}
