using System;
using UnityEngine;
[Serializable]
public class starttrig : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider start)
	{
		if (GameObject.FindWithTag("PlayerCar"))
		{
		}
	}
}
