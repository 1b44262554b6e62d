/*
 * Draws a full-screen car picker on a 480 by 320 layout scaled to the screen. The first three car
 * buttons store their number on the shared BrainScript and load scene 4, and the back button loads
 * scene 2.
 */
using System;
using UnityEngine;
[Serializable]
public class CarSelection : MonoBehaviour
{
	private BrainScript theBrain;

	public int window;

	public GUISkin style;

	public GUIStyle fon;

	public GUIStyle car1;

	public GUIStyle car2;

	public GUIStyle car3;

	public GUIStyle car4;

	public GUISkin style15;

	public GUIStyle back;

	public GUIStyle sloadscr;

	public int moneycar;

	public int nothavemoney;

	public virtual void Awake()
	{
		// Looked up once, so a BrainScript must already exist when this scene loads, as the car
		// buttons write to it.
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);
		if (window == 0)
		{
			GUI.skin = style;
			AutoResize(480, 320);
			if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
			{
				Application.LoadLevel(2);
			}
			if (GUI.Button(new Rect(30, 103, 112, 119), string.Empty, car1))
			{
				theBrain.selectedPlayerCar = 1;
				Application.LoadLevel(4);
			}
			if (GUI.Button(new Rect(179, 103, 112, 119), string.Empty, car2))
			{
				theBrain.selectedPlayerCar = 2;
				Application.LoadLevel(4);
			}
			if (GUI.Button(new Rect(332, 103, 112, 119), string.Empty, car3))
			{
				theBrain.selectedPlayerCar = 3;
				Application.LoadLevel(4);
			}
			if (GUI.Button(new Rect(355, 103, 112, 119), string.Empty, car4))
			{
				theBrain.selectedPlayerCar = 4;
			}
		}
	}

	/// <summary>
	/// Scales GUI drawing so a layout made for the given size fills the real screen; on a 960 by
	/// 540 screen the ratio is 2 by 1.6875, so a button at x 30 lands at x 60.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
