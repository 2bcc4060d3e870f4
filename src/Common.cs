/*
 * Reports two vectors as close when their distance is at most percentageDifferenceAllowed times
 * the first vector's length.
 */
using UnityEngine;

public class Common {


	public static bool ComapreVecter3(Vector3 vectorOne,Vector3 vectorTwo,float percentageDifferenceAllowed)
	{
		if((vectorOne - vectorTwo).sqrMagnitude <= (vectorOne*percentageDifferenceAllowed).sqrMagnitude)
		{
			return true;
		}
		else
		{
			return false;
		}
	}


}
