using System.Collections.Generic;
using UnityEngine;

// A named set of one-shot effects; a part without art holds none.
public class FXGroup
{
	public string name;
	public List<GameObject> fxEmitters = new List<GameObject>();

	public FXGroup(string name)
	{
		this.name = name;
	}

	public void Burst()
	{
		foreach (GameObject emitter in this.fxEmitters)
		{
			emitter.SetActive(true);
		}
	}
}
