using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 对象池: copies of one prefab. Unspawn hides a copy and keeps it; Spawn hands back a kept copy
/// before it makes a new one.
/// </summary>
public class BreedPool
{
	public string name;
	private GameObject prefab;
	private List<GameObject> all = new List<GameObject>();//池里所有的对象
	private List<GameObject> free = new List<GameObject>();//隐藏着、可以再用的对象

	public BreedPool(string name, GameObject prefab)
	{
		this.name = name;
		this.prefab = prefab;
	}

	/// <summary>
	/// 预先生成 count 个隐藏的对象, under parent when one is given.
	/// </summary>
	public void Preload(int count, GameObject parent)
	{
		for(int i = 0; i < count; i++)
		{
			GameObject go = Object.Instantiate(prefab) as GameObject;
			if(parent != null)
			{
				go.transform.parent = parent.transform;
			}
			go.SetActive(false);
			all.Add(go);
			free.Add(go);
		}
	}

	/// <summary>
	/// 取出一个对象, placed and shown; a new copy only when none is kept.
	/// </summary>
	public GameObject Spawn(Vector3 position, Quaternion rotation, Transform parent)
	{
		GameObject go;
		if(free.Count > 0)
		{
			go = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		}
		else
		{
			go = Object.Instantiate(prefab) as GameObject;
			all.Add(go);
		}
		go.transform.parent = parent;
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// 回收: hides the object and keeps it for the next Spawn.
	/// </summary>
	public void Unspawn(GameObject go)
	{
		go.SetActive(false);
		if(!free.Contains(go))
		{
			free.Add(go);
		}
	}

	/// <summary>
	/// 清空: destroys every object the pool made.
	/// </summary>
	public void Clear()
	{
		foreach(GameObject go in all)
		{
			Object.Destroy(go);
		}
		all.Clear();
		free.Clear();
	}
}
