/*
 * Keeps game-wide state that other scripts reach through FindObjectOfType: the picked car, the
 * picked race, and copies of the saved points and ten star values. Because Awake keeps the object
 * through scene loads, a value set in one scene is still there when a later scene's scripts look
 * it up.
 */
using System;
using UnityEngine;
[Serializable]
public class BrainScript : MonoBehaviour
{
	public int selectedPlayerCar;

	public int MoneyCount;

	public int selectedrace;

	public int type;

	public int starr1;

	public int starr2;

	public int starr3;

	public int starr4;

	public int starr5;

	public int starr6;

	public int starr7;

	public int starr8;

	public int starr9;

	public int starr10;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public virtual void Update()
	{
		// Race points and star progress are re-read from PlayerPrefs every frame. Missing keys read
		// as 0.
		MoneyCount = PlayerPrefs.GetInt("Money");
		starr1 = PlayerPrefs.GetInt("star1");
		starr2 = PlayerPrefs.GetInt("star2");
		starr3 = PlayerPrefs.GetInt("star3");
		starr4 = PlayerPrefs.GetInt("star4");
		starr5 = PlayerPrefs.GetInt("star5");
		starr6 = PlayerPrefs.GetInt("star6");
		starr7 = PlayerPrefs.GetInt("star7");
		starr8 = PlayerPrefs.GetInt("star8");
		starr9 = PlayerPrefs.GetInt("star9");
		starr10 = PlayerPrefs.GetInt("star10");
	}
}
