/*
 * Sets gravity to 10 downward, then after GameLoadTime seconds (15 by default) starts loading the
 * Game scene asynchronously from a coroutine.
 */
using UnityEngine;
using System.Collections;

public class BridgeScreen : MonoBehaviour {
	public GameObject g;
    public float GameLoadTime = 15;
	// Use this for initialization
	void Start () {
        Physics.gravity = new Vector3(0f, -10f, 0f);
        StartCoroutine(LoadGame());
	}

    IEnumerator LoadGame()
    {
        yield return new WaitForSeconds(GameLoadTime);
        Application.LoadLevelAsync("Game");
    }
	
}
