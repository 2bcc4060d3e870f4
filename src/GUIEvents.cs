/*
 * Drives the in-game HUD. A coin label is fed by EventDelegateS.OnItemCollected, and a meters
 * label and progress bar are read from MoveStage every frame. Other icons follow the character's
 * DamonCount and current weapon. The handler is added in Start and removed in OnDestroy, and
 * Update only changes icons when the value it watches has changed.
 */
using UnityEngine;
using System.Collections;

public class GUIEvents : MonoBehaviour {

	[HideInInspector]
	public int totalPoints;

	[HideInInspector]
	public int totalMeters;
	public UILabel LableCoin;
	public UILabel Meters;
	public UILabel WpCount;
	public UILabel Level;
	public UIProgressBar ProgressBar;

	public GameObject Sprickle;
	public GameObject FireThrow;
	public GameObject Gun;

	public GameObject G1;
	public GameObject G2;
	public GameObject G3;
	/// <summary>
	/// Starts at the enum's zero value, so a weapon of that value on the first frame does not
	/// trigger the icon switch.
	/// </summary>
	enumWeaponType WT;
	/// <summary>
	/// Starts at -1, so any count of zero or more counts as a change on the first frame.
	/// </summary>
	int previousJcount=-1;


	MoveStage Ms;

	public static GUIEvents instance;
	// Use this for initialization
	void Start () {
		EventDelegateS.OnItemCollected+=ItemColected;
		LableCoin.text="0";
		Ms=MoveStage.Instance;
		instance=this;
		StartCoroutine(LoadProgressBar());

		// Example: group 2, level 5 gives "Level 2 . 5".
		Level.text="Level " + QualatraLevelManager.LevelManager.GetCurrentGroup().ToString() + " . " + QualatraLevelManager.LevelManager.GetCurrentLevelInCurrentGroup().ToString();
	}

	void OnDestroy()
	{
		EventDelegateS.OnItemCollected-=ItemColected;
	}

	/// <summary>
	/// Adds the points to the running total and replays the sparkle particle, if one is assigned.
	/// </summary>
	void ItemColected(int points)
	{
		totalPoints+=points;
		LableCoin.text=totalPoints.ToString();
		if(Sprickle)
		{
			Sprickle.SetActive(true);
			Sprickle.GetComponent<ParticleSystem>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {

		totalMeters=(int)Ms.totalMetersTraveld;
		Meters.text=totalMeters.ToString();

		if(previousJcount!=CharacterController.instance.DamonCount)
		{
			previousJcount=CharacterController.instance.DamonCount;

			// Counts 1 to 3 each turn on one icon. Nothing is turned off, and other counts change
			// nothing.
			switch(previousJcount)
			{
			case 1:
				G1.SetActive(true);
				break;
			case 2:
				G2.SetActive(true);
				break;
			case 3:
				G3.SetActive(true);
				break;
			}
		}

		if(WeaponSystem.instance.Wepon.WeponType!=WT)
		{
			WT=WeaponSystem.instance.Wepon.WeponType;
			switch(WeaponSystem.instance.Wepon.WeponType)
			{
			case enumWeaponType.Gun:
				Gun.SetActive(true);
				FireThrow.SetActive(false);
				WpCount.gameObject.SetActive(true);
				break;
			case enumWeaponType.FlameThrow:
				FireThrow.SetActive(true);
				Gun.SetActive(false);
				WpCount.gameObject.SetActive(true);
				break;
			case enumWeaponType.Sword:
				Gun.SetActive(false);
				FireThrow.SetActive(false);
				WpCount.gameObject.SetActive(false);
				break;
			}
		}

		// Only the Gun and FlameThrow show a bullet count.
		if(WT==enumWeaponType.Gun || WT==enumWeaponType.FlameThrow)
		{
			WpCount.text=WeaponSystem.instance.Wepon.bullets.ToString();

		}
		// Example: 250 of 1000 meters travelled gives 0.25.
		ProgressBar.value=MoveStage.Instance.totalMetersTraveld/MoveStage.Instance.TotalMeterCanBeTraveled;
	}

	void UpdateInput()
	{
		
	}

	IEnumerator LoadProgressBar()
	{
		// After 0.4 s, sets the bar from the level number: level 11 gives 0.1.
		yield return new WaitForSeconds(0.4f);
		ProgressBar.value=(LevelEditor.instance.CurrentLevel-1)/100f;
	}
}
