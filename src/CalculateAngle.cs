/*
 * Gives the angle, in degrees, of the line between two points in the x-y plane, from Atan of its
 * slope.
 */
using UnityEngine;

public class CalculateAngle : MonoBehaviour
{
    public static float GetAngle(Vector3 from, Vector3 to)
    {
        Vector3 originalVector = Vector3.zero;
        originalVector.x = to.x;
        originalVector.y = from.y;

        float topVector = to.y - originalVector.y;
        float bottomVector = originalVector.x - from.x;

        // From (0,0) to (1,1) the slope is 1, giving 45 degrees; equal x values give an infinite
        // slope and ±90.
        float slope = topVector / bottomVector;

        return RadToDegree(Mathf.Atan(slope));
    }

    public static float RadToDegree(float radians)
    { 
        return radians * 180f / Mathf.PI;
    }
}
