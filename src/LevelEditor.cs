using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the levels; CurrentLevel counts from 1.
/// </summary>
public class LevelEditor : MonoBehaviour {

	public static LevelEditor instance;
	public int CurrentLevel=1;
	public List<LevelDefuclity> Levels=new List<LevelDefuclity>();

	void Awake () {
		instance=this;
	}
}
