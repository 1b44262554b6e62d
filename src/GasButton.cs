/*
 * Uses the same sizing as Breake, but places the texture one button height plus 25 pixels higher,
 * so it sits above an equally sized Breake button.
 */
using UnityEngine;

[System.Serializable]
public class GasButton : MonoBehaviour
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
        transform.localScale = Vector3.zero;
        // On an 800x480 screen, scaledHeight is 100, so this inset starts at y 125. That leaves a
        // 25 pixel gap above a Breake button drawn from 0 to 100.
        guiTexture.pixelInset = new Rect(10, 25 + scaledHeight, scaledWidth, scaledHeight);
    }

    public virtual void ScaleImage()
    {
        originalWidth = 66;
        originalHeight = 33;
        screenRatio = Screen.width / Screen.height;
        imageRatio = originalWidth / originalHeight;
        // Example: imageRatio 2 against screenRatio 1 takes this branch, giving 200 by 100.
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
