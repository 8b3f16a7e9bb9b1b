/// <summary>
/// 繁殖
/// </summary>
using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps named object pools. Create never checks names, so two pools can share a name.
/// </summary>
public class Breed
{
	private ArrayList pools=new ArrayList();//存储所有对象池
	
	public Breed()
	{
		
	}
	
	private static Breed instance = null;//单例模式
	public static Breed Instance()
	{
		if(instance==null)
		{
			instance=new Breed();
		}
		return instance;
	}
	
	/// <summary>
	/// 创建一个对象池
	/// </summary>
	/// <param name="name"></param>
	/// <param name="obj"></param>
	/// <returns></returns>
	public BreedPool Create(string name,GameObject obj)
	{
		BreedPool pool=new BreedPool(name,obj);
		pools.Add(pool);
		return pool;
	}
	
	/// <summary>
	/// 移除对象池
	/// </summary>
	/// <param name="name"></param>
	public void Remove(string name)
	{
		for(int i=0;i<pools.Count;i++)
		{
			BreedPool pool=pools[i] as BreedPool;
			
			if(pool.name==name)
			{
				pool.Clear();
				pools.RemoveAt(i);
				// Step back after RemoveAt so the pool that shifted into slot i is still checked;
				// every pool with this name is removed.
				i--;
			}
		}
	}
	
	/// <summary>
	/// 移除缓存池所有
	/// </summary>
	public void RemoveAll()
	{
		while(pools.Count>0)
		{
			Remove((pools[0] as BreedPool).name);
		}
	}
	
	/// <summary>
	/// 获取对象池
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public BreedPool Get(string name)
	{
		// Returns the first pool with this name, or null.
		for(int i=0;i<pools.Count;i++)
		{
			if((pools[i] as BreedPool).name==name)
			{
				return pools[i] as BreedPool;
			}
		}
		
		return null;
	}
}
