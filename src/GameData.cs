/*
 * Serializable inspector data: animation settings for each animation type, item prefab pairs, and
 * a record of a previous item by array and item index.
 */
using UnityEngine;

[System.Serializable]
public class AnimationClass
{
	public enumAnimationType AnimationType;
	public string AnimationName;
	public float AnimationSpeed=1f;
	public float AnimationBlandField=0.3f;

}

[System.Serializable]
public class ItemsClass
{
	public GameObject MasterObject;
	public GameObject ItemsPreFab;
}


[System.Serializable]
public class clsPreviosItem
{
	
	public int ArryIndex;
	/// <summary>
	/// Defaults to -1, while ArryIndex defaults to 0.
	/// </summary>
	public int ItemIndex=-1;

}
