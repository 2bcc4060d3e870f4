/*
 * After a delay, activates every Rigidbody under this object, makes it non-kinematic and pushes it
 * away from ExPoint with an explosion force of strength Power within Radious.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExploationForce : MonoBehaviour {


	public GameObject ExPoint;
	public List<GameObject> Fagments=new List<GameObject>();
	public float Power=3;
	public float Radious=4;
	public bool isSelfDistruct;
	public float afterS=2;
	Rigidbody[] Rigidbodies;
	// Use this for initialization
	void Start () {
		// Inactive children are included so that fragments hidden at the start are found and
		// switched on later.
		Rigidbodies=GetComponentsInChildren<Rigidbody>(true);
		if(isSelfDistruct)
		{
			// Starts only when isSelfDistruct is set. Otherwise other code must call Discurect
			// itself.
			StartCoroutine(Discurect(afterS));
		}
	}

	public IEnumerator Discurect(float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach(Rigidbody r in Rigidbodies)
		{
			r.gameObject.SetActive(true);
			r.isKinematic=false;
			r.AddExplosionForce (Power, ExPoint.transform.position, Radious);
		}
	}
}
