/*
 * When an object named "Ren" enters this trigger, calls SetAnimSkin("go", 1) on the AnimalTest of
 * the child "s004", which Awake caches.
 */
using UnityEngine;

public class LaJiTong : MonoBehaviour 
{
	private AnimalTest at;
	
	void Awake()
	{
		foreach(Transform trans in GetComponentsInChildren<Transform>())
		{
			if(trans.name == "s004")
			{
				GameObject Animal = trans.gameObject;
			
				at = Animal.GetComponent<AnimalTest>();
				Animal = null;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.name == "Ren")
		{
			at.SetAnimSkin("go", 1);
		}
	}
}
