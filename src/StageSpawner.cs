using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays out the current level's blocks along z, front block first, and hands on the next block each
/// time the front one is dropped: the starting block, the level's blocks in order, then the end
/// block.
/// </summary>
public class StageSpawner : MonoBehaviour {

	public static StageSpawner Instance;

	/// <summary>
	/// The same list that MoveStage scrolls.
	/// </summary>
	public List<GameObject> Blocks=new List<GameObject>();
	public float BlockLength=20;
	public int BlocksAhead=4;

	LevelDefuclity level;
	int nextBlock;

	void Awake () {
		Instance=this;
	}

	void Start () {
		level=LevelEditor.instance.Levels[LevelEditor.instance.CurrentLevel-1];
		MoveStage.Instance.Speed=level.Speed;
		MoveStage.Instance.maxSpeed=level.MaxSpeed;
		// The end block arrives after the starting block and every level block have passed.
		MoveStage.Instance.TotalMeterCanBeTraveled=BlockLength*(level.BlockPreFabs.Count+1);
		CharacterController.instance.jumpPower=level.jumpPower;

		Blocks.Add((GameObject)Instantiate(level.StartingBlock,Vector3.zero,Quaternion.identity));
		while(Blocks.Count<BlocksAhead && AddNextBlock())
		{
		}
		MoveStage.Instance.isGameStarted=true;
	}

	/// <summary>
	/// Drops the front block and puts the next one behind the last.
	/// </summary>
	public void AddBlocks()
	{
		Destroy(Blocks[0]);
		Blocks.RemoveAt(0);
		AddNextBlock();
	}

	bool AddNextBlock()
	{
		GameObject next=null;
		if(nextBlock<level.BlockPreFabs.Count)
		{
			next=level.BlockPreFabs[nextBlock];
		}
		else if(nextBlock==level.BlockPreFabs.Count)
		{
			next=level.EndBlock;
		}
		if(next==null)
		{
			return false;
		}
		nextBlock++;
		Vector3 position=new Vector3(0,0,Blocks[Blocks.Count-1].transform.position.z+BlockLength);
		Blocks.Add((GameObject)Instantiate(next,position,Quaternion.identity));
		return true;
	}

	public void DeActiveAllTheCollider()
	{
		foreach(GameObject block in Blocks)
		{
			block.BroadcastMessage("DeActvateCollider",SendMessageOptions.DontRequireReceiver);
		}
	}
}
