/*
 * A projectile that moves toward To at Speed units per second and removes itself after three
 * seconds, or when it touches anything not tagged Wall.
 */
using UnityEngine;
using System.Collections;

public class DummyBall : MonoBehaviour {

	public Vector3 To;
	public float Speed;
	// Use this for initialization
	void Start () {
		StartCoroutine("DestroyeMe");
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,To,Speed*Time.deltaTime);
	}

	/// <summary>
	/// On hitting an Enemies object, it moves the shared Explode object to the hit point, retags
	/// the enemy and moves it to layer 14, spawns a HeartBlast effect and destroys itself. Walls
	/// let it pass through.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Enemies>())
		{
			ReferenceObject.Instance.Explode.transform.position=transform.position;
			other.tag="Exploder";
			other.gameObject.layer=14;
			Instantiate(ReferenceObject.Instance._refObjets.Find(m=>m.RefName=="HeartBlast").Obj,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		else if(other.tag!="Wall")
		{
			Destroy(gameObject);
		}
	}

	IEnumerator DestroyeMe()
	{
		yield return new WaitForSeconds(3f);
		if(gameObject)
		{
			Destroy(gameObject);
		}
	}
}
