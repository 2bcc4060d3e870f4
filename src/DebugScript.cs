using UnityEngine;

/// <summary>
/// On-screen readout of the current weapon and its bullet count.
/// </summary>
public class DebugScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// Needs WeaponSystem.instance to be set before the first OnGUI call.
		GUILayout.Label(WeaponSystem.instance.Wepon.WeponType.ToString());
		GUILayout.Label(WeaponSystem.instance.Wepon.bullets.ToString());
	}
}
