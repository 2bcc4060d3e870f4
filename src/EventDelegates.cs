using UnityEngine;

/// <summary>
/// Static event hub for collected items, collider deactivation and game loss.
/// </summary>
public class EventDelegateS : MonoBehaviour {


	public delegate void ItemsCollectedDelegate(int points);
	public static event ItemsCollectedDelegate OnItemCollected;							//on which we have to check any time and preform any action

	public delegate void DeatvateCollidersdelegate();
	public static event DeatvateCollidersdelegate onDeActvateCollider;					//Used while revival of character

	public delegate void DelegateGameLoss();
	public static event DelegateGameLoss onGameLoss;									//ON which game will be over


	public static void ItemCollected(int points)
	{
		// A null check is needed because raising an event with no subscribers would throw.
		if(OnItemCollected!=null)
		{
			OnItemCollected(points);
		}
	}

	public static void DeatvateCollider()
	{
		if(onDeActvateCollider!=null)
		{
			onDeActvateCollider();
		}
	}

	public static void GameLoss()
	{
		if(onGameLoss!=null)
		{
			onGameLoss();
		}
	}

}
