/*
 * Enemy behaviour. Every enabled enemy is registered in a shared static list, and each Ball,
 * Player or Destroyer contact decides whether the enemy is removed, the character dies, or the
 * Destroyer is consumed. Ball hits go through Explade; Player and Destroyer contacts go through
 * CheckForAction, which looks at isDisroyable, the Undestructable speed mode, the character's
 * animator state and the weapon's firing flag. Points are reported through
 * EventDelegateS.ItemCollected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemies : MonoBehaviour {
	public int PointsGain=5;

	public GameObject DestroyeEffect;
	public bool isDisroyable=false;

	/// <summary>
	/// OnEnable and OnDisable keep this list in line with the enemies that are currently active, so
	/// an enemy that is deactivated or destroyed leaves it.
	/// </summary>
	public static List<GameObject> EnemiesList=new List<GameObject>();

	//Sound
	public AudioClip AttackSward;

	public AudioClip AttackFire;

	public AudioClip characterDieSound;

	public LayerMask IgnoreLayer; 

	/// <summary>
	/// Set on the first Player contact so that later collision or trigger contacts from this enemy
	/// are ignored.
	/// </summary>
	bool collistionEnter;
	// Use this for initialization
	void Start () {

	}

	void OnEnable()
	{
		EnemiesList.Add(this.gameObject);
	}

	void OnDisable()
	{
		EnemiesList.Remove(this.gameObject);
		StopCoroutine("CheckForAction");
	}

	void OnCollisionEnter(Collision collision)
	{

		// Once the game is over, contacts change nothing.
		if(CharacterController.instance.isGameOver)
		{

			return;
		}

		if(collision.collider.tag=="Ball")
		{
			// Regular enemies blow up and destroy the ball. isDisroyable enemies make Explade do
			// nothing and leave the ball in place.
			Explade(collision.contacts[0].point);
			if(isDisroyable)
			{
				
				return;
			}
			Destroy(collision.collider.gameObject);
			
			return;
		}



		if(collistionEnter)
		{
			return;
		}

		AnimatorStateInfo stateInfo=CharacterController.instance.animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == CharacterController.Attack_sword || stateInfo.nameHash == CharacterController.Attack_Fire)
		{
			CheckForAction(collision.collider,0,true);
		}
		else
		{
			CheckForAction(collision.collider,0,true);
		}
	}



	void OnTriggerEnter(Collider other)
	{

		// Destroy takes effect at the end of the frame, so this method keeps running, and
		// CheckForAction can still award points for the same contact.
		if(other.tag=="Player" && CharacterState.Instance.currentSpeedType==enumSpeedType.Undestructable)
		{
			Destroy(gameObject);
		}
		if(CharacterController.instance.isGameOver)
		{
			return;
		}



		if(other.tag=="Ball")
		{
			Explade(transform.position);
			if(isDisroyable)
			{
				return;
			}
			Destroy(other.gameObject);
			return;
		}

		if(collistionEnter)
		{
			return;
		}

		AnimatorStateInfo stateInfo=CharacterController.instance.animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == CharacterController.Attack_sword || stateInfo.nameHash == CharacterController.Attack_Fire)
		{
			CheckForAction(other,0,true);
		}
		else
		{
			CheckForAction(other,0,true);
		}

	}

	/// <summary>
	/// Player contacts on regular enemies either destroy the enemy in Undestructable mode or start
	/// the death sequence. isDisroyable enemies go on to the animator check. Destroyer contacts are
	/// handled last.
	/// </summary>
	void CheckForAction(Collider collision,float time,bool isDestroye)
	{
		if(collision.tag =="Player")
		{
			collistionEnter=true;
			if(!isDisroyable)
			{
				if(CharacterState.Instance.currentSpeedType==enumSpeedType.Undestructable)
				{
					PlaySoundClip();
					EventDelegateS.ItemCollected(PointsGain);
					if(isDestroye)
						Destroy(gameObject);
					
				}
				else
				{
					
					// The stage stops first, and then the loss event fires. Setting isGameOver
					// afterwards makes the contact handlers in this class return early from then
					// on.
					MoveStage.Instance.isStopMove=true;
					GetComponent<Collider>().isTrigger=false;
					EventDelegateS.GameLoss();
					
					CharacterController.instance.isGameOver=true;
					
					Transform CharPos=CharacterController.instance.mainObject.transform;
					// Lowers the character's main object to a local y of -0.55 and keeps its x and
					// z.
					CharPos.transform.localPosition=new Vector3(CharPos.localPosition.x,-0.55f,CharPos.localPosition.z);
					CharacterController.instance.animator.SetBool("isDead",true);
					if(PlayerPrefs.GetInt("SoundsActive",1)==1 && characterDieSound)
					{
						CharacterController.instance.GetComponent<AudioSource>().PlayOneShot(characterDieSound);
					}

					if(PlayerPrefs.GetInt("SoundsActive",1)==1 && characterDieSound)
					{
						CharacterController.instance.GetComponent<AudioSource>().PlayOneShot(characterDieSound);
					}
					// This coroutine runs on this enemy, so deactivating or destroying the enemy
					// stops it.
					StartCoroutine(CharacterController.instance.GameLoss());
				}

				return;
			}

			// Reached only by isDisroyable enemies, because the branch above returns for all the
			// others.
			AnimatorStateInfo stateInfo=CharacterController.instance.animator.GetCurrentAnimatorStateInfo(0);

			

			// While the character is in a sword, fire or sword-jump attack state, or the weapon is
			// firing, these enemies return here and the contact has no effect.
			if((stateInfo.nameHash == CharacterController.Attack_sword 
				|| stateInfo.nameHash == CharacterController.Attack_Fire
				|| stateInfo.nameHash == CharacterController.Attack_sword_Jump)
				 || WeaponSystem.instance.isFireStarted)
			{
				if(isDisroyable)
				{
					return;
				}
				Explade(transform.position);
				
				PlaySoundClip();
				EventDelegateS.ItemCollected(PointsGain);
				
			}
			else 
			{
				// Otherwise, Undestructable mode gives points and destroys the enemy; Explade does
				// nothing here for isDisroyable enemies. Any other mode kills the character, with
				// no position drop and no GameLoss coroutine.
				if(CharacterState.Instance.currentSpeedType==enumSpeedType.Undestructable )
				{
					Explade(transform.position);
					PlaySoundClip();
					EventDelegateS.ItemCollected(PointsGain);
					Destroy(this.gameObject);
				}
				else
				{
	
					MoveStage.Instance.isStopMove=true;
					GetComponent<Collider>().isTrigger=false;
					EventDelegateS.GameLoss();
					
					CharacterController.instance.isGameOver=true;
					
					CharacterController.instance.animator.SetBool("isDead",true);
					if(PlayerPrefs.GetInt("SoundsActive",1)==1 && characterDieSound)
					{
						CharacterController.instance.GetComponent<AudioSource>().PlayOneShot(characterDieSound);
					}
				}

		

			}
		
		
		}
		
		// isDisroyable enemies give points through both DataCenter and EventDelegateS, spawn their
		// effect and destroy themselves. Other enemies destroy the Destroyer object instead.
		if(collision.tag =="Destroyer")
		{
			if(isDisroyable)
			{
				DataCenter.PointsGain(PointsGain);
				if(DestroyeEffect)
				{
					// The effect is placed under the enemy's parent so that it shares the enemy's
					// place in the hierarchy.
					GameObject g=(GameObject)Instantiate(DestroyeEffect,transform.position,Quaternion.identity);
					if(transform.parent)
					{
						g.transform.parent=transform.parent;
					}
				}
				EventDelegateS.ItemCollected(PointsGain);
				PlaySoundClip();
				Destroy(GetComponent<Collider>().gameObject);
				if(isDestroye)
				{
					Destroy(gameObject);
				}
			}
			else
			{
				Destroy(collision.gameObject);
			}
		}
	}
	
	/// <summary>
	/// After 1.2 s, sets the level's success flag to false and instantiates the reference object
	/// named "Win".
	/// </summary>
	IEnumerator SpawnWinScript()
	{
		yield return new WaitForSeconds(1.2f);
		QualatraLevelCompleted.LevelCompleted.success=false;
		Instantiate(ReferenceObject.Instance._refObjets.Find(m=>m.RefName=="Win").Obj);
	}

	/// <summary>
	/// Only when the SoundsActive preference (default 1) is 1. It plays the sword clip during the
	/// Attack_sword state and the fire clip in any other state, and only if that clip is assigned.
	/// </summary>
	void PlaySoundClip()
	{
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			if(CharacterController.instance.animator.GetCurrentAnimatorStateInfo(0).nameHash == CharacterController.Attack_sword)
			{
				if(AttackSward)
					CharacterController.instance.GetComponent<AudioSource>().PlayOneShot(AttackSward);
			}
			else
			{
				if(AttackFire)
					CharacterController.instance.GetComponent<AudioSource>().PlayOneShot(AttackFire);
			}

		}
	}

	/// <summary>
	/// Regular enemies give points, spawn a HeartBlast at their own position and are deactivated
	/// rather than destroyed. Deactivation runs OnDisable and removes them from EnemiesList.
	/// </summary>
	void Explade(Vector3 hitPont)
	{
		if(isDisroyable)
		{
			return;
		}
		EventDelegateS.ItemCollected(PointsGain);
		Instantiate(ReferenceObject.Instance._refObjets.Find(m=>m.RefName=="HeartBlast").Obj,transform.position,Quaternion.identity);
		gameObject.SetActive(false);
	}


}
