using UnityEngine;

public class MoveOrb : MonoBehaviour {

    public Transform Target;
    public float Speed = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Moves at most Speed units per second, so it stops exactly on Target without
        // overshooting.
        transform.position = Vector3.MoveTowards(transform.position,Target.position, Speed*Time.deltaTime);
	}
}
