// Replacement for the EasyTouch touch-gesture asset: as the asset does on a desktop, it reads mouse
// button 0 and raises swipes, taps, long taps and touch releases.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { None, Left, Right, Up, Down }

    public delegate void SwipeEndHandler(Gesture gesture);
    public delegate void SimpleTapHandler(Gesture gesture);
    public delegate void LongTapStartHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static event SwipeEndHandler On_SwipeEnd;
    public static event SimpleTapHandler On_SimpleTap;
    public static event LongTapStartHandler On_LongTapStart;
    public static event TouchUpHandler On_TouchUp;

    /// <summary>Pixels a press must move to be a swipe.</summary>
    public float swipeLength = 20;
    /// <summary>Seconds a still press is held before it is a long tap.</summary>
    public float longTapTime = 1;

    Vector2 startPosition;
    float startTime;
    bool isPressed;
    bool isLongTap;

    void Update()
    {
        Vector2 position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            isPressed = true;
            isLongTap = false;
            startPosition = position;
            startTime = Time.realtimeSinceStartup;
        }
        if (!isPressed)
            return;
        Vector2 moved = position - startPosition;
        bool isSwipe = moved.sqrMagnitude > swipeLength * swipeLength;
        Gesture gesture = new Gesture();
        gesture.position = position;
        if (Input.GetMouseButton(0))
        {
            if (!isSwipe && !isLongTap && Time.realtimeSinceStartup - startTime >= longTapTime)
            {
                isLongTap = true;
                if (On_LongTapStart != null) On_LongTapStart(gesture);
            }
            return;
        }
        isPressed = false;
        if (isSwipe)
        {
            if (System.Math.Abs(moved.x) > System.Math.Abs(moved.y))
                gesture.swipe = moved.x > 0 ? SwipeType.Right : SwipeType.Left;
            else
                gesture.swipe = moved.y > 0 ? SwipeType.Up : SwipeType.Down;
            if (On_SwipeEnd != null) On_SwipeEnd(gesture);
        }
        else if (!isLongTap && On_SimpleTap != null)
        {
            On_SimpleTap(gesture);
        }
        if (On_TouchUp != null) On_TouchUp(gesture);
    }
}

public class Gesture
{
    public EasyTouch.SwipeType swipe;
    public Vector2 position;
}
