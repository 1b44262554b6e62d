/*
 * Draws a title screen: while window is 0, a full-screen button with no text, drawn in style,
 * loads scene 1 on any press.
 */
using UnityEngine;

[System.Serializable]
public class start : MonoBehaviour
{
    public int window;
    public GUIStyle style;
    public virtual void OnGUI()
    {
        if (window == 0)
            if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style))
                Application.LoadLevel(1);
    }
}
