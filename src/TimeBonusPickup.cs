/*
 * Adds time to the scene's mission timer when something enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class TimeBonusPickup : MonoBehaviour
{
    private mission time;
    public int timeplus;
    public virtual void Awake()
    {
        time = (mission)FindObjectOfType(typeof(mission));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Only an object named exactly "timeplus" counts. It adds timeplus to myTimer, then
        // removes this pickup's GameObject.
        if (other.gameObject.name == "timeplus")
        {
            time.myTimer = time.myTimer + timeplus;
            Destroy(gameObject);
        }
    }
}
