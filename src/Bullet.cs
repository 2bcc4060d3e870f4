/*
 * Moves the object along world z at MoveSpeed units per second and destroys it once Time.time
 * passes stayTime, which is an absolute time, not a duration.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    public float MoveSpeed;
    public float stayTime;

	// Update is called once per frame
	void Update () {
        if (stayTime < Time.time)
        {
            Destroy(gameObject);  
        }
        transform.position += Vector3.forward * Time.deltaTime * MoveSpeed;
	}

    void OnCollisionEnter(Collision collision)
    { 
        
    }
}
