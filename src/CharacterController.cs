/*
 * Runs a player that moves around the four inner sides of a square tube. Left and right input
 * steps it through three lanes on each side, and stepping past an edge lane carries it onto the
 * next side, which turns the player and cameras and changes the direction of gravity. Each Update
 * reads input, picks the next position with GetNextMovePos, turns it into a target point with
 * GetMoveOrRotVector, eases the body toward that point, reapplies gravity for the current side,
 * moves any rotation forward and updates the animator. A jump pushes the rigidbody away from the
 * current floor, and two are allowed before touching a Block resets the count. Trigger and
 * collision handlers run the win, death, pickup and teleporter sequences, write the outcome to
 * QualatraLevelCompleted.LevelCompleted, and then instantiate the reference object named "Win".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterController : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this field, so if several copies are in the scene, the last one to
    /// wake is the one other scripts reach.
    /// </summary>
    public static CharacterController instance;
    public enum enumCurrentLanding { Bottom, Left, Top, Right }
    /// <summary>
    /// Tells which side acts as the floor. SetUpGravity, Jump and Update's choice of movement axis
    /// all switch on it, and only GetMoveOrRotVector changes it, when a step crosses onto another
    /// side.
    /// </summary>
    [HideInInspector]public enumCurrentLanding currentLanding;
    InPuts inputs;
    float height;
    StageSpawner sp;
    bool isRotateStart;
    /// <summary>
    /// Used as Time.deltaTime * MovementSpeed for Vector3.Lerp, which clamps t to the range 0 to 1.
    /// At 20 and 60 fps, t is about 0.33, so each frame closes about a third of the remaining gap.
    /// Any value that makes the product 1 or more snaps the body to the target.
    /// </summary>
    public float MovementSpeed = 20;
    /// <summary>
    /// Same scaling as MovementSpeed, but applied to the Quaternion.Lerp calls in RoateCamer.
    /// </summary>
    public float RoationSpeed = 10;
    /// <summary>
    /// Divisor in UpdateSpeed that converts the stage's running speed into animator playback speed.
    /// </summary>
    public float SpeedFactor = 10;
    public float SmoothTime;
    [HideInInspector]public bool isGrounded;
    /// <summary>
    /// Velocity of the first jump. jumpPower2 below is used for the second jump.
    /// </summary>
    [HideInInspector]  public float jumpPower = 20;
    public float jumpPower2 = 10;
    /// <summary>
    /// Size of the gravity that SetUpGravity applies along the axis of the current side every
    /// frame.
    /// </summary>
    public float Gravity = 12;
    [HideInInspector] public bool isGameOver;
   /// <summary>
   /// Counts collected Damon items. Reaching Win caps it at 3, and WinWithDelay turns it into a
   /// score bonus and a star count.
   /// </summary>
   [HideInInspector] public int DamonCount;
    bool isFlying;
    bool isMoving;
    /// <summary>
    /// Set by every left or right step. Update's second easing block only acts on it while isMoving
    /// is false and the player is grounded, and clears it once the target is reached.
    /// </summary>
    public bool   isSimpleMoveStarted;
    public bool isDoubleJumpStarted;

    public GameObject dragDall;
    public GameObject mainObject;
 

    enumAnimationType animationType;
    enumAnimationType PrivsAnimationType;

    /// <summary>
    /// Extra cameras that turn with Camera1 during the first rotation phase and are snapped to the
    /// exact angle when the second phase ends.
    /// </summary>
    public List<UnityEngine.GameObject> CameraList = new List<GameObject>();
    public List<AnimationClass> Animations = new List<AnimationClass>();

    public GameObject Shadow;

    public AudioClip FallinHole;
    public AudioClip DieSound;
   
    public AudioClip RotationSound;
    public GameObject mainCam;
    public GameObject Camera2;
    public GameObject Camera1;
    public GameObject Camera3;
    public GameObject Camera4;
   public  bool isSimpleRotate;
   public Animator animator;
  
 

    /// <summary>
    /// GetMoveOrRotVector needs both the current and previous position. The same lane can be
    /// reached either by a plain step or by crossing from another side, and only the pair shows
    /// which.
    /// </summary>
    enumPos CurrentPostion = enumPos.Bottom;
    enumPos PreviosPostion = enumPos.Bottom;

    /// <summary>
    /// Euler target shared by the player, Camera1 and CameraList. Its z is 0, -90, -180 or 90 for
    /// Bottom, Left, Top and Right.
    /// </summary>
    Vector3 RotateTO = Vector3.zero;
    /// <summary>
    /// Start replaces this initial value with the bottom-centre point at the body's current z.
    /// </summary>
    Vector3 MoveTo = new Vector3(0, -3, 2.301394f);
    Vector3 SimpleMoveTo = new Vector3(0, -3, 2.301394f);
   public int state=0;
    /// <summary>
    /// Teleporter position captured when Win is entered. MoveToTeleporter glides toward it until
    /// telHit becomes true.
    /// </summary>
    Vector3 telPorterPos;
    bool telHit;
    float  camDistance ;
   [HideInInspector] public bool isGamePause;
    float vel;

    void Awake()
    { 
        // Assigned in Awake, which runs before any Start for objects loaded with the scene, so
        // Start methods elsewhere can already read instance.
        instance = this;
    }




    void Start()
    {

        // InPuts.Instance and StageSpawner.Instance must already exist here, because these
        // references are cached once and used every frame.
        inputs = InPuts.Instance;
        height = GetComponent<Collider>().bounds.size.y;
        sp =   StageSpawner.Instance;

    
        UpdateAnimatiinSpeed();
        // Looks the Animator up among the children, which replaces any value assigned in the
        // Inspector.
        animator = GetComponentInChildren<Animator>();

        WeaponSystem[] objects = FindObjectsOfType(typeof(WeaponSystem)) as WeaponSystem[];
      
        // First target is bottom centre (0, -2.3) at the current z. Because isMoving is set to
        // true, Update starts easing the body there on the first frame.
        MoveTo = new Vector3(0, -sideDistance, transform.position.z);
        
        isMoving = true;
    }



    void OnEnable()
    {
        // Re-centres x to 0 every time the object is enabled, keeping y and z.
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        // Subscribes to the game-loss event. OnDisable removes the handler, so a disabled player
        // does not start GameLoss.
        EventDelegateS.onGameLoss += GamelossHandeler;

    }


    void OnDisable()
    {

        EventDelegateS.onGameLoss -= GamelossHandeler;


    }

    public void GamelossHandeler()
    {
         // The coroutine runs on this MonoBehaviour, so deactivating the player stops GameLoss
         // partway through.
         StartCoroutine(GameLoss());
    }

    /// <summary>
    /// Only the left and right actions change anything, and no action is handled once isGameOver is
    /// set.
    /// </summary>
    public void UpdateMovement(enumInputAction Action)
    {
        if (!isGameOver)
        {
            // Pins z to 2.3 before the target is built, because GetMoveOrRotVector copies
            // transform.position.z into every target point.
            transform.position = new Vector3(transform.position.x, transform.position.y, 2.3f);
            switch (Action)
            {

                case enumInputAction.left:
                    isMoving = true;
                    isSimpleMoveStarted = true;
                    PreviosPostion = CurrentPostion;
                    // Example: grounded at BottomLeft, pressing left gives LeftRigt. With
                    // PreviosPostion at BottomLeft, GetMoveOrRotVector starts a turn to z = -90
                    // and returns (-2.3, -2, z).
                    CurrentPostion = GetNextMovePos(true);
                    MoveTo = GetMoveOrRotVector();


                    // Both targets start out equal. SimpleMoveTo is only read by the grounded
                    // easing block in Update.
                    SimpleMoveTo = MoveTo;
                    inputs.CurrentInput = enumInputAction.none;

                    break;




                // Mirrors the left case, with GetNextMovePos called for the other direction.
                case enumInputAction.rihgt:
                    isMoving = true;
                    isSimpleMoveStarted = true;
                    PreviosPostion = CurrentPostion;
                    CurrentPostion = GetNextMovePos(false);
                    MoveTo = GetMoveOrRotVector();


                    SimpleMoveTo = MoveTo;
                    inputs.CurrentInput = enumInputAction.none;

                    break;

            }
        }
    }






    void Update()
    {
        // Keys and auto input arrive here; swipes call UpdateMovement and Jump themselves.
        enumInputAction action = inputs.GetInputType();
        // A jump is checked first, so a single read of input never produces both a jump and a lane
        // step.
        if (action == enumInputAction.jump)
        {
            Jump();
        }
        else if (action != enumInputAction.none)
        {
            UpdateMovement(action);
        }

        if (isMoving)
        {
            Vector3 moveVec = Vector3.zero;
            // During a side change the body eases on every axis toward MoveTo, so it swings across
            // the corner from one side to the other.
            if (isRotateStart)
            {
                moveVec = MoveTo;

            }
            else
            {
                // Otherwise only the side's lateral axis follows MoveTo: x on Bottom and Top, y on
                // Left and Right. The axis across the side is left to gravity and jumps.
                switch (currentLanding)
                {
                    case enumCurrentLanding.Bottom:
                    case enumCurrentLanding.Top:
                        // Example: on Bottom at (0.5, -1.0, 2.3) with MoveTo at (-2, -2.3, z),
                        // moveVec is (-2, -1.0, 2.3), so the height of a jump is kept while the
                        // body slides toward its lane.
                        moveVec = new Vector3(MoveTo.x, transform.position.y, transform.position.z);

                        break;
                    case enumCurrentLanding.Left:
                    case enumCurrentLanding.Right:
                        moveVec = new Vector3(transform.position.x, MoveTo.y, transform.position.z);

                        break;

                }




            }
            if (!isGameOver)
            {
                transform.position = Vector3.Lerp(transform.position, moveVec, Time.deltaTime * MovementSpeed);
            }

        }
        // Gravity is set again every frame from currentLanding, before the rotation steps forward.
        SetUpGravity();
        RoateCamer();

        // This second easing only runs while isMoving is false, the body is grounded and the game
        // is still on. It uses the same axis split as above.
        if (isSimpleMoveStarted && !isGameOver &&!isMoving&& isGrounded)
        {

            Vector3 moveVec = Vector3.zero;


            switch (currentLanding)
            {
                case enumCurrentLanding.Bottom:
                case enumCurrentLanding.Top:
                    moveVec = new Vector3(SimpleMoveTo.x, transform.position.y, transform.position.z);

                    break;
                case enumCurrentLanding.Left:
                case enumCurrentLanding.Right:
                    moveVec = new Vector3(transform.position.x, SimpleMoveTo.y, transform.position.z);

                    break;

            }



            if (!isGameOver)
            {
                transform.position = Vector3.Lerp(transform.position, moveVec, Time.deltaTime * MovementSpeed);
            }

            // The simple move ends once Common.ComapreVecter3 returns true for the position and
            // SimpleMoveTo, with 0.01f passed in.
            if (Common.ComapreVecter3(transform.position, SimpleMoveTo, 0.01f))
            {
                isSimpleMoveStarted = false;
            }
        }
        // The animator's weapon state and playback speed are synced last, after the position and
        // rotation for this frame are set.
        UpdateAnimation();
        UpdateSpeed();
    }

    /// <summary>
    /// Glides toward the teleporter after Win, while gravity is off. With selfMoveTime at 5 and a
    /// 0.02 s frame, each pass closes 10% of the gap. The loop only stops when a "Feg" collision
    /// sets telHit.
    /// </summary>
    IEnumerator MoveToTeleporter()
    {
        // A zero-second wait pushes the first move to a later frame.
        yield return new WaitForSeconds(0);
        while (!telHit)
        {
            transform.position = Vector3.Lerp(transform.position, telPorterPos, Time.deltaTime * selfMoveTime);
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }


    void OnCollisionEnter(Collision col)
    {
        // Checked before the isGameOver return, because Win has already set isGameOver by the time
        // the glide reaches this collider.
        if (col.collider.tag == "Feg")
        {
            // Schedules the score and the result object for one second later, in WinWithDelay.
            StartDelayStater();
            col.collider.GetComponent<GlassFull>().BlastGlass();
            StopCoroutine("MoveToTeleporter");
            // Gravity comes back on, and telHit ends the glide loop.
            GetComponent<Rigidbody>().useGravity = true;
            telHit = true;
        }
        if (isGameOver)
            return;
        // Touching a Block counts as landing and resets the jump state.
        if (col.collider.tag == "Block")
        {
            if (!isGrounded &&!isRotateStart)
            {
              
            }
            // Resetting to 0 lets Jump accept two more presses.
            jumpCount = 0;
            isGrounded = true;
            isDoubleJumpStarted = false;
            animationType = enumAnimationType.Run;
        }
    }



    void OnTriggerEnter(Collider other)
    {
        // Teleporter and Exp are handled before the isGameOver return, so they still take effect
        // after the game has ended.
        if (other.tag == "Teleporter")
        {
          
            dragDall.SetActive(false);
            mainObject.SetActive(false);
        }
        if (other.tag == "Exp")
        {
            
            // The ExploationForce is looked up on the trigger's parent, not on the trigger itself.
            ExploationForce ep=   other.transform.parent.GetComponent<ExploationForce>();
            StartCoroutine(ep.Discurect(0));
          
        }
        if (isGameOver)
            return;
       
      
        // Win stops the stage, sets game over and removes colliders, then sends the player to the
        // teleporter with gravity off.
        if (other.tag == "Win")
        {



            MoveStage.Instance.isStopMove = true;
            isGameOver = true;
          
            StageSpawner.Instance.DeActiveAllTheCollider();
            // FindGameObjectWithTag only finds an active object with that tag. If none is found,
            // obj is null.
            GameObject obj = GameObject.FindGameObjectWithTag("Teleporter");
            telPorterPos = obj.transform.position;
            GetComponent<Rigidbody>().useGravity = false;
            animator.SetBool("IsWin", true);
            StartCoroutine(MoveToTeleporter());


            QualatraLevelCompleted.LevelCompleted.success = true;
            // Caps the count at 3, so WinWithDelay's top bonus covers any larger haul.
            if (DamonCount > 3)
            {
                DamonCount = 3;
            }
            // Returning here skips the death, item and instruction checks for this trigger.
            return;
        }


        if (other.tag == "DeathZone")
        {


            MoveStage.Instance.isStopMove = true;
            isGameOver = true;
           
            StageSpawner.Instance.DeActiveAllTheCollider();

            // Switches the animation to Falling. isGameOver was already set above, so the Block
            // handler will no longer switch it back to Run.
            animationType = enumAnimationType.Falling;
                MoveStage.Instance.isStopMove = true;

                instance.isGameOver = true;

                QualatraLevelCompleted.LevelCompleted.success =false;
                // Sounds play only when the PlayerPrefs key "SoundsActive" is 1. A missing key
                // counts as 1, so sound is on by default.
                if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                if (FallinHole)
                    GetComponent<AudioSource>().PlayOneShot(FallinHole);



                // The same reference object, "Win", is instantiated for both outcomes. The success
                // flag set just above is what tells them apart.
                Instantiate(ReferenceObject.Instance._refObjets.Find(m => m.RefName == "Win").Obj);
            if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                    if (DieSound)
                        GetComponent<AudioSource>().PlayOneShot(DieSound);
        }

        // Coin and Damon go through HandelCoinCollistion. Enemies and SpacailItems have empty
        // cases and change nothing here.
        if (other.tag == "Item")
        {

            Items item = other.gameObject.GetComponent<Items>();
            if (item)
            {
                switch (item.ItemType)
                {
                    case enumItemType.Coin:
                        HandelCoinCollistion(item);

                        break;
                    case enumItemType.Enemies:

                        break;
                    case enumItemType.SpacailItems:
                        break;
                    case enumItemType.Damon:
                        // The count goes up before HandelCoinCollistion destroys the item.
                        DamonCount++;
                        HandelCoinCollistion(item);

                        break;
                }



            }
        }
        if (other.tag == "Instruction")
        {
            // The Instruction's isStart coroutine runs on this component, so it stops if the
            // player is deactivated.
            StartCoroutine(other.gameObject.GetComponent<Instruction>().isStart());


        }
    }


    /// <summary>
    /// Lerp rate used by MoveToTeleporter.
    /// </summary>
    float selfMoveTime = 5;

    #region updateanimation

    /// <summary>
    /// Starts at -1, so the first UpdateAnimation call sends the weapon state unless that state is
    /// also -1.
    /// </summary>
    int PrivWPState = -1;

    /// <summary>
    /// These are hashes of full state paths, comparable with AnimatorStateInfo.fullPathHash.
    /// </summary>
    public static int Attack_sword = Animator.StringToHash("BaseLayer.Attack_sword");

    public static int Attack_Fire = Animator.StringToHash("BaseLayer.FireThrow");

    public static int Attack_sword_Jump = Animator.StringToHash("BaseLayer.Attack_sword_with_jump");

public void UpdateAnimatiinSpeed()
    {

        foreach (AnimationClass temp in Animations)
        {
        }
    }

    /// <summary>
    /// Sends the weapon's State to the animator only when it changes. WeaponSystem.instance must
    /// already be set before the first Update.
    /// </summary>
    void UpdateAnimation()
    {

        if (PrivWPState!= WeaponSystem.instance.Wepon.State)
        animator.SetInteger("State", WeaponSystem.instance.Wepon.State);
        PrivWPState = WeaponSystem.instance.Wepon.State;
    }
#endregion



    void StartJump()
    {
    }









    /// <summary>
    /// The twelve positions form a ring. Going left from Bottom: BottomLeft, LeftRigt, Left,
    /// LeftLeft, TopRight, Top, TopLeft, RigitRight, Right, RightLeft, BottomRight, then back to
    /// Bottom. Going right walks the same ring in reverse. An unknown position returns none.
    /// </summary>
    enumPos GetNextMovePos(bool isLeft)
    {

        switch (CurrentPostion)
        {
            case enumPos.Bottom:
                if (isLeft)
                {
                    return enumPos.BottomLeft;
                }
                else
                {
                    return enumPos.BottomRight;
                }
            case enumPos.BottomLeft:

                if (isLeft)
                {
                    // When airborne and already past the threshold, a step outward from an edge
                    // lane skips the adjacent side's near lane and goes to its centre. Example: at
                    // BottomLeft with y = -1.5 (above -2), pressing left gives Left at (-2.3, 0)
                    // instead of LeftRigt.
                    if (!isGrounded)
                    {
                        if (transform.position.y > -2)
                        {
                            return enumPos.Left;
                        }
                        else
                        {
                            return enumPos.LeftRigt;
                        }
                    }
                    else
                    {
                        return enumPos.LeftRigt;
                    }
                }
                else
                {
                    return enumPos.Bottom;
                }
            case enumPos.BottomRight:

                if (isLeft)
                {
                    return enumPos.Bottom;
                }
                else
                {
                    if (!isGrounded)
                    {
                        if (transform.position.y > -2)
                        {
                            return enumPos.Right;
                        }
                        else
                        {
                            return enumPos.RightLeft;
                        }
                    }
                    else
                    {
                        return enumPos.RightLeft;
                    }
                }

            #region section 2
            case enumPos.Left:
                if (isLeft)
                {
                    return enumPos.LeftLeft;
                }
                else
                {
                    return enumPos.LeftRigt;
                }
            
            case enumPos.LeftLeft:

                if (isLeft)
                {
                    if (!isGrounded)
                    {
                        // On the Left side the threshold applies to x, because x is the height
                        // above that floor. Top and Right use 2 instead of -2.
                        if (transform.position.x > -2)
                        {
                            return enumPos.Top;
                        }
                        else
                        {
                            return enumPos.TopRight;
                        }
                    }
                    else
                    {
                        return enumPos.TopRight;
                    }
                }
                else
                {
                    return enumPos.Left;
                }
            
            case enumPos.LeftRigt:
                if (isLeft)
                {
                    return enumPos.Left;
                }
                else
                {
                    if (!isGrounded)
                    {
                        if (transform.position.x > -2)
                        {
                            return enumPos.Bottom;
                        }
                        else
                        {
                            return enumPos.BottomLeft;
                        }
                    }
                    else
                    {
                        return enumPos.BottomLeft;
                    }
                }

            case enumPos.Top:
                if (isLeft)
                {
                    return enumPos.TopLeft;
                }
                else
                {
                    return enumPos.TopRight;
                }
              
            case enumPos.TopLeft:

                if (isLeft)
                {


                    if (!isGrounded)
                    {
                        if (transform.position.y < 2)
                        {
                            return enumPos.Right;
                        }
                        else
                        {
                            return enumPos.RigitRight;
                        }
                    }
                    else
                    {
                        return enumPos.RigitRight;
                    }

                }
                else
                {
                    return enumPos.Top;
                }
              
            case enumPos.TopRight:

                if (isLeft)
                {
                    return enumPos.Top;
                }
                else
                {
                    if (!isGrounded)
                    {
                        if (transform.position.y < 2)
                        {
                            return enumPos.Left;
                        }
                        else
                        {
                            return enumPos.LeftLeft;
                        }
                    }
                    else
                    {
                        return enumPos.LeftLeft;
                    }
                }
            #endregion
            #region section4
            case enumPos.Right:
                if (isLeft)
                {
                    return enumPos.RightLeft;
                }
                else
                {
                    return enumPos.RigitRight;
                }
            case enumPos.RightLeft:

                if (isLeft)
                {
                    if (!isGrounded)
                    {
                        if (transform.position.x < 2)
                        {
                            return enumPos.Bottom;
                        }
                        else
                        {
                            return enumPos.BottomRight;
                        }
                    }
                    else
                    {
                        return enumPos.BottomRight;
                    }
                }
                else
                {
                    return enumPos.Right;
                }
            case enumPos.RigitRight:

                if (isLeft)
                {
                    return enumPos.Right;
                }
                else
                {
                    if (!isGrounded)
                    {
                        if (transform.position.x < 2)
                        {
                            return enumPos.Top;
                        }
                        else
                        {
                            return enumPos.TopLeft;
                        }
                    }
                    else
                    {
                        return enumPos.TopLeft;
                    }
                }
        #endregion
            default:
                return enumPos.none;

        }

    }


    /// <summary>
    /// Rotation runs in two phases. First Camera1, the player and CameraList all ease toward
    /// RotateTO. Within 1 degree, only Camera1 and the player keep easing. Within 0.1 degree,
    /// everything snaps exactly.
    /// </summary>
    public void RoateCamer()
    {
        if (isRotateStart)
        {
            Camera1.transform.rotation = Quaternion.Lerp(Camera1.transform.rotation, Quaternion.Euler(RotateTO), Time.deltaTime * RoationSpeed);
            // The player's new rotation is interpolated starting from Camera.main's current
            // rotation, not from the player's own rotation.
            transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(RotateTO), Time.deltaTime * RoationSpeed);

            foreach (GameObject cam in CameraList)
            {
                cam.transform.rotation = Quaternion.Lerp(cam.transform.rotation, Quaternion.Euler(RotateTO), Time.deltaTime * RoationSpeed);
            }
            // Crossing 1 degree hands control to the second phase in the same call, because
            // isRotateStart is now false.
            if (Quaternion.Angle(transform.rotation, Quaternion.Euler(RotateTO)) < 1)
            {
                isRotateStart = false;
                isSimpleRotate = true;
            }
        }
        if (isSimpleRotate && !isRotateStart)
        {
            Camera1.transform.rotation = Quaternion.Lerp(Camera1.transform.rotation, Quaternion.Euler(RotateTO), Time.deltaTime * RoationSpeed);
            transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(RotateTO), Time.deltaTime * RoationSpeed);
            if (Quaternion.Angle(transform.rotation, Quaternion.Euler(RotateTO)) < 0.1f)
            {
                isSimpleRotate = false;
                // The snap removes the tail that Lerp would otherwise leave, so later angle checks
                // compare against an exact value.
                transform.rotation = Quaternion.Euler(RotateTO);
                Camera1.transform.rotation = Quaternion.Euler(RotateTO);
                foreach (GameObject cam in CameraList)
                {
                    cam.transform.rotation = Quaternion.Euler(RotateTO);
                }

            }
        }
    }




    /// <summary>
    /// Returns the target point for CurrentPostion, reached from PreviosPostion. Edge lanes sit at
    /// ±2 along a side and the sides sit at ±sideDistance (2.3) from the centre, so BottomLeft is
    /// (-2, -2.3). When the step crosses onto a new side, it also sets RotateTO and currentLanding,
    /// starts the rotation and plays RotationSound. For a pair of positions it does not handle, it
    /// clears isMoving and returns Vector3.zero.
    /// </summary>
    Vector3 GetMoveOrRotVector()
    {
        switch (CurrentPostion)
        {
            case enumPos.Bottom:
                // Reaching Bottom straight from an edge lane of Left or Right only happens through
                // GetNextMovePos's airborne skip, so it always counts as a side change.
                if (PreviosPostion == enumPos.LeftRigt || PreviosPostion == enumPos.RightLeft)
                {
                    RotateTO = new Vector3(0, 0, 0);
                    currentLanding = enumCurrentLanding.Bottom;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(0, -sideDistance, transform.position.z);

                }
                else
                {
                    isMoving = true;
                    return new Vector3(0, -sideDistance, transform.position.z);
                }
            case enumPos.BottomLeft:
                if (PreviosPostion == enumPos.Bottom)
                {

                    isMoving = true;
                    return new Vector3(-2, -sideDistance, transform.position.z);
                }
                if (PreviosPostion == enumPos.LeftRigt)
                {
                    RotateTO = new Vector3(0, 0, 0);
                    currentLanding = enumCurrentLanding.Bottom;
                    isRotateStart = true;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    return new Vector3(-2, -sideDistance, transform.position.z);
                }
                break;
            case enumPos.BottomRight:
                if (PreviosPostion == enumPos.Bottom)
                {
                    isMoving = true;
                    return new Vector3(2, -sideDistance, transform.position.z);
                }
                if (PreviosPostion == enumPos.RightLeft)
                {
                    RotateTO = new Vector3(0, 0, 0);
                    currentLanding = enumCurrentLanding.Bottom;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(2, -sideDistance, transform.position.z);
                }
                break;

            #region section2
            case enumPos.Left:
                // isMoving is set before the branch, because both paths lead to the same centre
                // point on the Left side.
                isMoving = true;
                if (PreviosPostion == enumPos.BottomLeft || PreviosPostion == enumPos.TopRight)
                {
                    RotateTO = new Vector3(0, 0, -90);
                    currentLanding = enumCurrentLanding.Left;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(-sideDistance, 0, transform.position.z);
                }
                else
                {
                    return new Vector3(-sideDistance, 0, transform.position.z);
                }
            case enumPos.LeftLeft:
                if (PreviosPostion == enumPos.Left)
                {
                    isMoving = true;
                    return new Vector3(-sideDistance, 2, transform.position.z);
                }
                if (PreviosPostion == enumPos.TopRight)
                {
                    RotateTO = new Vector3(0, 0, -90);
                    currentLanding = enumCurrentLanding.Left;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(-sideDistance, 2, transform.position.z);
                }
                break;
            case enumPos.LeftRigt:
                if (PreviosPostion == enumPos.Left)
                {
                    isMoving = true;
                    return new Vector3(-sideDistance, -2, transform.position.z);
                }
                if (PreviosPostion == enumPos.BottomLeft)
                {
                    RotateTO = new Vector3(0, 0, -90);
                    currentLanding = enumCurrentLanding.Left;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(-sideDistance, -2, transform.position.z);
                }
                break;
            #endregion
            #region section3
            case enumPos.Top:
                // Top is entered by a turn from LeftLeft or RigitRight. Reaching it from TopLeft
                // or TopRight is a plain step.
                if (PreviosPostion == enumPos.LeftLeft || PreviosPostion == enumPos.RigitRight)
                {
                    RotateTO = new Vector3(0, 0, -180);
                    Physics.gravity = Vector3.zero;
                    currentLanding = enumCurrentLanding.Top;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;

                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(0, sideDistance, transform.position.z);
                }
                isMoving = true;
                return new Vector3(0, sideDistance, transform.position.z);

            case enumPos.TopLeft:
                if (PreviosPostion == enumPos.Top)
                {
                    isMoving = true;
                    // Top is upside down, so TopLeft sits at x = +2 and TopRight at x = -2.
                    return new Vector3(2, sideDistance, transform.position.z);
                }
                if (PreviosPostion == enumPos.RigitRight)
                {
                    RotateTO = new Vector3(0, 0, -180);
                    currentLanding = enumCurrentLanding.Top;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(2, sideDistance, transform.position.z);
                }
                break;
            case enumPos.TopRight:
                if (PreviosPostion == enumPos.Top)
                {
                    isMoving = true;
                    return new Vector3(-2, sideDistance, transform.position.z);
                }
                if (PreviosPostion == enumPos.LeftLeft)
                {
                    RotateTO = new Vector3(0, 0, -180);
                    currentLanding = enumCurrentLanding.Top;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(-2, sideDistance, transform.position.z);
                }
                break;
            #endregion
            #region section4
            case enumPos.Right:
                if (PreviosPostion == enumPos.TopLeft || PreviosPostion == enumPos.BottomRight)
                {
                    RotateTO = new Vector3(0, 0, 90);
                    currentLanding = enumCurrentLanding.Right;
                    isRotateStart = true;

                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(sideDistance, 0, transform.position.z);
                }
                isMoving = true;
                return new Vector3(sideDistance, 0, transform.position.z);
            case enumPos.RightLeft:
                if (PreviosPostion == enumPos.Right)
                {
                    isMoving = true;
                    return new Vector3(sideDistance, -2, transform.position.z);
                }
                if (PreviosPostion == enumPos.BottomRight)
                {
                    RotateTO = new Vector3(0, 0, 90);
                    currentLanding = enumCurrentLanding.Right;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(sideDistance, -2, transform.position.z);
                }
                break;
            case enumPos.RigitRight:
                if (PreviosPostion == enumPos.Right)
                {
                    isMoving = true;
                    return new Vector3(sideDistance, 2, transform.position.z);
                }
                if (PreviosPostion == enumPos.TopLeft)
                {
                    RotateTO = new Vector3(0, 0, 90);
                    currentLanding = enumCurrentLanding.Right;
                    isRotateStart = true;
                    isMoving = true;
                    animationType = enumAnimationType.Run;
                    if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                        if (RotationSound)
                            GetComponent<AudioSource>().PlayOneShot(RotationSound);
                    return new Vector3(sideDistance, 2, transform.position.z);
                }
                break;
            #endregion
            default:
                break;


        }
        // Reached only through a break, meaning the pair was not handled. MoveTo becomes zero and
        // Update's first easing block stops running.
        isMoving = false;
        return Vector3.zero;
    }
    float sideDistance = 2.3f;

    /// <summary>
    /// Recomputes SimpleMoveTo from CurrentPostion using the same points as GetMoveOrRotVector, but
    /// without rotation, sound or landing changes. The return value is always Vector3.zero, and for
    /// none SimpleMoveTo is left unchanged.
    /// </summary>
    public Vector3 SetCorrectPostion()
    {
        switch (CurrentPostion)
        {
            case enumPos.Bottom:
                SimpleMoveTo = new Vector3(0, -sideDistance, transform.position.z);

                break;
            case enumPos.BottomLeft:
                SimpleMoveTo = new Vector3(-2, -sideDistance, transform.position.z);

                break;
            case enumPos.BottomRight:
                SimpleMoveTo = new Vector3(2, -sideDistance, transform.position.z);

                break;


            #region sec2

            case enumPos.Left:
                SimpleMoveTo = new Vector3(-sideDistance, 0, transform.position.z);
                break;
            case enumPos.LeftLeft:
                SimpleMoveTo = new Vector3(-sideDistance, 2, transform.position.z);

                break;
            case enumPos.LeftRigt:
                SimpleMoveTo = new Vector3(-sideDistance, -2, transform.position.z);

                break;
            #endregion
            #region sec3
            case enumPos.Top:


                SimpleMoveTo = new Vector3(0, sideDistance, transform.position.z);

                break;
            case enumPos.TopLeft:
                SimpleMoveTo = new Vector3(2, sideDistance, transform.position.z);

                break;
            case enumPos.TopRight:
                SimpleMoveTo = new Vector3(-2, sideDistance, transform.position.z);

                break;
            #endregion
            #region sec4
            case enumPos.Right:


                SimpleMoveTo = new Vector3(sideDistance, 0, transform.position.z);

                break;
            case enumPos.RightLeft:
                SimpleMoveTo = new Vector3(sideDistance, -2, transform.position.z);

                break;
            case enumPos.RigitRight:
                SimpleMoveTo = new Vector3(sideDistance, 2, transform.position.z);

                break;
                #endregion
        }
        return Vector3.zero;
    }







    /// <summary>
    /// Physics.gravity is global, so every rigidbody in the scene falls toward the current floor.
    /// For example, with Gravity at 12 on the Left side it becomes (-12, 0, 0).
    /// </summary>
    public void SetUpGravity()
    {
        if (currentLanding == enumCurrentLanding.Left)
        {
            Physics.gravity = new Vector3(-Gravity, 0, 0);

        }
        if (currentLanding == enumCurrentLanding.Bottom)
        {
            Physics.gravity = new Vector3(0, -Gravity, 0);

        }
        if (currentLanding == enumCurrentLanding.Top)
        {
            Physics.gravity = new Vector3(0, Gravity, 0);

        }
        if (currentLanding == enumCurrentLanding.Right)
        {
            Physics.gravity = new Vector3(Gravity, 0, 0);

        }
    }
    bool checkForCam=false;
    /// <summary>
    /// Sets velocity away from the current floor. Only two jumps are allowed between Block
    /// contacts, and none while a turn is still more than 4 degrees from RotateTO.
    /// </summary>
    public void Jump()
    {
        if (!isGameOver)
        {

            float JumpForce = 0;
            if (isRotateStart && Quaternion.Angle(transform.rotation, Quaternion.Euler(RotateTO)) > 4)
            {
                return;
            }
            inputs.CurrentInput = enumInputAction.none;
            // The count goes up before the switch. A third press returns without jumping but
            // leaves jumpCount at 3, and only a Block contact resets it.
            jumpCount++;
            
            JumpForce = jumpPower;
          
            switch (jumpCount)
            {
                case 1:
                    JumpForce = jumpPower;
                    break;
                case 2:
                    JumpForce = jumpPower2;
                    break;

                default:
                    return;


            }
            // Velocity is replaced, not added, so the second jump sets speed to jumpPower2
            // whatever the current fall speed. Each direction is opposite to the gravity set in
            // SetUpGravity.
            switch (currentLanding)
            {
                case enumCurrentLanding.Bottom:
                    GetComponent<Rigidbody>().velocity = Vector3.up * JumpForce;
                    break;
                case enumCurrentLanding.Left:
                    GetComponent<Rigidbody>().velocity = Vector3.right * JumpForce;
                    break;
                case enumCurrentLanding.Top:
                    GetComponent<Rigidbody>().velocity = Vector3.down * JumpForce;
                    break;
                case enumCurrentLanding.Right:
                    GetComponent<Rigidbody>().velocity = Vector3.left * JumpForce;
                    break;
            }
            if (isDoubleJumpStarted)
            {
                animator.SetTrigger("IsJumpTriger");
            }
            else
            {
                animator.SetTrigger("IsJumpTriger");
            }
            // Stays false until OnCollisionEnter sees a Block again.
            isGrounded = false;
            StartCoroutine(EnableJump());
        }
    }



    bool jumpJustStarted = false;
    int jumpCount = 0;
    /// <summary>
    /// Keeps jumpJustStarted true for 0.05 s after each jump.
    /// </summary>
    IEnumerator EnableJump()
    {
        jumpJustStarted = true;
        yield return new WaitForSeconds(0.05f);
        jumpJustStarted = false;
    }









    /// <summary>
    /// Reports CoinsGain through EventDelegateS.ItemCollected, stops the item's particle systems,
    /// plays its clip if sound is on, and destroys it. Destroy takes effect after the current
    /// frame's updates, so the calls above still reach the item.
    /// </summary>
    public void HandelCoinCollistion(Items its)
    {
        EventDelegateS.ItemCollected(its.CoinsGain);
        
            ParticleSystem[] childs = its.GetComponentsInChildren<ParticleSystem>();
            if (its.GetComponent<ParticleSystem>())
                its.GetComponent<ParticleSystem>().Stop();
            foreach (ParticleSystem temp in childs)
            {
                temp.Stop(); 
            }
            if (its.Clip&& PlayerPrefs.GetInt("SoundsActive", 1) == 1)
                GetComponent<AudioSource>().PlayOneShot(its.Clip);
            Destroy(its.gameObject);
        

    }

    /// <summary>
    /// Hides the player, marks the level as won and instantiates the "Win" reference object.
    /// </summary>
    public void FinishWin()
    {
        gameObject.SetActive(false);

        QualatraLevelCompleted.LevelCompleted.success = true;
        Instantiate(ReferenceObject.Instance._refObjets.Find(m => m.RefName == "Win").Obj);
    }

    /// <summary>
    /// Plays the death sound and hides the shadow at once. After 1.8 s it marks the level as failed
    /// and instantiates the "Win" reference object.
    /// </summary>
    public IEnumerator GameLoss()
    {

        if (PlayerPrefs.GetInt("SoundsActive", 1) == 1)
            if (DieSound)
                GetComponent<AudioSource>().PlayOneShot(DieSound);


        Shadow.SetActive(false);
        yield return new WaitForSeconds(1.8f);
       QualatraLevelCompleted.LevelCompleted.success =false;
        
                Instantiate(ReferenceObject.Instance._refObjets.Find(m => m.RefName == "Win").Obj);

    }

    public void StartDelayStater()
    {
        StartCoroutine(WinWithDelay());
    }


    /// <summary>
    /// Example: with totalPoints at 4200 and DamonCount at 2, score becomes 24200 and stars becomes
    /// 2. A DamonCount of 0 adds no bonus.
    /// </summary>
    IEnumerator WinWithDelay()
    {
        print("test");
        yield return new WaitForSeconds(1);
       int totalScore = GUIEvents.instance.totalPoints;
        int star = 0;
        if(DamonCount == 1)
        {
            totalScore += 10000;
            star = 1;
        }
        if (DamonCount == 2)
        {
            totalScore += 20000;
            star = 2;
        }
        if (DamonCount >= 3)
        {
            totalScore += 25000;
            star = 3;
        }
        QualatraLevelCompleted.LevelCompleted.score = totalScore;
        // stars is taken directly from DamonCount, which Win has already capped at 3.
        QualatraLevelCompleted.LevelCompleted.stars = DamonCount;

        Instantiate(ReferenceObject.Instance._refObjets.Find(m => m.RefName == "Win").Obj);
    }

    /// <summary>
    /// Waits 0.5 s, then stores the z gap between the player and mainCam. With the player at z 2.3
    /// and the camera at -5, camDistance is 7.3.
    /// </summary>
    public IEnumerator CheckCamDistance()
    {
        yield return new WaitForSeconds(0.5f);
        camDistance = transform.position.z-mainCam.transform.position.z;
        checkForCam = true;
    }

    public void UpdateSpeed()
    {
        // Evaluated as (1 / SpeedFactor) * running speed. With SpeedFactor at 10 and a running
        // speed of 15, the animator plays at 1.5.
        animator.speed = 1.0f /SpeedFactor * MoveStage.Instance.CurrentRunningSpeed;
    }
}
