/*
 * A component whose Start and Update have empty bodies, so attaching it adds no behaviour.
 */
using UnityEngine;

public class EmptyBehaviour : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
