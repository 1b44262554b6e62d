/*
 * Sizes a GUITexture from a 66x33 image and pins it near the bottom-left of the screen. Start runs
 * ScaleImage first, because pixelInset is built from the sizes that ScaleImage writes.
 */
using UnityEngine;

[System.Serializable]
public class Breake : MonoBehaviour
{

    public float xpos = 0;
    public int scaledWidth;
    public int scaledHeight;
    public float imageRatio;
    public int originalWidth;
    public int originalHeight;
    public float screenRatio;
    public virtual void Start()
    {
        ScaleImage();
        xpos = Screen.width / 2 - scaledWidth / 2;
        transform.position = Vector3.zero;
        // With position and scale at zero, the on-screen rectangle comes only from pixelInset,
        // measured in pixels from the bottom-left corner.
        transform.localScale = Vector3.zero;
        guiTexture.pixelInset = new Rect(10, 0, scaledWidth, scaledHeight);
    }

    public virtual void ScaleImage()
    {
        originalWidth = 66;
        originalHeight = 33;
        // Both operands are int, so the quotient is a whole number before it is stored: 800x480
        // gives 1, and 66/33 gives 2.
        screenRatio = Screen.width / Screen.height;
        imageRatio = originalWidth / originalHeight;
        // On 800x480, 2 > 1, so scaledWidth is 800 / 2 / 2 = 200 and scaledHeight is 100.
        if (imageRatio > screenRatio)
        {
            //scale by width
            scaledWidth = (int)(Screen.width / imageRatio / 2);
            scaledHeight = (int)(scaledWidth / imageRatio);
            return;
        }
        //scale by height
        scaledHeight = Screen.height;
        scaledWidth = (int)(scaledHeight * imageRatio);
    }
}
