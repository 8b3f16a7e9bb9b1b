/*
 * Paces the object back and forth on x around its start position at speed 10. It reverses once it
 * strays more than 50 units either way and mirrors the child "ren1"'s x scale to face the new
 * direction. When its collider is disabled, it stops, clears ren1's animation with
 * SetAnimSkin(null, 0) and removes this component.
 */
using UnityEngine;

public class DaShen : MonoBehaviour 
{
	private GameObject ren1;
	
	private bool beizhuang;
	
	private float pos_x;
	private float FanWei;
	private float SuDu;
	
	private AnimalTest at;
	
	void Awake()
	{		
		foreach(Transform trans in GetComponentsInChildren<Transform>())
		{
			if(trans.name == "ren1")
			{
				ren1 = trans.gameObject;
				at = ren1.GetComponent<AnimalTest>();
			}
		}
	}
	
	void Start () 
	{
		pos_x = transform.position.x; 
		beizhuang = false;
		
		FanWei = 50;
		
		SuDu = 10;
		
		rigidbody.velocity = new Vector3(SuDu, 0, 0);
	}
	
	void Update () 
	{
		if(!beizhuang)
		{
			// Example: starting at x 100, velocity turns to -10 past 150 and back to +10 below 50.
			// Between the bounds the velocity is left unchanged.
			if(transform.position.x - pos_x > FanWei)
			{
				ren1.transform.localScale = new Vector3(0.7f, 0.7f, 1);
				
				rigidbody.velocity = new Vector3(-SuDu, 0, 0);
			}
			else if(pos_x - transform.position.x > FanWei)
			{
				ren1.transform.localScale = new Vector3(-0.7f, 0.7f, 1);
				
				rigidbody.velocity = new Vector3(SuDu, 0, 0);
			}
			
			if(!collider.enabled)
			{		
				rigidbody.velocity = new Vector3(0, 0, 0);
				
				at.SetAnimSkin(null, 0);
				beizhuang = true;
				Destroy(this);	
			}
		}
	}
}
