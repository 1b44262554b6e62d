/*
 * Shows a countdown from countMax to 1 while the game runs slowed, then hides it and restores
 * normal speed.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class timerjk : MonoBehaviour
{
	public GUIText guiCountDown;

	public int countMax;

	private int countDown;

	public virtual void Start()
	{
		guiCountDown.enabled = true;
		StartCoroutine(GameStart());
	}

	public virtual IEnumerator GameStart()
	{
		Time.timeScale = 0.04f;
		countDown = countMax;
		while (countDown > 0)
		{
			guiCountDown.text = countDown.ToString();
			// Scaled time: at a time scale of 0.04 each step lasts 2.5 real seconds.
			yield return new WaitForSeconds(0.1f);
			countDown--;
		}
		guiCountDown.enabled = false;
		Time.timeScale = 1;
	}
}
