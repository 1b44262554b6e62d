/*
 * Shows a scrollable car list next to a preview of the chosen car in the scene. On load, Awake
 * spawns the preview for the car number stored on the shared BrainScript; pressing a car button
 * removes the current preview, spawns that car's prefab at its own spot and stores its number.
 * Next shows the loading image and loads scene 4, and Back loads scene 1.
 */
using System;
using UnityEngine;
[Serializable]
public class carlist2 : MonoBehaviour
{
	private BrainScript theBrain;

	public int window;

	public GUISkin style;

	public GUIStyle car1;

	public GUIStyle car2;

	public GUIStyle car3;

	public GUIStyle car4;

	public GUIStyle car5;

	public GUIStyle car6;

	public GUIStyle car7;

	public GUIStyle car8;

	public GUIStyle car9;

	public GUIStyle car10;

	public GUIStyle car11;

	public GUIStyle back;

	public GUIStyle next;

	public GUIStyle sloadscr;

	public Transform CarPrefab1;

	public Transform CarPrefab2;

	public Transform CarPrefab3;

	public Transform CarPrefab4;

	public Transform CarPrefab5;

	public Transform CarPrefab6;

	public Transform CarPrefab7;

	public Transform CarPrefab8;

	public Transform CarPrefab9;

	public Transform CarPrefab10;

	public Transform CarPrefab11;

	/// <summary>
	/// Holds the scroll offset between OnGUI passes; BeginScrollView returns the updated offset,
	/// which is stored back here.
	/// </summary>
	public Vector2 scrollPosition;

	public GUIStyle scrollPosition2;

	public carlist2()
	{
		scrollPosition = Vector2.zero;
	}

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
		// Rebuilds the preview for a car picked earlier, since the stored number survives scene
		// loads; only numbers 1 and 2 spawn anything.
		if (theBrain.selectedPlayerCar == 1)
		{
			// Each call removes at most one object per tag, the first one FindWithTag returns.
			// Destroy takes effect at the end of the frame, so the old and new cars both exist for
			// the rest of this frame.
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player1"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player2"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player3"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player4"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player5"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player6"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player7"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player8"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player9"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player10"));
			// Each car has its own spawn point, the same one its list button uses.
			UnityEngine.Object.Instantiate(CarPrefab1, new Vector3(1419.285f, 361.318f, 1477.199f), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 2)
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player1"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player2"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player3"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player4"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player5"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player6"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player7"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player8"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player9"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player10"));
			UnityEngine.Object.Instantiate(CarPrefab2, new Vector3(1418.556f, 360.4108f, 1478.139f), Quaternion.identity);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = style;
		AutoResize(480, 320);
		// Next only sets window to 4; the loading image and the scene load follow at the end of
		// this same pass.
		if (GUI.Button(new Rect(370, 280, 100, 30), string.Empty, next))
		{
			window = 4;
		}
		if (GUI.Button(new Rect(10, 280, 100, 30), string.Empty, back))
		{
			Application.LoadLevel(1);
		}
		// The 480 by 270 view shows a 200 by 770 content area, so the list scrolls up to 500 units
		// down and not sideways.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 10, 480, 270), scrollPosition, new Rect(0, 0, 200, 770));
		// The button is called before the money test, so it is drawn on each pass whatever the
		// points total; the test only gates the action, which runs while MoneyCount is 0 or more.
		if (GUI.Button(new Rect(350, 0, 100, 50), string.Empty, car1) && theBrain.MoneyCount >= 0)
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player1"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player2"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player3"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player4"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player5"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player6"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player7"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player8"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player9"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player10"));
			UnityEngine.Object.Instantiate(CarPrefab1, new Vector3(1419.285f, 361.318f, 1477.199f), Quaternion.identity);
			// Storing the number lets Awake spawn the same preview if this scene is loaded again.
			theBrain.selectedPlayerCar = 1;
		}
		if (GUI.Button(new Rect(350, 70, 100, 50), string.Empty, car2) && theBrain.MoneyCount >= 0)
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player1"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player2"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player3"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player4"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player5"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player6"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player7"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player8"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player9"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("player10"));
			UnityEngine.Object.Instantiate(CarPrefab2, new Vector3(1418.556f, 360.4108f, 1478.139f), Quaternion.identity);
			theBrain.selectedPlayerCar = 2;
		}
		GUI.EndScrollView();
		if (window == 4)
		{
			// Drawn in the scaled 480 by 320 layout, so it fills the screen.
			GUI.Box(new Rect(0, 0, 480, 320), string.Empty, sloadscr);
			Application.LoadLevel(4);
		}
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
