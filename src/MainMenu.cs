/*
 * Draws a map menu with immediate-mode GUI. Awake caches the scene's BrainScript. While window is
 * 0, each OnGUI pass draws a full-screen background and three buttons laid out for a 480x320
 * reference screen. A press writes to BrainScript or opens a URL, then loads a scene by index.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    private BrainScript theBrain;
    public GUIStyle BackgroundStyle;
    public GUIStyle Map1Style;
    public GUIStyle Map2Style;
    public GUIStyle back;
    public GUIStyle coming;
    public int window;
    public GUISkin skin;

    public virtual void Awake()
    {
        theBrain = (BrainScript)FindObjectOfType(typeof(BrainScript));
    }

    public virtual void OnGUI()
    {
        GUI.skin = skin;
        if (window == 0)
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, BackgroundStyle);
        if (window == 0)
        {
            AutoResize(480, 320);
            if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
                Application.LoadLevel(1);
            if (GUI.Button(new Rect(30, 68, 195, 210), string.Empty, Map1Style))
            {
                // Needs a BrainScript in the scene; otherwise theBrain is null and this line
                // throws.
                theBrain.type = 1;
                Application.LoadLevel(3);
            }

            if (GUI.Button(new Rect(255, 68, 195, 210), string.Empty, Map2Style))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
                Application.LoadLevel(3);
            }
        }
    }

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // On a 960x640 screen both factors are 2, so the back button becomes (24, 570, 150, 50).
        // On a screen with a different aspect ratio the two factors differ and the layout
        // stretches.
        Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
    }
}
