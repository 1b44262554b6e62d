/*
 * Runs the main menu as a set of screens chosen by the window field: 0 is the title screen, 1
 * options, 2 help and 3 credits. Each OnGUI pass tests the value screen by screen, so a button
 * that changes it can bring up a screen tested later in that same pass. Play loads scene 2 and the
 * top-right button quits the application.
 */
using System;
using UnityEngine;
[Serializable]
public class MainMenu2 : MonoBehaviour
{
	public int window;

	public GUISkin skin;

	public GUIStyle style;

	public GUIStyle style1;

	public GUIStyle style2;

	public GUIStyle style3;

	public GUIStyle style4;

	public GUIStyle style5;

	public GUIStyle style11;

	public GUIStyle style12;

	public GUIStyle credits;

	public GUIStyle fast;

	public GUIStyle simple;

	public GUIStyle good;

	public GUIStyle fantastik;

	public GUIStyle OptionsBackgroundStyle;

	public GUIStyle CreditsBackgroundStyle;

	public GUIStyle back;

	public GUIStyle black;

	public GUIStyle help;

	public GUIStyle linkgame;

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		// The title background is drawn before AutoResize, so its size is given in real screen
		// pixels rather than the scaled layout.
		if (window == 0)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style);
		}
		if (window == 0)
		{
			AutoResize(480, 320);
			if (GUI.Button(new Rect(5, 255, 70, 60), string.Empty, linkgame))
			{
				// Opens a web page in the device's browser; the menu stays on the title screen.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
			}
			if (GUI.Button(new Rect(270, 5, 180, 142), string.Empty, style2))
			{
				Application.LoadLevel(2);
			}
			if (GUI.Button(new Rect(301, 100, 179, 146), string.Empty, style1))
			{
				window = 1;
			}
			GUI.Label(new Rect(0, 40, 480, 65), string.Empty, style4);
			GUI.Label(new Rect(364, 280, 111, 32), string.Empty, style5);
			if (GUI.Button(new Rect(356, 235, 134, 85), string.Empty, style11))
			{
				window = 2;
			}
			if (GUI.Button(new Rect(452, 2, 30, 30), string.Empty, style3))
			{
				Application.Quit();
			}
		}
		if (window == 3)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, credits);
			AutoResize(480, 320);
			if (GUI.Button(new Rect(10, 270, 100, 25), string.Empty, back))
			{
				window = 0;
			}
		}
		if (window == 1)
		{
			// The options background is also sized in real pixels, before scaling is applied.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, OptionsBackgroundStyle);
			if (window == 1)
			{
				AutoResize(480, 320);
				// The slider reads and writes the global listener volume on each pass, from 0
				// (silent) to 1, so a change applies at once.
				AudioListener.volume = GUI.HorizontalSlider(new Rect(125, 270, 245, 45), AudioListener.volume, 0, 1);
				// The toggles show the current level, and a picked level holds.
				if (GUI.Toggle(new Rect(156, 21, 150, 108), QualitySettings.currentLevel == QualityLevel.Good, string.Empty, good))
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
				if (GUI.Toggle(new Rect(100, 97, 176, 120), QualitySettings.currentLevel == QualityLevel.Beautiful, string.Empty, fantastik))
				{
					QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
				{
					window = 0;
				}
			}
		}
		if (window == 2)
		{
			// The back buttons on the help, options and credits screens each return to window 0.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, help);
			AutoResize(480, 320);
			if (GUI.Button(new Rect(10, 15, 75, 25), string.Empty, back))
			{
				window = 0;
			}
		}
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
