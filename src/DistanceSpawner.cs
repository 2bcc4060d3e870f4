/*
 * A placeholder that puts Item at its own position, under the same parent, and then destroys
 * itself, so each placeholder spawns once.
 */
using UnityEngine;

public class DistanceSpawner : MonoBehaviour {

	public float Distance;

	public GameObject Item;
	CharacterController CC;

	void Start () 
	{
		CC=CharacterController.instance;	
	}

	void Update () 
	{

		if(CC!=null)
		{
			// Fires on the first frame in which this object is more than Distance ahead of the
			// character along z. Example: character at z 0, Distance 50, spawner at z 80 spawns.
			// If CC was null at Start, nothing ever spawns.
			if(CC.transform.position.z + Distance < transform.position.z 	)
			{
				GameObject G=(GameObject)Instantiate(Item,transform.position,Quaternion.identity);
				if(transform.parent!=null)
				{
					G.transform.parent=transform.parent;
				}
				
				Destroy(gameObject);
			}
		}
	}
}
