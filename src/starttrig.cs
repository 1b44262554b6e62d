using System;
using UnityEngine;
[Serializable]
public class starttrig : MonoBehaviour
{
	public starttrig()
	{
	}

	public virtual void OnTriggerEnter(Collider start)
	{
		if (GameObject.FindWithTag("PlayerCar"))
		{
		}
	}
}
