using UnityEngine;

/// <summary>
/// The mission's time left in seconds. It counts down with scaled time and stops at 0. Time bonus
/// pickups add to it.
/// </summary>
[System.Serializable]
public class mission : MonoBehaviour
{
    public float myTimer;
    public virtual void Update()
    {
        if (myTimer > 0)
            myTimer = myTimer - Time.deltaTime;
        if (myTimer < 0)
            myTimer = 0;
    }
}
