/*
 * Gives a scripted object a one-time launch when the object named "Ren" comes close enough. Awake
 * caches the Parkour component from "Ren" and the AnimalTest on the child "s001". While "Ren"
 * stays inside this object's trigger at a height of -5 or lower, the first such frame plays the
 * "go" animation, sets a sideways velocity and may play a sound.
 */
using UnityEngine;

public class Bus : MonoBehaviour {
	
	private GameObject Ren;
	private GameObject bus;
	private bool bus_play;
	private float Bus_SuDu;
	private AnimalTest at;
	private Parkour par;

	// Use this for initialization
	void Awake()
	{
		Ren = GameObject.Find("Ren");
		par = Ren.GetComponent<Parkour>();
		Ren = null;
		foreach(Transform child in this.GetComponentsInChildren<Transform>())
		{
			if (child.name == "Bus")
			{
				bus = child.gameObject;
			}
			else if (child.name == "s001")
			{
				GameObject animObject = child.gameObject;
				at = animObject.GetComponent<AnimalTest>();
				animObject = null;
			}
		}
	}

	void Start () 
	{
		bus_play = false;
		Bus_SuDu = 100f;
	}
	
	void OnTriggerStay(Collider other)
	{
		// bus_play is never reset, so the launch happens at most once for each instance, and later
		// trigger frames are ignored.
		if (bus_play == false && other.gameObject.name == "Ren")
		{
			if (other.gameObject.transform.position.y <= -5)
			{
				at.SetAnimSkin("go", 1f);
				// The velocity runs only along x, at the Bus_SuDu value of 100 that Start sets.
				rigidbody.velocity = new Vector3(Bus_SuDu, 0, 0);
				if (par.test == false) {
					AudioController.Play("24007");
				}
				bus_play = true;
			}
		}
	}
}
