using UnityEngine;

/// <summary>
/// Holds rotation settings only; it has no behaviour of its own.
/// </summary>
public class InternealRoation : MonoBehaviour
{
    public float Speed = 50;
    public float RoatationOffset;
    public Vector3 InitialValue;
    // Use this for initialization
    void Start()
    {
     
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
