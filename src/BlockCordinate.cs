/*
 * Each frame, destroys this block once it lies more than 10 units behind the CharacterController
 * instance on z; it can also switch off its own BoxCollider.
 */
using UnityEngine;

public class BlockCordinate : MonoBehaviour {

	public CharacterController.enumCurrentLanding cordinate;
	public bool isDeatavted;
	// Use this for initialization
	void Start () {
	}

    void DeActvateCollider()
    {
        BoxCollider b = GetComponent<BoxCollider>();

        if (b)
        {
            b.enabled = false;  
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (CharacterController.instance == null)
        {
            return;  
        }

        float distance = transform.position.z - CharacterController.instance.transform.position.z;
        
        // Block at z 5 with the character at z 16 gives -11, so it is destroyed; with the
        // character at z 15 it gives -10 and is kept.
        if (distance < -10)
        {
            Destroy(gameObject);
        }

	} 
}
