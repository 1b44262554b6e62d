/*
 * Spawns the player's car when the scene loads. Awake reads selectedPlayerCar from the scene's
 * BrainScript and instantiates the matching prefab.
 */
using UnityEngine;

[System.Serializable]
public class RacingTrack : MonoBehaviour
{

    private BrainScript theBrain;
    public Transform CarPrefab1;
    public Transform CarPrefab2;
    public Transform CarPrefab3;
    public float xpos1 = 0.0f;
    public float ypos1 = 0.0f;
    public float zpos1 = 0.0f;
    public virtual void Awake()
    {
        theBrain = (BrainScript)FindObjectOfType(typeof(BrainScript));
        // Values 1, 2 and 3 pick CarPrefab1, CarPrefab2 and CarPrefab3; any other value spawns
        // nothing. The car is placed at (xpos1, ypos1, zpos1), turned 180 degrees about the
        // vertical axis.
        if (theBrain.selectedPlayerCar == 1)
            Instantiate(CarPrefab1, new Vector3(xpos1, ypos1, zpos1), Quaternion.Euler(0, 180, 0));
        if (theBrain.selectedPlayerCar == 2)
            Instantiate(CarPrefab2, new Vector3(xpos1, ypos1, zpos1), Quaternion.Euler(0, 180, 0));
        if (theBrain.selectedPlayerCar == 3)
            Instantiate(CarPrefab3, new Vector3(xpos1, ypos1, zpos1), Quaternion.Euler(0, 180, 0));
    }
}
