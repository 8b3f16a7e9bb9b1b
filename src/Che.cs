/*
 * Once the object named "Ren" comes within JuLi (200) units behind it on x, gives this object a
 * one-time leftward velocity of SuDu. When its collider is found disabled, it stops, calls
 * SetAnimSkin(null, 0) on the cached AnimalTest if one was found, and removes this component.
 */
using UnityEngine;

public class Che : MonoBehaviour 
{
	private GameObject Ren;
	
	private bool beizhuang;
	private bool laba_play;
	
	public GameObject Animal;
	private float JuLi;
	public float SuDu; 
	
	private bool at_load;
	private AnimalTest at;	
	
	private Parkour par;
	
	void Awake()
	{
		Ren = GameObject.Find("Ren");
		par = Ren.GetComponent<Parkour>();
		
		if(Animal != null)
		{
			at = Animal.GetComponent<AnimalTest>();
			Animal = null;
			at_load = true;
		}
	}
	
	void Start () 
	{
		beizhuang = false;
		laba_play = false;
		JuLi = 200;
	}
	
	void Update () 
	{
		if(!beizhuang)
		{
			// Example: this object at x 500 and Ren at 320 gives a gap of 180, which is under 200,
			// so movement starts. laba_play keeps the velocity from being set again.
			if(!laba_play && transform.position.x - Ren.transform.position.x < JuLi)
			{
				rigidbody.velocity = new Vector3(-SuDu, 0, 0);
				laba_play = true;
			}
		
			if(!collider.enabled)
			{		
				rigidbody.velocity = new Vector3(0, 0, 0);
				
				if(at_load)
				{
					at.SetAnimSkin(null, 0);
				}
				
				beizhuang = true;
				Destroy(this);	
			}
		}
	}
}
