using UnityEngine;
using System.Collections;

/// <summary>
/// The runner's weapon: a Gun or FlameThrow spends a bullet on each shot and launches a ball from the
/// FirePoint toward the aimed screen point; key X fires at the screen centre.
/// </summary>
public class WeaponSystem : MonoBehaviour {

	public static WeaponSystem instance;
	public clsWepon Wepon=new clsWepon();
	public GameObject Ball;
	public float FireRange=30;
	public float FireTime=0.3f;

	/// <summary>
	/// True for FireTime after each shot, so an enemy touched meanwhile is blown up.
	/// </summary>
	[HideInInspector]
	public bool isFireStarted;

	void Awake () {
		instance=this;
	}

	void OnEnable () {
		InPuts.onFire+=HandleonFire;
	}

	void OnDisable () {
		InPuts.onFire-=HandleonFire;
	}

	void HandleonFire()
	{
		Fire(new Vector3(Screen.width/2f,Screen.height/2f,0));
	}

	public void Fire(Vector3 screenPoint)
	{
		if(CharacterController.instance.isGameOver)
		{
			return;
		}
		if(Wepon.WeponType!=enumWeaponType.Sword)
		{
			if(Wepon.bullets<=0)
			{
				return;
			}
			Wepon.bullets--;
			Transform firePoint=CharacterController.instance.GetComponentInChildren<FirePoint>().transform;
			GameObject ball=(GameObject)Instantiate(Ball,firePoint.position,Quaternion.identity);
			ball.GetComponent<DummyBall>().To=Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x,screenPoint.y,FireRange));
		}
		StopCoroutine("FireStarted");
		StartCoroutine("FireStarted");
	}

	IEnumerator FireStarted()
	{
		isFireStarted=true;
		yield return new WaitForSeconds(FireTime);
		isFireStarted=false;
	}
}

[System.Serializable]
public class clsWepon
{
	public enumWeaponType WeponType;
	public int bullets;
	public int State;
}
