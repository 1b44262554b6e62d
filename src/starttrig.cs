/*
 * On each trigger entry, looks up an object tagged PlayerCar.
 */
using System;
using UnityEngine;
[Serializable]
public class starttrig : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (GameObject.FindWithTag("PlayerCar"))
		{
		}
	}
}
