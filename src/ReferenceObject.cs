using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene objects looked up by name, such as the level-end screen ("Win"), the blast effect
/// ("HeartBlast"), the invincibility particle ("Spike") and the tutorial prompts.
/// </summary>
public class ReferenceObject : MonoBehaviour {

	public static ReferenceObject Instance;
	public List<clsRefObject> _refObjets=new List<clsRefObject>();
	public GameObject Explode;

	void Awake () {
		Instance=this;
	}
}

[System.Serializable]
public class clsRefObject
{
	public string RefName;
	public GameObject Obj;
}
