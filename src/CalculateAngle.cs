using UnityEngine;

public class CalculateAngle : MonoBehaviour
{
    public static float GetAngle(Vector3 form, Vector3 to)
    {
        Vector3 originalVector = Vector3.zero;
        originalVector.x = to.x;
        originalVector.y = form.y;

        float topVector = to.y - originalVector.y;
        float bottomVector = originalVector.x - form.x;

        // This is the slope of the from-to segment in the x-y plane; a zero x difference divides
        // by zero.
        float Xangle = topVector / bottomVector;

        // Atan limits the result to -90 to 90 degrees, e.g. a rise of 1 over a run of 1 gives 45.
        return RadToDegree(Mathf.Atan(Xangle));
    }

    public static float RadToDegree(float radius)
    { 
        return radius * 180f / Mathf.PI;
    }
}
