/*
 * Ends a race won by the player: it times from when it starts running, and when an object named
 * playertrig enters this trigger it removes both cars, adds this race's points to the saved total
 * and shows the time and points. Back or Escape loads scene 4 and Restart reloads the race.
 */
using System;
using UnityEngine;
[Serializable]
public class finishtrigP : MonoBehaviour
{
	private BrainScript theBrain;

	public int moneyrace;

	public int NewMoneyCount;

	public int window;

	public GUIStyle style1;

	public GUIStyle style2;

	public float myTimer;

	public float res;

	public float curenttime;

	public GUIStyle restart;

	public GUIStyle back;

	public finishtrigP()
	{
		// The timer starts at 0 and Update only adds to it, so it counts up the race time.
		myTimer = 0;
	}

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The time shown is captured on any trigger entry. For example, 10 s of play shows 10.00.
		curenttime = myTimer;
		if (other.gameObject.name == "playertrig")
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("PlayerCar"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("AI"));
			window = 2;
			// The sum uses BrainScript's copy of the saved total; for example, 120 held plus
			// moneyrace 50 saves 170, which BrainScript reads back on its next Update.
			NewMoneyCount = theBrain.MoneyCount + moneyrace;
			PlayerPrefs.SetInt("Money", NewMoneyCount);
		}
	}

	public virtual void Update()
	{
		// Scaled time, so while timerjk slows time to 0.04 this timer runs 25 times slower than
		// real time.
		myTimer += Time.deltaTime;
	}

	public virtual void OnGUI()
	{
		if (window == 2)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style2);
			AutoResize(480, 320);
			GUI.Label(new Rect(200, 145, 240, 160), "YOUr TIME: " + curenttime.ToString("F2"), style1);
			GUI.Label(new Rect(200, 175, 240, 160), "+ PTS " + moneyrace, style1);
			if (GUI.Button(new Rect(10, 270, 100, 50), string.Empty, back) || Input.GetKey("escape"))
			{
				window = 0;
				Application.LoadLevel(4);
			}
			if (GUI.Button(new Rect(320, 270, 161, 50), string.Empty, restart))
			{
				Application.LoadLevel(theBrain.selectedrace + 4);
			}
		}
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
