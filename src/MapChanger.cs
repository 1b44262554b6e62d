/*
 * A race picker drawn with immediate-mode GUI, with two states held in window: 0 shows a grid of
 * ten race buttons plus a back button, and 4 shows a loading overlay. Awake caches the scene's
 * BrainScript. OnGUI reads starr1 to starr10 to choose each slot's style. On a press it writes
 * selectedrace, loads that race's scene and switches to 4. Rectangles drawn after AutoResize are
 * in a 480x320 reference space that GUI.matrix stretches to the real screen.
 */
using UnityEngine;

[System.Serializable]
public class MapChanger : MonoBehaviour
{

    /// <summary>
    /// Found once in Awake. Without a BrainScript in the scene this stays null, and the first
    /// state-0 pass throws when it reads starr1.
    /// </summary>
    private BrainScript theBrain;
    /// <summary>
    /// 0 draws the grid and 4 the loading overlay; any other value draws only the background box.
    /// </summary>
    public int window;
    public GUISkin style;
    /// <summary>
    /// There are forty styles named mapNstK, for race N and starrN value K, so each slot has four
    /// looks and one BrainScript field picks among them.
    /// </summary>
    public GUIStyle map1st0;
    public GUIStyle map1st1;
    public GUIStyle map1st2;
    public GUIStyle map1st3;
    public GUIStyle map2st0;
    public GUIStyle map2st1;
    public GUIStyle map2st2;
    public GUIStyle map2st3;
    public GUIStyle map3st0;
    public GUIStyle map3st1;
    public GUIStyle map3st2;
    public GUIStyle map3st3;
    public GUIStyle map4st0;
    public GUIStyle map4st1;
    public GUIStyle map4st2;
    public GUIStyle map4st3;
    public GUIStyle map5st0;
    public GUIStyle map5st1;
    public GUIStyle map5st2;
    public GUIStyle map5st3;
    public GUIStyle map6st0;
    public GUIStyle map6st1;
    public GUIStyle map6st2;
    public GUIStyle map6st3;
    public GUIStyle map7st0;
    public GUIStyle map7st1;
    public GUIStyle map7st2;
    public GUIStyle map7st3;
    public GUIStyle map8st0;
    public GUIStyle map8st1;
    public GUIStyle map8st2;
    public GUIStyle map8st3;
    public GUIStyle map9st0;
    public GUIStyle map9st1;
    public GUIStyle map9st2;
    public GUIStyle map9st3;
    public GUIStyle map10st0;
    public GUIStyle map10st1;
    public GUIStyle map10st2;
    public GUIStyle map10st3;
    /// <summary>
    /// back styles the return button, load and load1 style the two stacked boxes of state 4, and
    /// boxstyle styles the full-screen background.
    /// </summary>
    public GUIStyle back;
    public GUIStyle load;
    public GUIStyle load1;
    public GUIStyle boxstyle;
    public virtual void Awake()
    {
        theBrain = (BrainScript)FindObjectOfType(typeof(BrainScript));
    }

