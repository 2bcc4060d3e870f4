/*
 * Runs one tutorial pause. isStart freezes time, shows the GUI object registered under objGUI in
 * ReferenceObject, and sets the static isTActive, which blocks shooting in InPuts. The next mouse
 * press resumes time and hides the object, and isTActive is cleared 0.2 s later. After that this
 * component ignores further input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Instruction : MonoBehaviour
{

	public string objGUI;
	public bool isStarted = false;
	private bool isAllFinish = false;
	private bool isAC = false;


	public static bool isTActive = false;
	void Update()
	{
		if (isAllFinish)
			return;
		if (isStarted)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Time.timeScale = 1;
				ReferenceObject.Instance._refObjets.Find(m => m.RefName == objGUI).Obj.SetActive(false);
				StartCoroutine(ActivateFire());
				isAllFinish = true;
			}
		}

	}

	public IEnumerator ActivateFire()
	{
		yield return new WaitForSeconds(0.2f);
		isTActive = false;
	}
	public IEnumerator isStart()
	{
		if (isStarted)
			yield break;

		Time.timeScale = 0.0f;
		ReferenceObject.Instance._refObjets.Find(m => m.RefName == objGUI).Obj.SetActive(true);
		yield return new WaitForSeconds(0);
		isStarted = true;
		isTActive = true;
	}



}
