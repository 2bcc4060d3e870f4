/*
 * BlastGlass activates GlassRoot, if one is assigned, and then destroys this object.
 */
using UnityEngine;

public class GlassFull : MonoBehaviour {
	public GameObject GlassRoot;

	public AudioClip BlastAudio;

	public void BlastGlass()
	{
		if(GlassRoot)
		{
			GlassRoot.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			
		}
		
		Destroy(gameObject);
	}
}