    public virtual void OnGUI()
    {
        GUI.skin = style;
        // Drawn on every pass, whatever the value of window.
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, boxstyle);
        if (window == 0)
        {
            AutoResize(480, 320);
            // Race 1 slot, top row on the left. Only one of the four checks on starr1 can match,
            // so at most one button is drawn here. A value outside 0 to 3 leaves the slot empty.
            if (theBrain.starr1 == 0)
                if (GUI.Button(new Rect(13, 49, 90, 104), string.Empty, map1st0))
                {
                    theBrain.selectedrace = 1;
                    // Race N loads scene N + 4 throughout the grid, so races 1 to 10 map to scenes
                    // 5 to 14.
                    Application.LoadLevel(5);
                    // The remaining checks in this pass still run because they sit inside the same
                    // window == 0 block. The window == 4 check below is a separate if, so the
                    // overlay is drawn in this same pass.
                    window = 4;
                }

            if (theBrain.starr1 == 1)
                if (GUI.Button(new Rect(13, 49, 90, 104), string.Empty, map1st1))
                {
                    theBrain.selectedrace = 1;
                    Application.LoadLevel(5);
                    window = 4;
                }

            if (theBrain.starr1 == 2)
                if (GUI.Button(new Rect(13, 49, 90, 104), string.Empty, map1st2))
                {
                    theBrain.selectedrace = 1;
                    Application.LoadLevel(5);
                    window = 4;
                }

            if (theBrain.starr1 == 3)
                if (GUI.Button(new Rect(13, 49, 90, 104), string.Empty, map1st3))
                {
                    theBrain.selectedrace = 1;
                    Application.LoadLevel(5);
                    window = 4;
                }

            // Race 2 sits 90 units right of race 1 in the top row; a press sets selectedrace 2 and
            // loads scene 6.
            if (theBrain.starr2 == 0)
                if (GUI.Button(new Rect(103, 49, 90, 104), string.Empty, map2st0))
                {
                    theBrain.selectedrace = 2;
                    Application.LoadLevel(6);
                    window = 4;
                }

            if (theBrain.starr2 == 1)
                if (GUI.Button(new Rect(103, 49, 90, 104), string.Empty, map2st1))
                {
                    theBrain.selectedrace = 2;
                    Application.LoadLevel(6);
                    window = 4;
                }

            if (theBrain.starr2 == 2)
                if (GUI.Button(new Rect(103, 49, 90, 104), string.Empty, map2st2))
                {
                    theBrain.selectedrace = 2;
                    Application.LoadLevel(6);
                    window = 4;
                }

            if (theBrain.starr2 == 3)
                if (GUI.Button(new Rect(103, 49, 90, 104), string.Empty, map2st3))
                {
                    theBrain.selectedrace = 2;
                    Application.LoadLevel(6);
                    window = 4;
                }

            // Race 3 is at x 192; from here on each slot sits 89 units after the previous one. A
            // press loads scene 7.
            if (theBrain.starr3 == 0)
                if (GUI.Button(new Rect(192, 49, 90, 104), string.Empty, map3st0))
                {
                    theBrain.selectedrace = 3;
                    Application.LoadLevel(7);
                    window = 4;
                }

            if (theBrain.starr3 == 1)
                if (GUI.Button(new Rect(192, 49, 90, 104), string.Empty, map3st1))
                {
                    theBrain.selectedrace = 3;
                    Application.LoadLevel(7);
                    window = 4;
                }

            if (theBrain.starr3 == 2)
                if (GUI.Button(new Rect(192, 49, 90, 104), string.Empty, map3st2))
                {
                    theBrain.selectedrace = 3;
                    Application.LoadLevel(7);
                    window = 4;
                }

            if (theBrain.starr3 == 3)
                if (GUI.Button(new Rect(192, 49, 90, 104), string.Empty, map3st3))
                {
                    theBrain.selectedrace = 3;
                    Application.LoadLevel(7);
                    window = 4;
                }

            // Race 4 is at x 281; a press sets selectedrace 4 and loads scene 8.
            if (theBrain.starr4 == 0)
                if (GUI.Button(new Rect(281, 49, 90, 104), string.Empty, map4st0))
                {
                    theBrain.selectedrace = 4;
                    Application.LoadLevel(8);
                    window = 4;
                }

            if (theBrain.starr4 == 1)
                if (GUI.Button(new Rect(281, 49, 90, 104), string.Empty, map4st1))
                {
                    theBrain.selectedrace = 4;
                    Application.LoadLevel(8);
                    window = 4;
                }

            if (theBrain.starr4 == 2)
                if (GUI.Button(new Rect(281, 49, 90, 104), string.Empty, map4st2))
                {
                    theBrain.selectedrace = 4;
                    Application.LoadLevel(8);
                    window = 4;
                }

            if (theBrain.starr4 == 3)
                if (GUI.Button(new Rect(281, 49, 90, 104), string.Empty, map4st3))
                {
                    theBrain.selectedrace = 4;
                    Application.LoadLevel(8);
                    window = 4;
                }

            // Race 5 ends the top row. Its right edge at 460 stays inside the 480-unit reference
            // width. A press loads scene 9.
            if (theBrain.starr5 == 0)
                if (GUI.Button(new Rect(370, 49, 90, 104), string.Empty, map5st0))
                {
                    theBrain.selectedrace = 5;
                    Application.LoadLevel(9);
                    window = 4;
                }

            if (theBrain.starr5 == 1)
                if (GUI.Button(new Rect(370, 49, 90, 104), string.Empty, map5st1))
                {
                    theBrain.selectedrace = 5;
                    Application.LoadLevel(9);
                    window = 4;
                }

            if (theBrain.starr5 == 2)
                if (GUI.Button(new Rect(370, 49, 90, 104), string.Empty, map5st2))
                {
                    theBrain.selectedrace = 5;
                    Application.LoadLevel(9);
                    window = 4;
                }

            if (theBrain.starr5 == 3)
                if (GUI.Button(new Rect(370, 49, 90, 104), string.Empty, map5st3))
                {
                    theBrain.selectedrace = 5;
                    Application.LoadLevel(9);
                    window = 4;
                }

            // Race 6 starts the second row at y 152, 103 units below the first, reusing the same x
            // positions. The row spans 152 to 256. A press loads scene 10.
            if (theBrain.starr6 == 0)
                if (GUI.Button(new Rect(13, 152, 90, 104), string.Empty, map6st0))
                {
                    theBrain.selectedrace = 6;
                    Application.LoadLevel(10);
                    window = 4;
                }

            if (theBrain.starr6 == 1)
                if (GUI.Button(new Rect(13, 152, 90, 104), string.Empty, map6st1))
                {
                    theBrain.selectedrace = 6;
                    Application.LoadLevel(10);
                    window = 4;
                }

            if (theBrain.starr6 == 2)
                if (GUI.Button(new Rect(13, 152, 90, 104), string.Empty, map6st2))
                {
                    theBrain.selectedrace = 6;
                    Application.LoadLevel(10);
                    window = 4;
                }

            if (theBrain.starr6 == 3)
                if (GUI.Button(new Rect(13, 152, 90, 104), string.Empty, map6st3))
                {
                    theBrain.selectedrace = 6;
                    Application.LoadLevel(10);
                    window = 4;
                }

            // Race 7 is at x 103 in the second row; a press loads scene 11.
            if (theBrain.starr7 == 0)
                if (GUI.Button(new Rect(103, 152, 90, 104), string.Empty, map7st0))
                {
                    theBrain.selectedrace = 7;
                    Application.LoadLevel(11);
                    window = 4;
                }

            if (theBrain.starr7 == 1)
                if (GUI.Button(new Rect(103, 152, 90, 104), string.Empty, map7st1))
                {
                    theBrain.selectedrace = 7;
                    Application.LoadLevel(11);
                    window = 4;
                }

            if (theBrain.starr7 == 2)
                if (GUI.Button(new Rect(103, 152, 90, 104), string.Empty, map7st2))
                {
                    theBrain.selectedrace = 7;
                    Application.LoadLevel(11);
                    window = 4;
                }

            if (theBrain.starr7 == 3)
                if (GUI.Button(new Rect(103, 152, 90, 104), string.Empty, map7st3))
                {
                    theBrain.selectedrace = 7;
                    Application.LoadLevel(11);
                    window = 4;
                }

            // Race 8 is at x 192 in the second row; a press loads scene 12.
            if (theBrain.starr8 == 0)
                if (GUI.Button(new Rect(192, 152, 90, 104), string.Empty, map8st0))
                {
                    theBrain.selectedrace = 8;
                    Application.LoadLevel(12);
                    window = 4;
                }

            if (theBrain.starr8 == 1)
                if (GUI.Button(new Rect(192, 152, 90, 104), string.Empty, map8st1))
                {
                    theBrain.selectedrace = 8;
                    Application.LoadLevel(12);
                    window = 4;
                }

            if (theBrain.starr8 == 2)
                if (GUI.Button(new Rect(192, 152, 90, 104), string.Empty, map8st2))
                {
                    theBrain.selectedrace = 8;
                    Application.LoadLevel(12);
                    window = 4;
                }

            if (theBrain.starr8 == 3)
                if (GUI.Button(new Rect(192, 152, 90, 104), string.Empty, map8st3))
                {
                    theBrain.selectedrace = 8;
                    Application.LoadLevel(12);
                    window = 4;
                }

            // Race 9 is at x 281 in the second row; a press loads scene 13.
            if (theBrain.starr9 == 0)
                if (GUI.Button(new Rect(281, 152, 90, 104), string.Empty, map9st0))
                {
                    theBrain.selectedrace = 9;
                    Application.LoadLevel(13);
                    window = 4;
                }

            if (theBrain.starr9 == 1)
                if (GUI.Button(new Rect(281, 152, 90, 104), string.Empty, map9st1))
                {
                    theBrain.selectedrace = 9;
                    Application.LoadLevel(13);
                    window = 4;
                }

            if (theBrain.starr9 == 2)
                if (GUI.Button(new Rect(281, 152, 90, 104), string.Empty, map9st2))
                {
                    theBrain.selectedrace = 9;
                    Application.LoadLevel(13);
                    window = 4;
                }

            if (theBrain.starr9 == 3)
                if (GUI.Button(new Rect(281, 152, 90, 104), string.Empty, map9st3))
                {
                    theBrain.selectedrace = 9;
                    Application.LoadLevel(13);
                    window = 4;
                }

            // Race 10 is the last slot, at x 370 in the second row, and loads the highest index,
            // scene 14.
            if (theBrain.starr10 == 0)
                if (GUI.Button(new Rect(370, 152, 90, 104), string.Empty, map10st0))
                {
                    theBrain.selectedrace = 10;
                    Application.LoadLevel(14);
                    window = 4;
                }

            if (theBrain.starr10 == 1)
                if (GUI.Button(new Rect(370, 152, 90, 104), string.Empty, map10st1))
                {
                    theBrain.selectedrace = 10;
                    Application.LoadLevel(14);
                    window = 4;
                }

            if (theBrain.starr10 == 2)
                if (GUI.Button(new Rect(370, 152, 90, 104), string.Empty, map10st2))
                {
                    theBrain.selectedrace = 10;
                    Application.LoadLevel(14);
                    window = 4;
                }

            if (theBrain.starr10 == 3)
                if (GUI.Button(new Rect(370, 152, 90, 104), string.Empty, map10st3))
                {
                    theBrain.selectedrace = 10;
                    Application.LoadLevel(14);
                    window = 4;
                }

            // Placed below both rows (y 285 to 310) with the same rectangle as MainMenu's back
            // button. It loads scene 3, the index MainMenu's first map button loads, and leaves
            // window at 0.
            if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
                Application.LoadLevel(3);
        }

        // Reached in the pass where a race button was pressed and in any later pass of this
        // object.
        if (window == 4)
        {
            // Covers the grid drawn earlier in this pass, then rescales so the two boxes fill
            // exactly the 480x320 reference area.
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, boxstyle);
            AutoResize(480, 320);
            GUI.Box(new Rect(0, 0, 480, 320), "Loading", load1);
            // load is drawn after load1, so its style renders on top; both show the text
            // "Loading".
            GUI.Box(new Rect(0, 0, 480, 320), "Loading", load);
        }
    }

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Example: on 800x480 the factors are about 1.667 and 1.5, so a 90x104 slot becomes
        // 150x156 pixels.
        Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
    }
}
