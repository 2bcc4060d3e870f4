using UnityEngine;

public class CameraRotation : MonoBehaviour {

	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Only the rotation is copied each frame; Target must be assigned or this throws.
		transform.rotation = Target.transform.rotation;
	}
}
