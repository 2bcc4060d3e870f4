using UnityEngine;

public class LineRenderOriginePoint : MonoBehaviour {

    public GameObject OrginePoint;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Keeps the first line point pinned to OrginePoint each frame.
        if (OrginePoint)
        {
            GetComponent<LineRenderer>().SetPosition(0, OrginePoint.transform.position);
        }
	}
}
