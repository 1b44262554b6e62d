using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class ChoiceScript : MonoBehaviour
{
	public int LastPerson;

	public GameObject[] Persons;

	public int i;

	public ChoiceScript()
	{
		// With 15, Persons needs at least 16 entries, because index i runs from 0 to 15.
		LastPerson = 15;
	}

	public virtual void Start()
	{
		i = 0;
		StartCoroutine(Get());
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 2, 35, 35), ">"))
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("Player"));
			i++;
			// Wraps from the last entry back to the first, and the "<" button wraps the other way.
			if (i > LastPerson)
			{
				i = 0;
			}
			StartCoroutine(Get());
		}
		if (GUI.Button(new Rect(Screen.width / 3.8f, Screen.height / 2, 35, 35), "<"))
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("Player"));
			i--;
			if (i < 0)
			{
				i = LastPerson;
			}
			StartCoroutine(Get());
		}
	}

	public virtual IEnumerator Get()
	{
		GameObject Person = Persons[i];
		// The new preview appears 0.2 s (scaled time) after the old one is destroyed. Each click
		// starts its own coroutine, so a preview shown meanwhile is removed first.
		yield return new WaitForSeconds(0.2f);
		UnityEngine.Object.Destroy(GameObject.FindWithTag("Player"));
		GameObject inst = UnityEngine.Object.Instantiate(Person, transform.position, transform.rotation) as GameObject;
		inst.tag = "Player";
	}
}
