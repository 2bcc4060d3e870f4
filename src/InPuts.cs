/*
 * Turns player input into lane moves, jumps and shots for a runner, using three sources: EasyTouch
 * gesture events, keyboard keys read in GetInputType, and a mouse-drag reader in
 * DirectionAngleInput. Left and right swipes move the CharacterController at once, and an up swipe
 * makes it jump. A touch or click that ends without a swipe or chosen direction fires the
 * WeaponSystem at that point, unless Instruction.isTActive is set. CurrentInput holds the last
 * chosen action and is shared by all these paths, while Update raises the static onFire event on X
 * key release.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InPuts : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake; if a second InPuts wakes, it overwrites this one.
    /// </summary>
    public static InPuts Instance;
    /// <summary>
    /// Filled from CharacterController.instance in Start, and the swipe handler calls through it,
    /// so it must be set before a swipe ends.
    /// </summary>
    CharacterController Char;
    [HideInInspector]
    public bool isTouched = false;
    Vector2 touchPos;
    Vector2 touchStartPos;

    public enumInputType inputType = enumInputType.KeyBoard;
    /// <summary>
    /// Last chosen action; the swipe handler, key checks and DirectionAngleInput write it, and
    /// GetInputType hands it out.
    /// </summary>
    [HideInInspector]
    public enumInputAction CurrentInput = enumInputAction.none;

    public List<enumInputAction> ActionPool = new List<enumInputAction>();
    /// <summary>
    /// Earliest Time.time at which an X release may raise onFire again; Update moves it 0.01 s
    /// ahead after each raise.
    /// </summary>
    float nextFireTime = 0;


    public delegate void FireDelegate();
    /// <summary>
    /// Static, so listeners subscribe without a reference to this component; Update checks it for
    /// null before raising it.
    /// </summary>
    public static event FireDelegate onFire;
    /// <summary>
    /// When true, Update and DirectionAngleInput return at once, and GetInputType gives out
    /// CurrentInput only once before resetting it to none.
    /// </summary>
    public bool isAutoInput = false;
    float nextTouchStop = 0;
    public float swipeSensitive = 0.5f;
    public float jumpSensitive = 0.3f;

    private bool isTouchInProgress = false;
    /// <summary>
    /// Set by every swipe end; while it is set, HandleOn_TouchUp skips firing, and it clears the
    /// flag each time it runs.
    /// </summary>
    private bool isSwipe =false ;
    /// <summary>
    /// Subscriptions made here are undone in OnDisable, so a disabled or destroyed component gets
    /// no gesture callbacks.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(HandleOn_SwipeEnd);
        EasyTouch.On_SimpleTap += HandleOn_SimpleTap;
        EasyTouch.On_LongTapStart += HandleOn_LongTapStart;
        EasyTouch.On_TouchUp += HandleOn_TouchUp;
    }

    void OnDisable()
    {
        // Removing with a new delegate instance works because C# delegates compare equal when
        // target and method match.
        EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(HandleOn_SwipeEnd);
        EasyTouch.On_SimpleTap -= HandleOn_SimpleTap;
        EasyTouch.On_LongTapStart -= HandleOn_LongTapStart;
        EasyTouch.On_TouchUp -= HandleOn_TouchUp;
    }

    /// <summary>
    /// Fires at the touch point only for a plain touch; either way it resets isSwipe for the next
    /// gesture.
    /// </summary>
    void HandleOn_TouchUp(Gesture gesture)
    {
        if (!isSwipe && !Instruction.isTActive)
        {
           WeaponSystem.instance.Fire(gesture.position);
        }
        isSwipe = false;
    }



    private void OnTap(Gesture g)
    {
        print("111111");
    }

    /// <summary>
    /// Checks its sources in a fixed order, and the first match wins. Auto mode returns and clears
    /// the stored action. A held left button returns CurrentInput unchanged, so a drag direction
    /// stays in effect. Otherwise releasing A or LeftArrow, D or RightArrow, or UpArrow sets and
    /// returns left, rihgt or jump. With none of these it returns none but leaves CurrentInput as
    /// it was.
    /// </summary>
    public enumInputAction GetInputType()
    {
        if (isAutoInput)
        {
            if (CurrentInput != enumInputAction.none)
            {
                enumInputAction tempAction = CurrentInput;
                CurrentInput = enumInputAction.none;
                return tempAction;
            }
            else
            {
                return enumInputAction.none;
            }
        }

        // Holding the right button only sets gravity and falls through to the other checks; a
        // character Gravity of 20 gives Physics.gravity (0, -20, 0) on each call.
        if (Input.GetMouseButton(1))
        {
            Physics.gravity = new Vector3(0, -CharacterController.instance.Gravity, 0);
        }


        if (Input.GetMouseButton(0))
        {

            return CurrentInput;
        }

        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            CurrentInput = enumInputAction.left;
            return CurrentInput;
        }
        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            CurrentInput = enumInputAction.rihgt;
            return CurrentInput;
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            CurrentInput = enumInputAction.jump;
            return CurrentInput;
        }
        return enumInputAction.none;
    }



    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Char = CharacterController.instance;
    }


    /// <summary>
    /// Left and right both record the action and move the character at once. Up jumps without
    /// touching CurrentInput, and any other swipe type clears it. Every case sets isSwipe.
    /// </summary>
    void HandleOn_SwipeEnd(Gesture gesture)
    {
        switch (gesture.swipe)
        {
            case (EasyTouch.SwipeType.Left):

                        CurrentInput = enumInputAction.left;
                        Char.UpdateMovement(enumInputAction.left);
                        isSwipe = true;
                        break;
                
            case (EasyTouch.SwipeType.Right):
                        CurrentInput = enumInputAction.rihgt;
                        Char.UpdateMovement(enumInputAction.rihgt);
                        isSwipe = true;
                        break;
            case (EasyTouch.SwipeType.Up):

                        isSwipe = true;
                        Char.Jump();
                        break;
            default:
                   isSwipe = true;
                CurrentInput = enumInputAction.none;
                break;
        }

    }



    void HandleOn_SimpleTap(Gesture gesture)
    {

    }

    void HandleOn_LongTapStart(Gesture gesture)
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (isAutoInput)
        {
            return;
        }

        // Needs a release of X, at least one subscriber and an elapsed cooldown; at 60 fps a frame
        // lasts about 0.0167 s, longer than the 0.01 s cooldown.
        if (Input.GetKeyUp(KeyCode.X) && onFire != null && nextFireTime < Time.time)
        {
            onFire();
            nextFireTime = Time.time + 0.01f;
        }
    }

    /// <summary>
    /// Drag state: activeInput runs from press until a direction is chosen, and directionSet stops
    /// one drag from choosing twice. A release resets both.
    /// </summary>
    bool activeInput;
    Vector3 currentPos;
    bool directionSet = false;
    /// <summary>
    /// The button press records the start point. While the button is held, horizontal travel over
    /// 20 pixels is tested first and vertical travel over 20 after that, and the result of
    /// CalculateAngle.GetAngle for start to current picks the action. For a start of (100,100) and
    /// a current point of (130,105), dx is 30, so the right branch is taken; an angle between -45
    /// and 45 gives rihgt. For a current point of (100,140), dx is 0, so neither up sub-branch
    /// matches and the check repeats next frame.
    /// </summary>
    void DirectionAngleInput()
    {
        if (isAutoInput)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
        }
        if (Input.GetMouseButton(0) && activeInput && !directionSet)
        {
            float angle = CalculateAngle.GetAngle(currentPos, Input.mousePosition);

            //Check Right
            if (Input.mousePosition.x - currentPos.x > 20)
            {
                if (angle < 45 && angle > -45)
                {
                    CurrentInput = enumInputAction.rihgt;
                    activeInput = false;
                    directionSet = true;
                }
                else if (angle >= 45)
                {
                    CurrentInput = enumInputAction.jump;
                    activeInput = false;
                    directionSet = true;
                }
                else if (angle <= -45)
                {
                    CurrentInput = enumInputAction.none;
                    activeInput = false;
                    directionSet = true;
                }
            }
            else if (Input.mousePosition.x - currentPos.x < -20)
            {
                if (angle < 45 && angle > -45)
                {
                    CurrentInput = enumInputAction.left;
                    activeInput = false;
                    directionSet = true;
                }
                else if (angle >= 45)
                {
                    CurrentInput = enumInputAction.none;
                    activeInput = false;
                    directionSet = true;
                }
                else if (angle <= -45)
                {
                    CurrentInput = enumInputAction.jump;
                    activeInput = false;
                }
            }

            else if (Input.mousePosition.y - currentPos.y > 20)
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > 45 && angle <= 90)
                    {
                        CurrentInput = enumInputAction.jump;
                        activeInput = false;
                        directionSet = true;
                    }
                    else if (angle <= 45 && angle >= -45)
                    {
                        CurrentInput = enumInputAction.rihgt;
                        activeInput = false;
                        directionSet = true;
                    }

                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle < -45 && angle >= -90)
                    {
                        CurrentInput = enumInputAction.jump;
                        activeInput = false;
                        directionSet = true;
                    }
                    else if (angle >= -45)
                    {
                        CurrentInput = enumInputAction.left;
                        activeInput = false;
                        directionSet = true;
                    }
                }
            }
            else if (Input.mousePosition.y - currentPos.y < -20)
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > -90 && angle < -45)
                    {
                        CurrentInput = enumInputAction.none;
                        activeInput = false;
                        directionSet = true;
                    }
                    else if (angle >= -45)
                    {
                        CurrentInput = enumInputAction.rihgt;
                        activeInput = false;
                        directionSet = true;
                    }

                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle > 45 && angle < 90)
                    {
                        CurrentInput = enumInputAction.none;
                        activeInput = false;
                        directionSet = true;
                    }
                    else if (angle <= 45)
                    {
                        CurrentInput = enumInputAction.left;
                        activeInput = false;
                        directionSet = true;
                    }
                }
            }
        }
        // A release with no chosen direction counts as a tap and fires at the cursor, unless a
        // tutorial step is showing; the drag state is then cleared for the next press.
        if (Input.GetMouseButtonUp(0))
        {
            if (!directionSet && !Instruction.isTActive)
            {
               WeaponSystem.instance.Fire(Input.mousePosition);      
            }
            CurrentInput = enumInputAction.none;
            activeInput = false;
            directionSet = false;
        }
    }
}
