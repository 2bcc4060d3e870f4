/*
 * Turns this object's renderer on once its z is less than 500 ahead of the character's. isDone
 * makes the switch happen only once and stops any further checks.
 */
using UnityEngine;

public class EnableRenderer : MonoBehaviour {

	bool isDone;
	// Update is called once per frame
	void Update () {
		if(isDone)
		{
			return;
		}

		if(CharacterController.instance==null)
		{
			return;
		}

		float distance=transform.position.z - CharacterController.instance.transform.position.z;

		if(distance<500)
		{
			GetComponent<Renderer>().enabled=true;
			isDone=true;
		}
	
	}
}
