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

	public MainMenu2()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		// Window values: 0 is the main menu, 1 options, 2 help, and 3 credits.
		if (window == 0)
		{
			// The background is drawn before AutoResize, so it fills the screen in real pixels.
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, style);
		}
		if (window == 0)
		{
			AutoResize(480, 320);
			if ((bool)GUI.Button(new Rect((float)5, (float)255, (float)70, (float)60), string.Empty, linkgame))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
			}
			if ((bool)GUI.Button(new Rect((float)270, (float)5, (float)180, (float)142), string.Empty, style2))
			{
				Application.LoadLevel(2);
			}
			if ((bool)GUI.Button(new Rect((float)301, (float)100, (float)179, (float)146), string.Empty, style1))
			{
				window = 1;
			}
			GUI.Label(new Rect((float)0, (float)40, (float)480, (float)65), string.Empty, style4);
			GUI.Label(new Rect((float)364, (float)280, (float)111, (float)32), string.Empty, style5);
			if ((bool)GUI.Button(new Rect((float)356, (float)235, (float)134, (float)85), string.Empty, style11))
			{
				window = 2;
			}
			if ((bool)GUI.Button(new Rect((float)452, (float)2, (float)30, (float)30), string.Empty, style3))
			{
				Application.Quit();
			}
		}
		if (window == 3)
		{
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, credits);
			AutoResize(480, 320);
			if ((bool)GUI.Button(new Rect((float)10, (float)270, (float)100, (float)25), string.Empty, back))
			{
				window = 0;
			}
		}
		if (window == 1)
		{
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, OptionsBackgroundStyle);
			if (window == 1)
			{
				AutoResize(480, 320);
				// The slider sets global volume in the range 0 to 1, and the value applies
				// immediately.
				AudioListener.volume = GUI.HorizontalSlider(new Rect((float)125, (float)270, (float)245, (float)45), AudioListener.volume, (float)0, (float)1);
				// The toggles show the current level, and a picked level holds.
				if ((bool)GUI.Toggle(new Rect((float)156, (float)21, (float)150, (float)108), QualitySettings.currentLevel == QualityLevel.Good, string.Empty, good))
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
				if ((bool)GUI.Toggle(new Rect((float)100, (float)97, (float)176, (float)120), QualitySettings.currentLevel == QualityLevel.Beautiful, string.Empty, fantastik))
				{
					QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				if ((bool)GUI.Button(new Rect((float)12, (float)285, (float)75, (float)25), string.Empty, back))
				{
					window = 0;
				}
			}
		}
		if (window == 2)
		{
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, help);
			AutoResize(480, 320);
			if ((bool)GUI.Button(new Rect((float)10, (float)15, (float)75, (float)25), string.Empty, back))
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
