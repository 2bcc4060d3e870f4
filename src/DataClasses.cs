/*
 * Serializable containers, filled in the Unity inspector, that describe bricks, stage block sides,
 * block sets and per-level difficulty. They hold values and prefab references and have no
 * behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Brickes
{
	public int HoleNo;
	public GameObject PerFab;

}


[System.Serializable]
public class StageBlocks
{
	public string Bottom="000";
	public string Left="000";
	public string Top="000";
	public string Right="000";

	public GameObject gBottom;
	public GameObject gLeft;
	public GameObject gTop;
	public GameObject gRight;

	public int totalHole;
}

[System.Serializable]
public class BlockGroups
{
	/// <summary>
	/// Created inline so that a new group has a block before the inspector fills it in.
	/// </summary>
	public StageBlocks Block=new StageBlocks();
}

[System.Serializable]
public class Sets
{
	public List<StageBlocks> Blocks=new List<StageBlocks>();
}
/// <summary>
/// Per-level tuning values with inspector defaults, plus this level's start block, end block, block
/// prefabs and item prefabs.
/// </summary>
[System.Serializable]
public class LevelDefuclity
{
	public int Points;

	public float jumpPower=6.5f;

	public float Speed=20.0f;
	public float MaxSpeed=11f;
	public float ItemSpawnPercentage=100f;

	public int ItemsSpawnperBlock=60;

	public int EnemiesPerBlock=1;

	public int EnemiesSpawnPerstange=10;

	public int SpacailItemsPerBlock=10;


	public GameObject EndBlock;
	public GameObject StartingBlock;
	public List<GameObject> BlockPreFabs=new List<GameObject>();
	public List<ItemsClass> ItemsPrefab=new List<ItemsClass>();

}
