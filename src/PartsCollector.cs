/*
 * Caches the scene's mission component in time during Awake. partsfinded, partsneed and starpart
 * are public ints serialized by Unity.
 */
using UnityEngine;

[System.Serializable]
public class PartsCollector : MonoBehaviour
{
    private mission time;
    public int partsfinded;
    public int partsneed;
    public int starpart;
    
	public virtual void Awake()
    {
        time = (mission)FindObjectOfType(typeof(mission));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
    }
}
