/*
 * Shows a Menu button in the top-right corner of a 480 by 320 layout scaled to the screen;
 * pressing it loads scene 4.
 */
using System;
using UnityEngine;
[Serializable]
public class Freeride : MonoBehaviour
{
	public GUIStyle menu;

	public virtual void OnGUI()
	{
		AutoResize(480, 320);
		if (GUI.Button(new Rect(380, 5, 100, 30), "Menu", menu))
		{
			Application.LoadLevel(4);
		}
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
