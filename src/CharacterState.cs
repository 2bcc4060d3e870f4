/*
 * Keeps the character's timed speed mode, using the SpeedStatus entry whose type matches the
 * requested enum. ChangeSpeed picks that entry and, for any type other than normal, sets a stop
 * time; Update switches back to normal once the stop time has passed. In Undestructable mode a
 * particle object is shown in white, and after 80% of the duration it turns red and blinks through
 * the Blink coroutine. Other scripts reach this state through the static Instance set in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterState : MonoBehaviour {

	public List<clsSpeedStatus> SpeedStatus = new List<clsSpeedStatus>();

	public static CharacterState Instance;

	public GameObject CharacterPartical;
	[HideInInspector]
	public clsSpeedStatus currentSpeedStatus;

	[HideInInspector]
	public enumSpeedType currentSpeedType;

	bool isChangeSpeedInPross=false;
	float nextStopTime;


	bool isBlinkStart=false;

	float SpeedStartTime;

	void Start()
	{
		Instance=this;
		// Start needs at least one SpeedStatus entry, and index 0 becomes the first status. The
		// type is set to normal separately.
		currentSpeedStatus=SpeedStatus[0];
		currentSpeedType=enumSpeedType.normal;
	}

	void Update()
	{
		if(!isBlinkStart && isChangeSpeedInPross && currentSpeedType==enumSpeedType.Undestructable)
		{
			// Example: StayTime 5 starting at t=10 gives a total of 5, so at t=14.1 progress is
			// 0.82 and blinking starts. isBlinkStart stops it from starting twice.
			float totalDuration=nextStopTime-SpeedStartTime;
			float currentProgress=(Time.time-SpeedStartTime)/totalDuration;
			if(currentProgress>0.8f)
			{
				CharacterPartical.GetComponent<ParticleSystem>().startColor=Color.red;
				isBlinkStart=true;
				StartCoroutine("Blink");
			}

		}

		if(isChangeSpeedInPross)
		{
			if(nextStopTime<Time.time )
			{
				
				ChangeSpeed(enumSpeedType.normal);
			}
		}

		if(CharacterController.instance.isGameOver)
		{
			return;
		}
	}



	public void ChangeSpeed(enumSpeedType speedType)
	{
		currentSpeedType=speedType;
		// Find returns null when no entry has this type, but non-normal types then read StayTime,
		// so each of them needs an entry in the list.
		currentSpeedStatus=SpeedStatus.Find(m=>m.speedType==speedType);

		if(speedType!=enumSpeedType.normal)
		{
			isChangeSpeedInPross=true;
			nextStopTime=Time.time+currentSpeedStatus.StayTime;
		}


		if(speedType==enumSpeedType.Undestructable)
		{
			// The particle is fetched again on each Undestructable switch, from the
			// ReferenceObject entry named "Spike".
			CharacterPartical=ReferenceObject.Instance._refObjets.Find(m=>m.RefName=="Spike").Obj;
			if(CharacterPartical)
			{
				CharacterPartical.SetActive(true);
				CharacterPartical.GetComponent<ParticleSystem>().startColor=Color.white;
			}
			// This is the start point that Update uses to measure the 80% blink threshold.
			SpeedStartTime=Time.time;
		}
		else 
		{
			// The name must match the one passed to StartCoroutine, or the blinking would not
			// stop.
			StopCoroutine("Blink");
			isBlinkStart=false;
			if(CharacterPartical)
			{
				CharacterPartical.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Each loop hides and then shows the particle for 0.05 s each, which is ten on/off cycles per
	/// second.
	/// </summary>
	IEnumerator Blink()
	{
		while(isChangeSpeedInPross)
		{
			CharacterPartical.SetActive(false);
			yield return new WaitForSeconds(0.05f);
			CharacterPartical.SetActive(true);
			yield return new WaitForSeconds(0.05f);
		}

		yield return null;
	}
}


[System.Serializable]
public class clsSpeedStatus
{
	public float speedPercentage;
	public float StayTime;
	public enumSpeedType speedType;
}
