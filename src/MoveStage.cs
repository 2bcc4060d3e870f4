/*
 * Makes the level scroll past the player. Each frame it moves every spawned block along -z and
 * adds the distance to totalMetersTraveld. StageSpawner.Instance supplies the spawner and its
 * block list in Start. When the first block in the list passes z = -20, the spawner is asked for
 * more blocks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class MoveStage : MonoBehaviour
{

    [HideInInspector]
    public List<GameObject> Blockes = new List<GameObject>();
    public static MoveStage Instance;

    [HideInInspector]
    public bool isStopMove = false;

    [HideInInspector]
    public StageSpawner _StageSpaner = new StageSpawner();
    [HideInInspector]
    public float Speed = 0;
    [HideInInspector]
    public float maxSpeed;

    public float totalMetersTraveld = 0;

    CharacterState CS;

    [HideInInspector]
    public float TotalMeterCanBeTraveled;

    public bool isGameStarted = false;
    [HideInInspector]
    public float CurrentRunningSpeed = 0;

    private static Predicate<GameObject> gm;
   

    // Use this for initialization
    void Awake()
    {
        Instance = this;
       
    }

    void Start()
    {

        Blockes = StageSpawner.Instance.Blocks;
        _StageSpaner = StageSpawner.Instance;

        CS = CharacterState.Instance;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    
    }

    // Update is called once per frame
    void Update()
    {
        // CharacterState may register later, so each frame retries the lookup and skips moving on
        // the frame it is found.
        if (CS == null)
       
        {
            CS = CharacterState.Instance;
            return;
        }
       
        if (!isGameStarted)
            return;

        // Refetches the list if it is empty, then drops destroyed blocks, which Unity reports as
        // null.
        if (Blockes.Count == 0)
        {
            Blockes = _StageSpaner.Blocks;
        }
        Blockes.RemoveAll(m => m == null);

        // Pressing Z adds 1000 to the distance, which also raises the ramped speed.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            totalMetersTraveld += 1000;
        }
        if (isStopMove)
            return;
        // Speed ramps linearly toward maxSpeed with distance. With Speed 10, maxSpeed 20 and 250
        // of 1000 meters covered, the percentage is 25, giving 10 + 10 * 25 / 100 = 12.5. Past the
        // total the percentage goes over 100, so the speed keeps rising beyond maxSpeed.
        float tempSpeed = Speed;
        float tempSpeedChange = maxSpeed - Speed;
        float PercentComplete = ((Instance.totalMetersTraveld / Instance.TotalMeterCanBeTraveled) * 100);
        tempSpeed += ((tempSpeedChange * PercentComplete) / 100);


        // A non-normal speed type replaces the ramped value with Speed adjusted by the state's
        // percentage. With Speed 10 and 50%, the fast types give 15 and Slow gives 5.
        if (CS.currentSpeedType !=  enumSpeedType.normal)
        {
            float percentageSpeed = ((Speed * CS.currentSpeedStatus.speedPercentage) / 100);
            switch (CS.currentSpeedType)
            {
                case enumSpeedType.Fast:
                case enumSpeedType.VeryFast:
                case enumSpeedType.Undestructable:
                    tempSpeed = Speed + percentageSpeed;
                    break;
                case enumSpeedType.Slow:
                    tempSpeed = Speed - percentageSpeed;
                    break;
                default:
                    break;
            }
        }

        
       
        CurrentRunningSpeed = tempSpeed;

        Vector3 frameMove = Vector3.back * (tempSpeed * Time.deltaTime);
        totalMetersTraveld += Mathf.Abs(frameMove.z);
        foreach (GameObject go in Blockes)
        {

            go.transform.position += frameMove;
        }
        UpdateFirst();
    }

    void UpdateFirst()
    {
        if (Blockes.Count() == 0)
            return;
        // Only the first block in the list is tested.
        if (Blockes[0].transform.position.z < -20)
        {
            _StageSpaner.AddBlocks();

        }
    }

   
}
