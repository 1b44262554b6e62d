/*
 * Keeps its GameObject alive across scene loads by calling DontDestroyOnLoad in Awake.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour
{

	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
	}
}
