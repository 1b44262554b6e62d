/*
 * Ends a race lost to an AI car: when an object named AItrig enters this trigger, the AI and
 * player cars are removed and a result screen appears. From it, Back or a held Escape key loads
 * scene 4, and Restart loads the current race's scene again.
 */
using System;
using UnityEngine;
[Serializable]
public class finishtrigAI : MonoBehaviour
{
	private BrainScript theBrain;

	public int window;

	public GUIStyle style1;

	public GUIStyle style3;

	public GUIStyle restart;

	public GUIStyle back;

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The match is on the entering object's name, not its tag; only the first object with each
		// tag is removed.
		if (other.gameObject.name == "AItrig")
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("AI"));
			UnityEngine.Object.Destroy(GameObject.FindWithTag("PlayerCar"));
			window = 1;
		}
	}

	public virtual void OnGUI()
	{
		if (window == 1)
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style1);
			AutoResize(480, 320);
			if (GUI.Button(new Rect(10, 270, 100, 50), string.Empty, back) || Input.GetKey("escape"))
			{
				window = 0;
				Application.LoadLevel(4);
			}
			// Restart reloads the race being played: map N is scene N + 4, as MapChanger loads it.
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
